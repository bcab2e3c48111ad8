/*
 * Drives the game with frame-stamped scripts of taps, drags, presses, shots and quit through
 * GameRun.Run, then checks the widget dumps that GameRun.Shot cuts from the output at given
 * frames, covering boot, the title, the main menu, the Help & Options screens, saved settings and
 * language choice. Other tests call game classes in process instead: resource block requests, the
 * options chunk round trip, and AppMain's private language set-up reached by reflection. The
 * shared "game" collection keeps xUnit from running these in parallel with the other test classes
 * that use the same static game state and save file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Galbenor;
using Sce.PlayStation.Core.Graphics;
using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class StartTests
	{
		/// <summary>
		/// Selects AppMain's private static members, which the language test reads and calls by
		/// reflection.
		/// </summary>
		const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Static;

		// Tap Start once its 1 s bounce-in is over (the splash ends by frame ~300); after the slide-out,
		// the 0.5 s fade and the menu's slide-in, the main menu's buttons are live by frame 540.
		const string TO_MENU = "420 tap 480 390\n";

		[Fact]
		public void BootShowsSplashThenTitle()
		{
			// Frame 10 falls inside the splash, and frame 330 falls after it ends (around 300), so
			// the title's Start button is present by then.
			string output = GameRun.Run("10 shot\n330 shot\n331 quit\n");
			string splash = GameRun.Shot(output, 10);
			Assert.Contains("scene SplashScreenScene", splash);
			Assert.Contains("ImageBox VelretoLogo \"\" 0,0 960x544", splash);
			Assert.Contains("Label Label_1 \"© Velreto Games Limited 2012\"", splash);
			Assert.Contains("Label Label_2 \"Loading...\"", splash);
			Assert.Contains("Button StartButton \"Start\"", GameRun.Shot(output, 330));
		}

		// The boot requests the language and splash-screen blocks, which have no resource in the
		// program: they must end (as not found) instead of loading for ever.
		[Fact]
		public void BlocksWithNoResourceEndAsNotFound()
		{
			// The manager is the shared static instance, so these requests also stay in place for
			// later in-process tests.
			CResourceManager manager = CResourceManager.g_ResourceManager;
			manager.RequestResourceBlock(EResourcesBlockID.ERES_LANGUAGE);
			manager.RequestResourceBlock(EResourcesBlockID.ERES_SPLASH_SCREENS);
			// No update runs between request and check, so a block with no resource must count as
			// loaded straight away, or the boot would wait on it for ever.
			Assert.True(manager.IsResourceBlockLoaded(EResourcesBlockID.ERES_LANGUAGE));
			Assert.True(manager.IsResourceBlockLoaded(EResourcesBlockID.ERES_SPLASH_SCREENS));
			Assert.True(manager.AreAllResourcesLoaded());
		}

		[Fact]
		public void TitleWidgetsSlideInAndStartOpensMainMenu()
		{
			// Shots every 2 frames from 240 to 400 inclusive, 81 in all, all taken before the tap
			// at frame 420.
			string script = "";
			for (int f = 240; f <= 400; f += 2)
			{
				script += f + " shot\n";
			}
			string output = GameRun.Run(script + TO_MENU + "540 shot\n541 quit\n");

			// While the title slides in, the brain is away from its place at least once.
			bool bMoving = false;
			// Frame 400 is left out here because it is checked below as the rest position.
			for (int f = 240; f < 400; f += 2)
			{
				string shot = GameRun.Shot(output, f);
				// A frame counts as moving only while the title scene is up and the brain image is
				// not at its resting 316,0.
				bMoving |= shot.Contains("scene FrontendTitleScene") && !shot.Contains("BrainImageBox \"\" 316,0 ");
			}
			Assert.True(bMoving, "the title widgets did not slide in");
			string title = GameRun.Shot(output, 400);
			Assert.Contains("ImageBox BrainImageBox \"\" 316,0 327x200", title);
			Assert.Contains("ImageBox FreezeImageBox \"\" 200,126 559x152", title);
			Assert.Contains("ImageBox PolarSnowmanImageBox \"\" 0,0 431x501", title);
			Assert.Contains("Button StartButton \"Start\" 320,247 319x293", title);

			string menu = GameRun.Shot(output, 540);
			Assert.StartsWith("shot 540\nscene FrontendMenuScene\n", menu);
			Assert.Contains("Button PlayGameButton \"Play Game\" 500,149 350x125", menu);
		}

		[Fact]
		public void MainMenuOpensSocialPageHelpAndPackSelect()
		{
			// The social tap leaves no new scene, so its only trace is a shell-open line in the
			// output; the Help tap then follows at frame 570.
			string output = GameRun.Run(TO_MENU +
				"540 tap 907 491\n" +		// social page
				"570 tap 675 331\n" +		// Help & Options
				"680 shot\n" +
				"690 tap 65 499\n" +		// its Back
				"800 shot\n" +
				"810 tap 675 211\n" +		// Play Game
				"900 shot\n901 quit\n");
			Assert.Contains("shell open https://pages.example/game-page/000000000000\n", output);
			Assert.StartsWith("shot 680\nscene HelpOptionsScene\n", GameRun.Shot(output, 680));
			string menu = GameRun.Shot(output, 800);
			Assert.StartsWith("shot 800\nscene FrontendMenuScene\n", menu);
			Assert.Contains("Button HelpOptionsButton \"Help & Options\" 500,269 350x125", menu);
			Assert.StartsWith("shot 900\nscene FrontendMenuLevelScene\n", GameRun.Shot(output, 900));
		}

		[Fact]
		public void HelpAndOptionsScreensOpenAndGoBack()
		{
			// Frame 570 opens Help & Options and frame 690 taps How to Play, whose button spans y
			// 29 to 154 (29 plus a height of 125), so y 91 falls inside it.
			string script = TO_MENU + "570 tap 675 331\n680 shot\n690 tap 675 91\n780 shot\n";
			// 17 swipes to the left: 16 to the last page, one more that stays there.
			for (int i = 0; i < 17; i++)
			{
				// Swipe i is dragged at frame 790 + 12i and shot at 798 + 12i, so i = 0 gives 790
				// and 798 and i = 16 gives 982 and 990.
				script += (790 + 12 * i) + " drag 800 300 300 300 4\n" + (798 + 12 * i) + " shot\n";
			}
			// The Credits tap at 675,451 falls inside CreditsButton, which spans y 389 to 514.
			script += "1000 tap 65 499\n1080 shot\n" +			// How to Play: Back
				"1090 tap 675 211\n1170 shot\n1180 tap 65 499\n" +	// Controls
				"1260 tap 675 451\n1390 shot\n1900 shot\n" +		// Credits, 8 s later
				"1910 tap 65 499\n2000 shot\n" +
				"2010 tap 65 499\n2100 shot\n2101 quit\n";		// Help & Options: Back
			string output = GameRun.Run(script);

			string help = GameRun.Shot(output, 680);
			Assert.StartsWith("shot 680\nscene HelpOptionsScene\n", help);
			foreach (string button in new string[] { "HowtoPlayButton \"How to Play\" 500,29", "ControlsButton \"Controls\" 500,149", "SettingsButton \"Settings\" 500,269", "CreditsButton \"Credits\" 500,389", "BackButton \"\" 20,454" })
			{
				Assert.Contains("Button " + button, help);
			}

			List<string> pages = new List<string>();
			// 18 frames: the first page at 780, before any swipe, then one shot after each of the
			// 17 swipes.
			foreach (int f in new int[] { 780, 798, 810, 822, 834, 846, 858, 870, 882, 894, 906, 918, 930, 942, 954, 966, 978, 990 })
			{
				string shot = GameRun.Shot(output, f);
				Assert.StartsWith("shot " + f + "\nscene HowToPlayScene\n", shot);
				pages.Add(Regex.Match(shot, "Label DescriptionLabel \"([^\"]*)\"").Groups[1].Value);
			}
			Assert.StartsWith("You control Polar", pages[0]);
			Assert.StartsWith("The game is scored", pages[1]);
			Assert.StartsWith("Tap the rewind paw button", pages[15]);
			Assert.StartsWith("For more gameplay hints", pages[16]);
			// The 17th swipe stays on the last page, so the last two texts match and only 17
			// distinct pages remain.
			Assert.Equal(pages[16], pages[17]);
			Assert.Equal(17, new HashSet<string>(pages).Count);
			Assert.StartsWith("shot 1080\nscene HelpOptionsScene\n", GameRun.Shot(output, 1080));

			string controls = GameRun.Shot(output, 1170);
			Assert.StartsWith("shot 1170\nscene ControlsScene\n", controls);
			Assert.Contains("Label Label_1 \"Character Movement & Menu Navigation\"", controls);
			Assert.Contains("Label Label_4 \"Undo Move\"", controls);

			string credits = GameRun.Shot(output, 1390);
			Assert.StartsWith("shot 1390\nscene CreditsScene\n", credits);
			Assert.Contains("\n  CreditsPanel1 ", credits);
			Assert.Contains("\"Designed, Developed & Produced By\"", credits);
			// By frame 1900 the first credits panel has been replaced, not joined, by the second.
			string credits2 = GameRun.Shot(output, 1900);
			Assert.StartsWith("shot 1900\nscene CreditsScene\n", credits2);
			Assert.Contains("\n  CreditsPanel2 ", credits2);
			Assert.DoesNotContain("CreditsPanel1", credits2);
			Assert.Contains("\"Contract Programmers\"", credits2);
			Assert.Contains("Button CreditsButton \"Credits\" 500,389", GameRun.Shot(output, 2000));
			Assert.StartsWith("shot 2100\nscene FrontendMenuScene\n", GameRun.Shot(output, 2100));
		}

		[Fact]
		public void SettingsAreSavedOnBackAndRestoredAtNextStart()
		{
			// With no save file the run starts from the defaults that the frame-800 shot checks:
			// SFX at 80 and touch controls off.
			File.Delete(GameRun.SaveFile);
			try
			{
				// After Help & Options at 570, the tap at 690 on y 331 falls inside
				// SettingsButton, which spans y 269 to 394.
				const string TO_SETTINGS = TO_MENU + "570 tap 675 331\n690 tap 675 331\n";
				string output = GameRun.Run(TO_SETTINGS + "800 shot\n" +
					"810 drag 598 149 388 149 10\n" +		// SFX to 25
					"830 drag 598 264 522 264 10\n" +		// Music to 60
					"850 tap 483 392\n" +				// Touch Controls on
					"870 shot\n880 tap 65 499\n960 shot\n961 quit\n");
				string before = GameRun.Shot(output, 800);
				Assert.Contains("Slider SFXSlider \"80\"", before);
				Assert.Contains("CheckBox TouchControlsCheckBox \"unchecked\"", before);
				string moved = GameRun.Shot(output, 870);
				Assert.Contains("Slider SFXSlider \"25\"", moved);
				Assert.Contains("Slider MusicSlider \"60\"", moved);
				Assert.Contains("CheckBox TouchControlsCheckBox \"checked\"", moved);
				Assert.StartsWith("shot 960\nscene HelpOptionsScene\n", GameRun.Shot(output, 960));

				// A separate run can only show these values if the Back tap at 880 wrote them to
				// the save file.
				string after = GameRun.Shot(GameRun.Run(TO_SETTINGS + "800 shot\n801 quit\n"), 800);
				Assert.Contains("Slider SFXSlider \"25\"", after);
				Assert.Contains("Slider MusicSlider \"60\"", after);
				Assert.Contains("CheckBox TouchControlsCheckBox \"checked\"", after);
			}
			finally
			{
				// The next runs start from the default options again.
				File.Delete(GameRun.SaveFile);
			}
		}

		// Chunk 0 of the save file: the options written are the options read back.
		[Fact]
		public void OptionsChunkReadsBackWhatWasWritten()
		{
			// The sound channels the volume setters reach, as the program's start sets them up.
			LlSound.Initialise();
			// The options object is the shared static instance, so the finally block puts it back
			// for later tests.
			CGameOptions options = CGameOptions.g_GameOptions;
			try
			{
				options.SetMusicVolume(0.35f);
				options.SetSFXVolume(0.6f);
				options.SetTouchControls(1);
				MemoryStream stream = new MemoryStream();
				CGameOptions.WriteSaveGameData(new SSaveGameChunkHeader(), new BinaryWriter(stream));
				// The chunk is the 16-byte header followed by exactly GetSaveGameDataSize bytes of
				// option data.
				Assert.Equal(16 + CGameOptions.GetSaveGameDataSize(), (uint)stream.Length);

				// Resetting before the read means the asserted values can only come from the
				// stream.
				options.ResetToDefaultValues();
				stream.Position = 0;
				CGameOptions.ReadSaveGameData(new SSaveGameChunkHeader(), new BinaryReader(stream));
				Assert.Equal(0.35f, options.GetMusicVolume());
				Assert.Equal(0.6f, options.GetSFXVolume());
				Assert.Equal(1u, options.GetTouchControls());
				// The read consumes the whole chunk, leaving nothing unread after the header and
				// data.
				Assert.Equal(stream.Length, stream.Position);
			}
			finally
			{
				// Defaults are restored and UpdateInitialValues is called after them, so later
				// tests do not see the changed volumes or touch setting.
				options.ResetToDefaultValues();
				options.UpdateInitialValues();
			}
		}

		[Fact]
		public void DeviceLanguagePicksStringRow()
		{
			// The second argument gives the run a French device locale, so French text appears on
			// the splash as well as on the menu.
			string output = GameRun.Run("10 shot\n" + TO_MENU + "540 shot\n541 quit\n", "fr_FR.UTF-8");
			Assert.Contains("Label Label_2 \"Chargement en cours...\"", GameRun.Shot(output, 10));
			string menu = GameRun.Shot(output, 540);
			Assert.Contains("Button PlayGameButton \"Jouer\"", menu);
			Assert.Contains("Button HelpOptionsButton \"Aide et options\"", menu);
		}

		// AppMain's language set-up: a known device language picks its row and font; an unknown
		// or missing one falls back to British English.
		[Fact]
		public void LanguageSetUpPicksRowAndFontWithBritishFallback()
		{
			MethodInfo initialise = typeof(AppMain).GetMethod("InitialiseLanguage", PRIVATE);
			FieldInfo graphics = typeof(AppMain).GetField("graphics", PRIVATE);
			FieldInfo fontFile = typeof(AppMain).GetField("theFontFile", PRIVATE);
			// A GraphicsContext is created only when no earlier in-process test has set one,
			// because AppMain's statics are shared.
			if (graphics.GetValue(null) == null)
			{
				graphics.SetValue(null, new GraphicsContext());
			}
			// The caller's UI culture is kept here and restored in the finally block.
			CultureInfo culture = CultureInfo.CurrentUICulture;
			try
			{
				CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
				initialise.Invoke(null, null);
				Assert.Equal(UILanguage.Japanese, UIStringTable.UILanguage);
				Assert.Equal("SAZANAMI.TTF", fontFile.GetValue(null));

				CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
				initialise.Invoke(null, null);
				Assert.Equal(UILanguage.English, UIStringTable.UILanguage);
				Assert.Equal("GROBOLD.TTF", fontFile.GetValue(null));

				// French is set beforehand so the check shows that the invariant culture switches
				// the language to English, rather than leaving the earlier value in place.
				UIStringTable.UILanguage = UILanguage.French;
				CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
				initialise.Invoke(null, null);
				Assert.Equal(UILanguage.English, UIStringTable.UILanguage);
			}
			finally
			{
				CultureInfo.CurrentUICulture = culture;
				// English is restored so later tests see the default string row.
				UIStringTable.UILanguage = UILanguage.English;
			}
		}
	}
}
