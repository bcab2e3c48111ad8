// Stand-in for the console SDK: the input script named by PSM_INPUT that feeds touch and game pad.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Sce.PlayStation.Core.Input
{
	// One command a line, "<frame> <verb> [args]"; '#' starts a comment:
	//   tap X Y                  finger down at (X,Y) screen pixels on that frame, up on the next
	//   drag X1 Y1 X2 Y2 N       down at (X1,Y1), moves over the next N frames to (X2,Y2), up after
	//   press BUTTONS [N]        GamePadButtons names joined by '+', held N frames (default 1)
	//   shot                     prints the screen as text (see Shot)
	//   quit                     ends the program with exit code 0
	// Frame 0 begins at the first SystemEvents.CheckEvents; each SwapBuffers after that begins
	// the next frame. Shots and quits run inside CheckEvents at the start of their frame (the game
	// calls CheckEvents more than once a frame; each command runs once). No script, no input.
	internal static class InputScript
	{
		class Command
		{
			public long nFrame;
			public string sVerb;
		}

		static bool s_bStarted;
		static long s_nFrame;
		static long s_nNextCommand;
		static List<Command> s_apCommands = new List<Command>();
		static Dictionary<long, List<TouchData>> s_pTouches = new Dictionary<long, List<TouchData>>();
		static Dictionary<long, GamePadButtons> s_pButtons = new Dictionary<long, GamePadButtons>();

		// Frame number, -1 before the first CheckEvents.
		internal static long Frame { get { return s_bStarted ? s_nFrame : -1; } }

		internal static void NextFrame()
		{
			if (s_bStarted)
				s_nFrame++;
		}

		internal static void CheckEvents()
		{
			if (!s_bStarted)
			{
				s_bStarted = true;
				s_nFrame = 0;
				string sPath = System.Environment.GetEnvironmentVariable("PSM_INPUT");
				if (!string.IsNullOrEmpty(sPath))
					Load(File.ReadAllLines(sPath), sPath);
			}
			while (s_nNextCommand < s_apCommands.Count && s_apCommands[(int)s_nNextCommand].nFrame <= s_nFrame)
			{
				Command pCommand = s_apCommands[(int)s_nNextCommand++];
				if (pCommand.sVerb == "shot")
					Shot(pCommand.nFrame);
				else if (pCommand.sVerb == "quit")
				{
					Console.Out.Flush();
					System.Environment.Exit(0);
				}
			}
		}

		// Reads the script lines: touches and buttons go to per-frame tables, shots and quits to
		// the command list (in frame order, then line order).
		internal static void Load(string[] asLines, string sName)
		{
			for (int i = 0; i < asLines.Length; i++)
			{
				string sLine = asLines[i];
				int nHash = sLine.IndexOf('#');
				if (nHash >= 0)
					sLine = sLine.Substring(0, nHash);
				string[] asWords = sLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (asWords.Length == 0)
					continue;
				try
				{
					long nFrame = long.Parse(asWords[0], CultureInfo.InvariantCulture);
					string sVerb = asWords.Length > 1 ? asWords[1] : "";
					switch (sVerb)
					{
					case "tap":
						Need(asWords, 4, 4);
						{
							float x = Num(asWords[2]), y = Num(asWords[3]);
							AddTouch(nFrame, TouchStatus.Down, x, y);
							AddTouch(nFrame + 1, TouchStatus.Up, x, y);
						}
						break;
					case "drag":
						Need(asWords, 7, 7);
						{
							float x1 = Num(asWords[2]), y1 = Num(asWords[3]);
							float x2 = Num(asWords[4]), y2 = Num(asWords[5]);
							int n = int.Parse(asWords[6], CultureInfo.InvariantCulture);
							AddTouch(nFrame, TouchStatus.Down, x1, y1);
							for (int k = 1; k <= n; k++)
								AddTouch(nFrame + k, TouchStatus.Move, x1 + (x2 - x1) * k / n, y1 + (y2 - y1) * k / n);
							AddTouch(nFrame + n + 1, TouchStatus.Up, x2, y2);
						}
						break;
					case "press":
						Need(asWords, 3, 4);
						{
							GamePadButtons eButtons = 0;
							foreach (string sName2 in asWords[2].Split('+'))
								eButtons |= (GamePadButtons)Enum.Parse(typeof(GamePadButtons), sName2, false);
							int n = asWords.Length > 3 ? int.Parse(asWords[3], CultureInfo.InvariantCulture) : 1;
							for (int k = 0; k < n; k++)
							{
								GamePadButtons eHeld;
								s_pButtons.TryGetValue(nFrame + k, out eHeld);
								s_pButtons[nFrame + k] = eHeld | eButtons;
							}
						}
						break;
					case "shot":
					case "quit":
						Need(asWords, 2, 2);
						s_apCommands.Add(new Command { nFrame = nFrame, sVerb = sVerb });
						break;
					default:
						throw new FormatException("unknown verb '" + sVerb + "'");
					}
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
				{
					throw new FormatException(sName + ":" + (i + 1) + ": " + e.Message + ": " + asLines[i]);
				}
			}
			// by frame, keeping line order within a frame (OrderBy is stable)
			s_apCommands = s_apCommands.OrderBy(c => c.nFrame).ToList();
		}

		static void Need(string[] asWords, int nMin, int nMax)
		{
			if (asWords.Length < nMin || asWords.Length > nMax)
				throw new FormatException("wrong number of arguments");
		}

		static float Num(string s)
		{
			return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		static void AddTouch(long nFrame, TouchStatus eStatus, float x, float y)
		{
			List<TouchData> apList;
			if (!s_pTouches.TryGetValue(nFrame, out apList))
				s_pTouches[nFrame] = apList = new List<TouchData>();
			apList.Add(new TouchData { Status = eStatus, X = x / 960.0f - 0.5f, Y = y / 544.0f - 0.5f });
		}

		internal static List<TouchData> GetTouches()
		{
			List<TouchData> apList;
			if (s_bStarted && s_pTouches.TryGetValue(s_nFrame, out apList))
				return new List<TouchData>(apList);
			return new List<TouchData>();
		}

		internal static GamePadData GetGamePad()
		{
			GamePadData sData = new GamePadData();
			if (s_bStarted)
				s_pButtons.TryGetValue(s_nFrame, out sData.Buttons);
			return sData;
		}

		// "shot <frame>", the UI scenes, then "2d" and the GameEngine2D labels.
		static void Shot(long nFrame)
		{
			TextWriter pOut = Console.Out;
			pOut.WriteLine("shot " + nFrame);
			Sce.PlayStation.HighLevel.UI.UISystem.WriteShot(pOut);
			pOut.WriteLine("2d");
			Sce.PlayStation.HighLevel.GameEngine2D.Director.WriteShot(pOut);
			pOut.Flush();
		}
	}
}
