using System;
using System.IO;
using System.Reflection;
using Galbenor;
using Xunit;

namespace TelviLin.Tests
{
	/// <summary>
	/// Pause, win, fail, pack milestone and saved progress (issue 7, jobs 7-11), and the rules they
	/// rest on. Pack 0's levels are a 4x2 room: the bear at (0,0), the exit at (3,0), so holding
	/// Right from the countdown on walks onto the exit with no push (puzzle 3 also has a
	/// metal block at (1,0) and water at (2,0), so it can be lost).
	/// </summary>
	[Collection("game")]
	public class ResultsTests
	{
		// Title → main menu → pack select → pack 0's level select (up by ~700).
		const string TO_LEVELS = "420 tap 480 390\n520 tap 675 211\n620 tap 480 270\n";
		// Finger moving left: the next tile in the row; finger moving up: the next row.
		const string NEXT_TILE = " drag 700 270 300 270 20\n";
		internal const string NEXT_ROW = " drag 480 400 480 100 20\n";

		[Fact]
		public void PauseResumesHelpsRestartsAndQuits()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run(TO_LEVELS + "720 tap 480 270\n" +
				"1080 press Start 3\n1140 shot\n1260 shot\n1270 tap 480 93\n1360 shot\n" +
				"1370 tap 906 62\n1440 tap 480 331\n1520 tap 480 151\n1600 shot\n1610 tap 65 499\n" +
				"1690 tap 65 499\n1790 shot\n1810 tap 480 211\n1920 shot\n" +
				"2300 press Start 3\n2370 tap 480 451\n2470 shot\n2471 quit\n");
			string paused = GameRun.Shot(output, 1140);
			Assert.StartsWith("shot 1140\nscene PauseScene", paused);
			foreach (string button in new[] { "Resume", "Restart Puzzle", "Help & Options", "Quit" })
				Assert.Contains("\"" + button + "\"", paused);
			// The game stands still under the pause menu: the HUD clock does not move.
			Assert.Equal(TimeLabel(paused), TimeLabel(GameRun.Shot(output, 1260)));
			string resumed = GameRun.Shot(output, 1360);
			Assert.StartsWith("shot 1360\nscene StatePuzzleModeGame", resumed);
			// The paw button pauses too; Help & Options → How to Play, then Back twice.
			Assert.StartsWith("shot 1600\nscene HowToPlayScene", GameRun.Shot(output, 1600));
			Assert.Contains("scene PauseScene", GameRun.Shot(output, 1600));
			string back = GameRun.Shot(output, 1790);
			Assert.StartsWith("shot 1790\nscene PauseScene", back);
			Assert.Contains("Button ResumeButton \"Resume\"", back);
			string restarted = GameRun.Shot(output, 1920);
			Assert.StartsWith("shot 1920\nscene StatePuzzleModeGame", restarted);
			Assert.Contains("Label Label_1 \"Time: 0\"", restarted);
			string quit = GameRun.Shot(output, 2470);
			Assert.StartsWith("shot 2470\nscene FrontendPuzzleModeScene", quit);
			Assert.Contains("Label LockedText \"Unsolved!\"", quit);
		}

		[Fact]
		public void SolvingShowsTheResultsSavesAndMenuReturnsToTheLevelSelect()
		{
			File.Delete(GameRun.SaveFile);
			// Puzzle 5 on a fresh save: its 3 stars open no new row, so Next Puzzle stays disabled.
			string output = GameRun.Run(TO_LEVELS + "700" + NEXT_TILE + "760" + NEXT_TILE + "820" + NEXT_TILE +
				"880" + NEXT_TILE + "960 tap 480 270\n1060 press Right 600\n" +
				"1400 shot\n2150 shot\n2160 tap 790 477\n2220 shot\n2230 tap 170 477\n2360 shot\n2361 quit\n");
			string reveal = GameRun.Shot(output, 1400);
			Assert.StartsWith("shot 1400\nscene PuzzleSolvedDialog", reveal);
			Assert.Contains("Label LevelLabel \"Puzzle 5 Solved!\"", reveal);
			Assert.DoesNotContain("MenuButton", reveal);
			string done = GameRun.Shot(output, 2150);
			foreach (string widget in new[] { "ImageBox StarLevel", "ImageBox StarMoves", "ImageBox StarTime",
				"Label MovesLabel \"Moves: 0\"", "Label TimeLabel \"Time: ", "NewMovesRecordLabel", "NewTimeRecordLabel",
				"BestOverallRecordLabel", "Label TotalStarsLabel \"3\"", "Button MenuButton", "Button ReplayButton", "Button NextButton" })
				Assert.Contains(widget, done);
			// Next Puzzle is disabled: the tap leaves the results page up.
			Assert.StartsWith("shot 2220\nscene PuzzleSolvedDialog", GameRun.Shot(output, 2220));
			string menu = GameRun.Shot(output, 2360);
			Assert.StartsWith("shot 2360\nscene FrontendPuzzleModeScene", menu);
			Assert.Contains("Label PuzzleNumber \"Puzzle 5\"", menu);
			Assert.Contains("Label LockedText \"Fewest Moves: 0\\nFastest Time: ", menu);
			Assert.Contains("Label StarsAchieved \"3\"", menu);

			// The save file holds the record, read through the game's own chunk reader.
			Init();
			ReadSavedPuzzleChunk();
			CPuzzleModeManager pManager = CPuzzleModeManager.g_PuzzleModeManager;
			Assert.Equal(0u, pManager.GetLevelFewestMoves(4));
			Assert.True(pManager.GetLevelFastestTime(4) > 0.0f);
			Assert.Equal(uint.MaxValue, pManager.GetLevelFewestMoves(0));
			Assert.Equal(3u, pManager.GetTotalStarCount());
			Assert.Equal(5u, pManager.GetLevelsUnlockedCount());
			File.Delete(GameRun.SaveFile);
		}

		[Fact]
		public void SavedProgressIsShownAtStartThenReplayAndNextPuzzleWork()
		{
			// Puzzles 1-9 solved with 3 stars: 27 stars, 30 puzzles unlocked.
			Init();
			for (uint nLevel = 0; nLevel < 9; nLevel++)
				CPuzzleModeManager.g_PuzzleModeManager.UpdateLevelPlayInfo(nLevel, 0, 1.0f);
			WriteSave();
			string output = GameRun.Run(TO_LEVELS + "720 shot\n740" + NEXT_ROW + "800" + NEXT_TILE + "860" + NEXT_TILE +
				"920" + NEXT_TILE + "980" + NEXT_TILE + "1060 shot\n1080 tap 480 270\n1180 press Right 600\n" +
				"2200 tap 480 477\n2300 shot\n2320 press Right 600\n3300 tap 790 477\n3520 shot\n3521 quit\n");
			string first = GameRun.Shot(output, 720);
			Assert.Contains("Label LockedText \"Fewest Moves: 0\\nFastest Time: 1.00s\"", first);
			Assert.Contains("Label StarsAchieved \"27\"", first);
			string tenth = GameRun.Shot(output, 1060);
			Assert.Contains("Label PuzzleNumber \"Puzzle 10\"", tenth);
			Assert.Contains("Label LockedText \"Unsolved!\"", tenth);
			// Replay Puzzle starts puzzle 10 again, Next Puzzle (open: 30 unlocked) loads puzzle 11.
			string replay = GameRun.Shot(output, 2300);
			Assert.StartsWith("shot 2300\nscene StatePuzzleModeGame", replay);
			Assert.Contains("Label PuzzleLabel \"Puzzle 10\"", replay);
			string next = GameRun.Shot(output, 3520);
			Assert.StartsWith("shot 3520\nscene StatePuzzleModeGame", next);
			Assert.Contains("Label PuzzleLabel \"Puzzle 11\"", next);
			File.Delete(GameRun.SaveFile);
		}

		[Fact]
		public void SolveThatUnlocksThePackShowsGameCompleteThenCredits()
		{
			// Puzzles 2-15 solved with 3 stars: 42 stars; solving puzzle 1 makes 45, all 50 unlocked.
			Init();
			for (uint nLevel = 1; nLevel < 15; nLevel++)
				CPuzzleModeManager.g_PuzzleModeManager.UpdateLevelPlayInfo(nLevel, 0, 1.0f);
			WriteSave();
			string output = GameRun.Run(TO_LEVELS + "720 tap 480 270\n820 press Right 600\n" +
				"2000 shot\n2010 tap 65 499\n2120 shot\n2130 tap 65 499\n2240 shot\n2241 quit\n");
			string complete = GameRun.Shot(output, 2000);
			Assert.StartsWith("shot 2000\nscene GameCompleteScene", complete);
			Assert.Contains("Label LevelPack \"TelviLin\"", complete);
			Assert.Contains("Label Label_2 \"Congratulations\"", complete);
			Assert.Contains("Label CompleteText \"You've gained enough stars to unlock every puzzle", complete);
			Assert.StartsWith("shot 2120\nscene CreditsScene", GameRun.Shot(output, 2120));
			string levels = GameRun.Shot(output, 2240);
			Assert.StartsWith("shot 2240\nscene FrontendPuzzleModeScene", levels);
			Assert.Contains("Label StarsAchieved \"45\"", levels);
			File.Delete(GameRun.SaveFile);
		}

		[Fact]
		public void GradesAndStarsFollowTheTargets()
		{
			Init();
			CPuzzleModeManager pManager = CPuzzleModeManager.g_PuzzleModeManager;
			// Puzzle 2: moves A 20, B 22; time A 25 s, B 30 s.
			Assert.Equal(0u, pManager.GetLevelMovesGrade(1, 20));
			Assert.Equal(1u, pManager.GetLevelMovesGrade(1, 22));
			Assert.Equal(2u, pManager.GetLevelMovesGrade(1, 23));
			Assert.Equal(0u, pManager.GetLevelTimeGrade(1, 25.0f));
			Assert.Equal(1u, pManager.GetLevelTimeGrade(1, 30.0f));
			Assert.Equal(2u, pManager.GetLevelTimeGrade(1, 30.5f));
			// Touch controls give 3.5 times the time.
			CGameOptions.g_GameOptions.SetTouchControls(1);
			Assert.Equal(0u, pManager.GetLevelTimeGrade(1, 87.5f));
			CGameOptions.g_GameOptions.SetTouchControls(0);
			// Unsolved: no star; solved: 1, plus one a grade A. A solve with no push counts.
			Assert.Equal(2u, pManager.GetLevelTimeGrade(0));
			pManager.UpdateLevelPlayInfo(0, 0, 1.0f);
			pManager.UpdateLevelPlayInfo(1, 23, 26.0f);
			pManager.UpdateLevelPlayInfo(2, 11, 5.0f);
			Assert.Equal(3u + 1u + 2u, pManager.GetTotalStarCount());
			// Stars count per pack: a solve in pack 1 is not in pack 0's total.
			pManager.UpdateLevelPlayInfo(50, 0, 1.0f);
			Assert.Equal(6u, pManager.GetTotalStarCount());
		}

		[Fact]
		public void RecordsKeepTheBestMovesTimeAndRun()
		{
			Init();
			CPuzzleModeManager pManager = CPuzzleModeManager.g_PuzzleModeManager;
			pManager.UpdateLevelPlayInfo(3, 5, 10.0f);
			// More moves: the moves record and best run stay, the fastest time is still taken.
			pManager.UpdateLevelPlayInfo(3, 7, 4.0f);
			Assert.Equal(5u, pManager.GetLevelFewestMoves(3));
			Assert.Equal(4.0f, pManager.GetLevelFastestTime(3));
			Assert.Equal(10.0f, pManager.GetLevelBestRunTime(3));
			// Same moves, faster: a better run. Fewer moves, slower: a better run too.
			pManager.UpdateLevelPlayInfo(3, 5, 8.0f);
			Assert.Equal(8.0f, pManager.GetLevelBestRunTime(3));
			pManager.UpdateLevelPlayInfo(3, 3, 20.0f);
			Assert.Equal(3u, pManager.GetLevelFewestMoves(3));
			Assert.Equal(20.0f, pManager.GetLevelBestRunTime(3));
			Assert.Equal(4.0f, pManager.GetLevelFastestTime(3));
		}

		[Fact]
		public void MilestonesAreSetOnceAndQuitLevelChoosesGameComplete()
		{
			Init();
			CPuzzleModeManager pManager = CPuzzleModeManager.g_PuzzleModeManager;
			CGameManager.g_GameManager.InitForPuzzleMode(0, 0);
			for (uint nLevel = 0; nLevel < 14; nLevel++)
				pManager.UpdateLevelPlayInfo(nLevel, 0, 1.0f);
			Assert.True(pManager.GetLevelUnlocked(44));
			Assert.False(pManager.GetLevelUnlocked(45));
			Assert.Equal(EPuzzleModeCompletionType.EPMCT_NONE, pManager.GetCompletionType(false));
			Assert.Same(CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode, NextStateOf(CGameManager.g_GameManager.QuitLevel()));

			// The 45th star opens the whole pack.
			pManager.UpdateLevelPlayInfo(14, 0, 1.0f);
			Assert.True(pManager.GetLevelUnlocked(49));
			Assert.Equal(EPuzzleModeCompletionType.EPMCT_ALL_UNLOCKED, pManager.GetCompletionType(false));
			Assert.Same(CStateNewFrontEndGameComplete.g_cStateCStateNewFrontEndGameComplete, NextStateOf(CGameManager.g_GameManager.QuitLevel()));
			// Game Complete reads it with reset; replaying a solved puzzle sets nothing new.
			pManager.GetCompletionType(true);
			pManager.UpdateLevelPlayInfo(14, 0, 0.5f);
			Assert.Equal(EPuzzleModeCompletionType.EPMCT_NONE, pManager.GetCompletionType(false));

			// Solving all 50 puzzles (one star each for the rest) is the next milestone.
			for (uint nLevel = 15; nLevel < 49; nLevel++)
				pManager.UpdateLevelPlayInfo(nLevel, 999, 999.0f);
			Assert.Equal(EPuzzleModeCompletionType.EPMCT_NONE, pManager.GetCompletionType(false));
			pManager.UpdateLevelPlayInfo(49, 999, 999.0f);
			Assert.Equal(EPuzzleModeCompletionType.EPMCT_ALL_COMPLETED, pManager.GetCompletionType(true));
		}

		[Fact]
		public void PuzzleChunkIsReadBackAsWritten()
		{
			Init();
			CPuzzleModeManager pManager = CPuzzleModeManager.g_PuzzleModeManager;
			// 3 stars each for puzzles 1-3 and 8: 12 stars open 15 puzzles.
			for (uint nLevel = 0; nLevel < 3; nLevel++)
				pManager.UpdateLevelPlayInfo(nLevel, 0, 1.0f);
			pManager.UpdateLevelPlayInfo(7, 12, 33.5f);
			MemoryStream stream = new MemoryStream();
			CPuzzleModeManager.WriteSaveGameData(new SSaveGameChunkHeader(), new BinaryWriter(stream));
			// Header (16) + level count + 3 unlock counts + 150 records of 12 bytes.
			Assert.Equal(16 + 16 + 150 * 12, (int)stream.Length);

			pManager.ResetSaveData();
			Assert.Equal(5u, pManager.GetLevelsUnlockedCount());
			stream.Position = 0;
			CPuzzleModeManager.ReadSaveGameData(new SSaveGameChunkHeader(), new BinaryReader(stream));
			Assert.Equal(15u, pManager.GetLevelsUnlockedCount());
			Assert.Equal(12u, pManager.GetLevelFewestMoves(7));
			Assert.Equal(33.5f, pManager.GetLevelFastestTime(7));
			Assert.Equal(33.5f, pManager.GetLevelBestRunTime(7));
			Assert.Equal(uint.MaxValue, pManager.GetLevelFewestMoves(8));
			Assert.Equal(12u, pManager.GetTotalStarCount());
		}

		[Fact]
		public void LosingTheMetalBlockFailsThenReplayAndPuzzleMenuWork()
		{
			File.Delete(GameRun.SaveFile);
			// Puzzle 3 (open on a fresh save) has a metal block at (1,0) and water at (2,0): facing it
			// from (0,0) and pushing loses the block. Replay Puzzle, the same loss, then Puzzle Menu.
			string output = GameRun.Run(TO_LEVELS + "700" + NEXT_TILE + "760" + NEXT_TILE + "840 tap 480 270\n" +
				"1200 press Right 5\n1220 press Cross\n1380 shot\n1400 tap 670 445\n1520 shot\n" +
				"1760 press Right 5\n1780 press Cross\n1940 shot\n1960 tap 290 445\n2080 shot\n2081 quit\n");
			foreach (int nFrame in new[] { 1380, 1940 })
			{
				string failed = GameRun.Shot(output, nFrame);
				Assert.StartsWith("shot " + nFrame + "\nscene PuzzleFailedDialog", failed);
				foreach (string widget in new[] { "Label Label_1 \"Failed!\"", "Button MenuButton \"Puzzle Menu\"", "Button ReplayButton \"Replay Puzzle\"" })
					Assert.Contains(widget, failed);
			}
			// Replay Puzzle: the same level from the start, HUD back.
			string replay = GameRun.Shot(output, 1520);
			Assert.StartsWith("shot 1520\nscene StatePuzzleModeGame", replay);
			Assert.Contains("Label PuzzleLabel \"Puzzle 3\"", replay);
			Assert.Contains("Label Label_3 \"Moves: 0\"", replay);
			// Puzzle Menu: the level select, the failed puzzle still unsolved.
			string menu = GameRun.Shot(output, 2080);
			Assert.StartsWith("shot 2080\nscene FrontendPuzzleModeScene", menu);
			Assert.Contains("Label PuzzleNumber \"Puzzle 3\"", menu);
			Assert.Contains("Label LockedText \"Unsolved!\"", menu);
		}

		[Fact]
		public void DeathWithUnlimitedLivesIsALifeLostOnceNotAGameOver()
		{
			// Job 9's trigger: puzzle mode sets lives to -1 (unlimited); the play loop reads the
			// life lost with reset, so the Failed dialog opens once.
			CPlayerManager pPlayers = new CPlayerManager(1, 1);
			pPlayers.SetLives(0, -1);
			pPlayers.InformPlayerDied(pPlayers.GetPlayer(0));
			Assert.True(pPlayers.IsLifeLost(0, true));
			Assert.False(pPlayers.IsLifeLost(0, true));
			Assert.False(pPlayers.IsGameOver());
			Assert.Equal(-1, pPlayers.GetNumberOfLives(0));
		}

		static bool s_bInitialised;

		// In process: the game's resources loaded, pack 0 current, no progress.
		static void Init()
		{
			if (!s_bInitialised)
			{
				LlSystem.SystemInitialise2(null);
				CResourceManager.g_ResourceManager.Initialise();
				CResourceManager.g_ResourceManager.LoadGlobalResources();
				s_bInitialised = true;
			}
			CPuzzleModeManager.g_PuzzleModeManager.SetLevelPack(0);
			CPuzzleModeManager.g_PuzzleModeManager.ResetSaveData();
			CPuzzleModeManager.g_PuzzleModeManager.GetCompletionType(true);
		}

		// SAVEDATA.BIN through the game's own save code, with no pack bought.
		static void WriteSave()
		{
			File.Delete(GameRun.SaveFile);
			CInAppPurchaseManager.g_InAppPurchaseManager = new CInAppPurchaseManager();
			LlSaveGame.StartAutoSave();
		}

		// The puzzle chunk follows the 12-byte file header and the options chunk (16 + 20).
		static void ReadSavedPuzzleChunk()
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(GameRun.SaveFile)));
			reader.ReadBytes(12 + 16 + 20);
			CPuzzleModeManager.ReadSaveGameData(new SSaveGameChunkHeader(), reader);
		}

		static CGameState NextStateOf(CGameState pCleanUp)
		{
			return (CGameState)typeof(CStateCleanUp).GetField("m_pNextState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pCleanUp);
		}

		static string TimeLabel(string shot)
		{
			int start = shot.IndexOf("Label Label_1 \"Time: ");
			return shot.Substring(start, shot.IndexOf('\n', start) - start);
		}
	}
}
