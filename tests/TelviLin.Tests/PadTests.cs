using System.IO;
using Xunit;

namespace TelviLin.Tests
{
	/// <summary>
	/// Menus with the game pad alone (issue 14): the d-pad moves the focus between buttons, Cross
	/// presses the focused one, Left and Right change a focused slider.
	/// </summary>
	[Collection("game")]
	public class PadTests
	{
		// Title: Start; main menu: Down to Help & Options; Help & Options: Down twice to Settings.
		const string TO_SETTINGS = "400 press Down\n420 press Cross\n560 press Down\n570 press Down\n590 press Cross\n" +
			"700 press Down\n710 press Down\n720 press Down\n730 press Cross\n";

		[Fact]
		public void PadAloneGoesThroughTheMenusPlaysAPuzzleAndKeepsTheVolume()
		{
			File.Delete(GameRun.SaveFile);
			// Settings: the effects slider down 3, Down to Back; Help & Options: Left to Back; main
			// menu: Play Game; pack 0; puzzle 1; Start pauses, Resume; Right solves it; on the
			// results page Next Puzzle is two to the right of Puzzle Menu.
			string output = GameRun.Run(TO_SETTINGS + "850 press Down\n860 press Left\n870 press Left\n880 press Left\n" +
				"900 press Down\n910 press Down\n920 press Down\n930 shot\n940 press Cross\n" +
				"1060 press Down\n1070 press Left\n1090 press Cross\n1200 press Down\n1220 press Cross\n" +
				"1320 press Down\n1340 press Cross\n1440 press Down\n1450 shot\n1460 press Cross\n" +
				"1860 press Start 3\n1920 press Down\n1930 shot\n1940 press Cross\n2040 shot\n2060 press Right 36\n" +
				"2920 press Down\n2930 press Right\n2940 press Right\n2950 shot\n2960 press Cross\n3200 shot\n3201 quit\n");
			string settings = GameRun.Shot(output, 930);
			Assert.StartsWith("shot 930\nscene SettingsScene", settings);
			Assert.Contains("Slider SFXSlider \"77\"", settings);
			Assert.Contains("Button BackButton \"\" 20,454 90x90 focused", settings);
			string levels = GameRun.Shot(output, 1450);
			Assert.StartsWith("shot 1450\nscene FrontendPuzzleModeScene", levels);
			Assert.Contains("PagePanel LevelSelectPanel \"\" 0,0 960x544 focused", levels);
			string paused = GameRun.Shot(output, 1930);
			Assert.StartsWith("shot 1930\nscene PauseScene", paused);
			Assert.Contains("Button ResumeButton \"Resume\" 305,29 350x128 focused", paused);
			Assert.StartsWith("shot 2040\nscene StatePuzzleModeGame", GameRun.Shot(output, 2040));
			string solved = GameRun.Shot(output, 2950);
			Assert.StartsWith("shot 2950\nscene PuzzleSolvedDialog", solved);
			Assert.Contains("Button NextButton \"Next Puzzle\" 640,415 300x125 focused", solved);
			string next = GameRun.Shot(output, 3200);
			Assert.StartsWith("shot 3200\nscene StatePuzzleModeGame", next);
			Assert.Contains("Label PuzzleLabel \"Puzzle 2\"", next);

			// The next start shows the saved volume.
			string again = GameRun.Shot(GameRun.Run(TO_SETTINGS + "850 shot\n851 quit\n"), 850);
			Assert.StartsWith("shot 850\nscene SettingsScene", again);
			Assert.Contains("Slider SFXSlider \"77\"", again);
			File.Delete(GameRun.SaveFile);
		}
	}
}
