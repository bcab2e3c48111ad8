using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Galbenor;
using Sce.PlayStation.HighLevel.UI;
using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class PlayTests
	{
		const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

		// Main menu → Play Game → pack 0 (the free pack): the level select is up by frame ~700.
		internal const string TO_LEVELS = "420 tap 480 390\n520 tap 675 211\n640 tap 480 270\n";
		// ... then the first tile: the level plays ("GO!") from frame ~1010.
		const string TO_LEVEL_1 = TO_LEVELS + "740 tap 480 270\n";

		// Writes SAVEDATA.BIN through the game's own save code, with pack 0 results (level, moves,
		// time).
		internal static void SeedSave(params float[] afResults)
		{
			File.Delete(GameRun.SaveFile);
			CPuzzleModeManager.g_PuzzleModeManager.Initialise(CFG_PuzzleMode.resource);
			CPuzzleModeManager.g_PuzzleModeManager.SetLevelPack(0);
			for (int i = 0; i < afResults.Length; i += 3)
				CPuzzleModeManager.g_PuzzleModeManager.UpdateLevelPlayInfo((uint)afResults[i], (uint)afResults[i + 1], afResults[i + 2]);
			LlSaveGame.StartAutoSave();
			CPuzzleModeManager.g_PuzzleModeManager.Initialise(CFG_PuzzleMode.resource);
		}

		//------------------------------------------------------------------------------------------
		// Job 2: the level select of pack 0, with 5 stars earned (level 1: 0 pushes in 10 s = 3 stars,
		// level 2: 1 push in 35 s = 2 stars).
		[Fact]
		public void LevelSelectSwipesUnlocksRowsByStarsTogglesMapAndGoesBack()
		{
			SeedSave(0, 0, 10f, 1, 1, 35f);
			string output = GameRun.Run(TO_LEVELS + "720 shot\n" +
				"740 drag 480 400 480 100 10\n780 shot\n" +					// up a row: Puzzle 6
				"800 drag 480 400 480 100 10\n840 shot\n" +					// up a row: Puzzle 11
				"860 tap 480 270\n870 tap 696 507\n930 shot\n" +			// a locked tile and Play do nothing
				"950 tap 262 507\n990 shot\n1010 tap 262 507\n1050 shot\n" +	// View Map on, off
				"1070 drag 700 270 400 270 10\n1110 shot\n" +				// next column: Puzzle 12
				"1130 tap 65 499\n1230 shot\n1231 quit\n");
			string first = GameRun.Shot(output, 720);
			Assert.Contains("Label PuzzleNumber \"Puzzle 1\"", first);
			Assert.Contains("Label StarsAchieved \"5\"", first);
			Assert.Contains("Label LockedText \"Fewest Moves: 0\\nFastest Time: 10.00s\"", first);
			string row2 = GameRun.Shot(output, 780);
			Assert.Contains("Label PuzzleNumber \"Puzzle 6\"", row2);
			Assert.Contains("Label LockedText \"Unsolved!\"", row2);
			Assert.DoesNotContain("LockedOverlay", row2);
			string row3 = GameRun.Shot(output, 840);
			Assert.Contains("Label PuzzleNumber \"Puzzle 11\"", row3);
			Assert.Contains("Label LockedText \"Locked!\"", row3);
			Assert.Contains("Label LockedStarsRequired \"10\"", row3);
			Assert.Contains("scene FrontendPuzzleModeScene", GameRun.Shot(output, 930));
			string map = GameRun.Shot(output, 990);
			Assert.Contains("PuzzleMapView", map);
			Assert.Contains("Label MovesLabel \"Moves: ", map);
			Assert.Contains("Label TimeLabel \"Time: ", map);
			Assert.DoesNotContain("LockedText", map);
			string noMap = GameRun.Shot(output, 1050);
			Assert.DoesNotContain("PuzzleMapView", noMap);
			Assert.Contains("Label LockedText \"Locked!\"", noMap);
			Assert.Contains("Label PuzzleNumber \"Puzzle 12\"", GameRun.Shot(output, 1110));
			Assert.Contains("scene FrontendMenuLevelScene", GameRun.Shot(output, 1230));
		}

		//------------------------------------------------------------------------------------------
		// Job 3: a tap on the first tile loads Puzzle 1, counts in 3-2-1 and starts with "GO!".
		[Fact]
		public void TileTapLoadsLevelAndCountsIn()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run(TO_LEVEL_1 +
				"800 shot\n830 shot\n890 shot\n950 shot\n1030 shot\n1200 shot\n1201 quit\n");
			string loaded = GameRun.Shot(output, 800);
			Assert.Contains("scene StatePuzzleModeGame", loaded);
			Assert.Contains("Label PuzzleLabel \"Puzzle 1\"", loaded);
			Assert.Contains("Label - \"3\"", GameRun.Shot(output, 830));
			Assert.Contains("Label - \"2\"", GameRun.Shot(output, 890));
			Assert.Contains("Label - \"1\"", GameRun.Shot(output, 950));
			string go = GameRun.Shot(output, 1030);
			Assert.Contains("Label - \"GO!\"", go);
			Assert.Contains("Label Label_1 \"Time: 0\"", go);
			string playing = GameRun.Shot(output, 1200);
			Assert.DoesNotContain("GO!", playing);
			Assert.DoesNotContain("Time: 0\"", playing);
		}

		//------------------------------------------------------------------------------------------
		// Job 4: Play starts Puzzle 1; the pad walks, Cross pushes the ice block (it slides to the
		// edge), Triangle and the Rewind button each undo a push (the block is back beside the bear,
		// so Cross pushes again), then the bear walks onto the exit.
		[Fact]
		public void PadMovesPushesUndoesAndSolves()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run(TO_LEVELS + "740 tap 696 507\n" +
				"1100 press Up 12\n1130 press Right 5\n1150 press Cross\n1200 shot\n" +	// up, face the block, push
				"1210 press Cross\n1230 shot\n" +										// it slid away: nothing to push
				"1250 press Triangle\n1270 press Cross\n1320 shot\n" +					// undo, push again
				"1340 tap 55 62\n1360 press Cross\n1410 shot\n" +						// Rewind, push again
				"1420 press Down 12\n1450 press Right 36\n1560 shot\n1561 quit\n");
			Assert.Contains("Label Label_3 \"Moves: 1\"", GameRun.Shot(output, 1200));
			Assert.Contains("Label Label_3 \"Moves: 1\"", GameRun.Shot(output, 1230));
			Assert.Contains("Label Label_3 \"Moves: 2\"", GameRun.Shot(output, 1320));
			Assert.Contains("Label Label_3 \"Moves: 3\"", GameRun.Shot(output, 1410));
			Assert.Contains("Label LevelLabel \"Puzzle 1 Solved!\"", GameRun.Shot(output, 1560));
		}

		//------------------------------------------------------------------------------------------
		// Job 5: Touch Controls turned on in Settings (main menu, Help & Options); then in Puzzle 1,
		// touching the ice block (1,1) and swiping right sends the bear round to (0,1) to push it,
		// and a tap on the exit tile (3,0) walks the bear there.
		[Fact]
		public void TouchSwipePushesAndTapWalksToExit()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run("420 tap 480 390\n520 tap 675 331\n700 tap 675 331\n" +
				"820 tap 483 392\n840 shot\n880 tap 65 499\n1000 tap 65 499\n" +
				"1140 tap 675 211\n1260 tap 480 270\n1360 tap 480 270\n" +
				"1700 drag 543 222 623 222 10\n1780 shot\n" +
				"1800 tap 669 322\n1930 shot\n1931 quit\n");
			Assert.Contains("CheckBox TouchControlsCheckBox \"checked\"", GameRun.Shot(output, 840));
			Assert.Contains("Label Label_3 \"Moves: 1\"", GameRun.Shot(output, 1780));
			Assert.Contains("Label LevelLabel \"Puzzle 1 Solved!\"", GameRun.Shot(output, 1930));
		}

		//------------------------------------------------------------------------------------------
		// Job 6: Puzzle 2 has a help tile ("MARKER_HELP 2", pushing ice) at (1,0), beside the bear.
		[Fact]
		public void HelpTileOpensHintAndBackResumesPlay()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run(TO_LEVELS + "720 drag 700 270 400 270 10\n800 tap 480 270\n" +
				"1160 press Right 12\n1200 shot\n1230 press Right 30\n1270 shot\n" +	// the dialog holds the game
				"1300 tap 65 499\n1360 shot\n1380 press Right 30\n1480 shot\n1481 quit\n");
			string hint = GameRun.Shot(output, 1200);
			Assert.Contains("scene TutorialDialog", hint);
			Assert.Contains("Ice blocks", hint);
			Assert.DoesNotContain("BackButton", hint.Substring(0, hint.IndexOf("scene StatePuzzleModeGame")));
			string waiting = GameRun.Shot(output, 1270);
			Assert.Contains("Button BackButton", waiting);
			Assert.DoesNotContain("Solved", waiting);
			Assert.DoesNotContain("TutorialDialog", GameRun.Shot(output, 1360));
			Assert.Contains("Label LevelLabel \"Puzzle 2 Solved!\"", GameRun.Shot(output, 1480));
		}

		//------------------------------------------------------------------------------------------
		// Rules: the pack's star count that gates the rows. One star for a solve, one for the moves
		// grade A, one for the time grade A (x3.5 with touch controls); other packs' results do not
		// count. A solve with no push earns (and its tile shows) all three.
		[Fact]
		public void StarCountIsPerPackAndTheTileShowsEveryStar()
		{
			Start();
			CPuzzleModeManager pManager = CPuzzleModeManager.g_PuzzleModeManager;
			pManager.Initialise(CFG_PuzzleMode.resource);
			pManager.SetLevelPack(0);
			// grade A targets: level 1 10 moves and 30 s, level 2 20 moves and 25 s
			pManager.UpdateLevelPlayInfo(0, 0, 30f);
			Assert.Equal(3u, pManager.GetTotalStarCount());
			pManager.UpdateLevelPlayInfo(1, 21, 26f);
			Assert.Equal(4u, pManager.GetTotalStarCount());
			CGameOptions.g_GameOptions.SetTouchControls(1);
			Assert.Equal(5u, pManager.GetTotalStarCount());
			CGameOptions.g_GameOptions.SetTouchControls(0);
			pManager.UpdateLevelPlayInfo(60, 0, 1f);
			Assert.Equal(4u, pManager.GetTotalStarCount());
			pManager.SetLevelPack(1);
			Assert.Equal(3u, pManager.GetTotalStarCount());
			pManager.SetLevelPack(0);

			// the level select opens on the current stage's tile
			uint n = CGameManager.g_GameManager.GetCurrentStage(0) % 50;
			pManager.Initialise(CFG_PuzzleMode.resource);
			pManager.UpdateLevelPlayInfo(n, 0, 1f);
			CGameState.LlStateMachineChangeState(CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode);
			Frames(null, 3);
			PagePanel pPanel = (PagePanel)typeof(FrontendPuzzleModeScene).GetField("LevelSelectPanel", PRIVATE).GetValue(AppMain.GetUIScene("puzzleselect"));
			LevelSelect pTile = (LevelSelect)pPanel.GetPage((int)n);
			Assert.Equal((int)n, pPanel.GetLinearPageIndex());
			Assert.Same(typeof(LevelSelect).GetField("s_StarColour", PRIVATE).GetValue(null), ((ImageBox)typeof(LevelSelect).GetField("Star3", PRIVATE).GetValue(pTile)).Image);
			pManager.Initialise(CFG_PuzzleMode.resource);
		}

		//------------------------------------------------------------------------------------------
		// Rules of undo, in the running program: actions undo last first, each puts the block and the
		// bear back where they were at the push, and nothing is left to undo after the last one.
		[Fact]
		public void UndoRewindsPushesLastFirstUntilNoneAreLeft()
		{
			CGridWorld world = StartLevel(0);
			CPlayer player = CGameManager.g_GameManager.GetPlayerManager().GetPlayer(0);
			CGridObject block = world.GetObjectOnGrid(1, 1);
			Assert.False(world.CanUndo());

			// two pushes recorded as CPlayer.Update records them (Push, then RecordAction): the bear
			// at (0,1), the block slides right to the edge (3,1); the bear at (2,1), the block down to (3,0)
			player.Move(0, 1, 0.0f, 0.0f);
			Assert.True(block.Push(EGridDir.EGD_RIGHT, EGridObjectUser.EGOU_PLAYER_1));
			world.RecordAction(player, block);
			Frames(() => block.GetGridPosX() == 3);
			Frames(null, 30);
			player.Move(2, 1, 0.0f, 0.0f);
			Assert.True(block.Push(EGridDir.EGD_DOWN, EGridObjectUser.EGOU_PLAYER_1));
			world.RecordAction(player, block);
			Frames(() => block.GetGridPosZ() == 0);
			Frames(null, 30);
			player.Move(1, 0, 0.0f, 0.0f);

			Assert.True(world.UndoLastAction());
			Assert.Equal(new int[] { 3, 1, 2, 1 }, new int[] { block.GetGridPosX(), block.GetGridPosZ(), player.GetGridPosX(), player.GetGridPosZ() });
			Assert.True(world.CanUndo());
			Assert.True(world.UndoLastAction());
			Assert.Equal(new int[] { 1, 1, 0, 1 }, new int[] { block.GetGridPosX(), block.GetGridPosZ(), player.GetGridPosX(), player.GetGridPosZ() });
			Assert.False(world.CanUndo());
			Assert.False(world.UndoLastAction());
			Assert.Equal(new int[] { 1, 1, 0, 1 }, new int[] { block.GetGridPosX(), block.GetGridPosZ(), player.GetGridPosX(), player.GetGridPosZ() });
			QuitLevel();
		}

		//------------------------------------------------------------------------------------------
		// Rules of the help tile: it opens its hint once; once seen, the level is built without it.
		[Fact]
		public void HelpTileTriggersOnceAndIsGoneWhenSeen()
		{
			CGridWorld world = StartLevel(1);
			CPlayerManager pPlayers = CGameManager.g_GameManager.GetPlayerManager();
			Assert.Equal(ETileType.ETT_HELP, world.GetGridTileType(1, 0));
			Assert.False(pPlayers.IsOnTutorialMarker(0));
			pPlayers.GetPlayer(0).Move(1, 0, 0.0f, 0.0f);
			Assert.True(pPlayers.IsOnTutorialMarker(0));
			Assert.Equal((uint)"MARKER_HELP 2".GetHashCode(), CTutorialManager.g_TutorialManager.GetCurrentResource().nHash);
			Assert.False(pPlayers.IsOnTutorialMarker(0));
			Assert.Equal(ETileType.ETT_NORMAL, world.GetGridTileType(1, 0));
			QuitLevel();

			world = StartLevel(1);
			Assert.Equal(ETileType.ETT_NORMAL, world.GetGridTileType(1, 0));
			QuitLevel();
		}

		//------------------------------------------------------------------------------------------
		// Rules of pad movement: the stick's larger axis is the direction, also short of full tilt.
		[Fact]
		public void StickMovesAlongItsLargerAxis()
		{
			StartLevel(0);
			CPlayer player = CGameManager.g_GameManager.GetPlayerManager().GetPlayer(0);
			CPlayerController pController = (CPlayerController)typeof(CPlayer).GetField("m_pController", PRIVATE).GetValue(player);
			// The count-in updates the world but reads no input, so the stick values set here stay.
			typeof(CPlayerController).GetField("m_fMoveLeftRight", PRIVATE).SetValue(pController, 0.9f);
			typeof(CPlayerController).GetField("m_fMoveUpDown", PRIVATE).SetValue(pController, 0.3f);
			Frames(() => player.GetGridPosX() == 1);
			Assert.Equal(0, player.GetGridPosZ());
			pController.Reset();
			QuitLevel();
		}

		//------------------------------------------------------------------------------------------
		// In-process: the program's own start-up, pack nPack (0 unless given), then level n of it as its
		// tile starts it.
		static bool s_bStarted;

		internal static void Start()
		{
			if (!s_bStarted)
			{
				LlSystem.SystemInitialise2(null);
				typeof(AppMain).GetMethod("Initialize", PRIVATE).Invoke(null, null);
				s_bStarted = true;
			}
		}

		internal static CGridWorld StartLevel(uint n, uint nPack = 0)
		{
			Start();
			CGameOptions.g_GameOptions.SetTouchControls(0);
			CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.SetSelectedPack(nPack);
			CPuzzleModeManager.g_PuzzleModeManager.SetLevelPack(nPack);
			FieldInfo worldField = typeof(CStateGameBase).GetField("m_pWorld", PRIVATE);
			CGameState.LlStateMachineChangeState(CGameManager.g_GameManager.InitForPuzzleMode(n + 50 * nPack, nPack));
			Frames(null);
			Frames(() => worldField.GetValue(CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame) != null);
			return (CGridWorld)worldField.GetValue(CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame);
		}

		internal static void QuitLevel()
		{
			CGameState.LlStateMachineChangeState(CGameManager.g_GameManager.QuitLevel());
			Frames(() => CGameState.LlStateMachineGetCurrentState() == CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode);
		}

		// Runs the program's frame update (1/60 s apart) until bDone holds, or n times.
		internal static void Frames(Func<bool> bDone, int n = 1)
		{
			for (int i = 0; i < 120 && (bDone == null ? i < n : !bDone()); i++)
			{
				Thread.Sleep(16);
				typeof(AppMain).GetMethod("GameUpdate", PRIVATE).Invoke(null, null);
			}
			Assert.True(bDone == null || bDone());
		}
	}
}
