// Stand-in for the console SDK: system events, system parameters, shell and common dialog states.
using System;
using System.Globalization;

namespace Sce.PlayStation.Core.Environment
{
	public enum CommonDialogState { None, Running, Finished }

	public enum CommonDialogResult { OK, Canceled, Error }

	public static class SystemEvents
	{
		// Runs the input script's commands that are due (see Core/Input/InputScript.cs).
		public static void CheckEvents()
		{
			Sce.PlayStation.Core.Input.InputScript.CheckEvents();
		}
	}

	public static class SystemParameters
	{
		// The machine's UI culture name, e.g. "fr-FR" under LANG=fr_FR.UTF-8; null when the
		// culture is the invariant one (LANG=C or unset).
		public static string Language
		{
			get
			{
				string sName = CultureInfo.CurrentUICulture.Name;
				return sName.Length > 0 ? sName : null;
			}
		}
	}

	public static class Shell
	{
		public struct Action
		{
			internal string Url;

			public static Action BrowserAction(string url)
			{
				return new Action { Url = url };
			}
		}

		// The stand-in opens no browser: it prints "shell open <url>".
		public static void Execute(ref Action action)
		{
			Console.Out.WriteLine("shell open " + action.Url);
			Console.Out.Flush();
		}
	}
}
