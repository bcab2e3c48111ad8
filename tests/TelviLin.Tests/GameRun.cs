using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TelviLin.Tests
{
	/// <summary>
	/// Runs the built game as a child process with an input script (PSM_INPUT) and returns what it
	/// printed. The test run itself is started under stubs/psm, so /Application and /Documents are
	/// already laid out, and every run shares the one /Documents folder.
	/// </summary>
	public static class GameRun
	{
		public static string SaveFile = "/Documents/SAVEDATA.BIN";

		public static string Run(string script, string language = "en_GB.UTF-8")
		{
			string scriptFile = Path.GetTempFileName();
			File.WriteAllText(scriptFile, script);
			string dll = typeof(AppMain).Assembly.Location;
			ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\"");
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			info.Environment["PSM_INPUT"] = scriptFile;
			info.Environment["LANG"] = language;
			info.Environment["LC_ALL"] = language;
			using (Process p = Process.Start(info))
			{
				var err = p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(180000), "the game did not quit");
				Assert.True(p.ExitCode == 0, "exit code " + p.ExitCode + "\n" + output + err.Result);
				File.Delete(scriptFile);
				return output;
			}
		}

		/// <summary>The block of one `shot` (from its line to the next shot or the end).</summary>
		public static string Shot(string output, int frame)
		{
			int start = output.IndexOf("shot " + frame + "\n");
			Assert.True(start >= 0, "no shot at frame " + frame + " in:\n" + output);
			int end = output.IndexOf("\nshot ", start + 1);
			return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
		}
	}

	[CollectionDefinition("game", DisableParallelization = true)]
	public class GameCollection { }
}
