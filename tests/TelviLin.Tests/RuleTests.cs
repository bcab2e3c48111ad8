using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Services;
using Sce.PlayStation.HighLevel.UI;
using Xunit;

namespace TelviLin.Tests
{
	/// <summary>
	/// The puzzle rules that How to Play teaches, each in a room of pack 0 (see the README): snow
	/// block (puzzle 6), ice block breaking (7), bridge hole (8), dyno block and cracked stone (9),
	/// switches and door (12), the other block types and the camera pan (13); the rolling barrel on
	/// the swaying slope of pack 2's puzzle 15.
	/// </summary>
	[Collection("game")]
	public class RuleTests
	{
		const EGridObjectUser P1 = EGridObjectUser.EGOU_PLAYER_1;

		const string NEXT_ROW = ResultsTests.NEXT_ROW;
		const string PREVIOUS_TILE = " drag 300 270 700 270 20\n";
		// The results page offers its buttons some 750 frames after the solve.
		const string NEXT_PUZZLE = " tap 790 477\n";

		//------------------------------------------------------------------------------------------
		// With the pad, from the level select: each room is solved only through its rule. Puzzles
		// 1-3 and 10 solved (12 stars) open rows 2 and 3.
		[Fact]
		public void RoomsAreSolvedThroughTheirRules()
		{
			PlayTests.SeedSave(0, 0, 1f, 1, 0, 1f, 2, 0, 1f, 9, 0, 1f);
			string output = GameRun.Run(PlayTests.TO_LEVELS + "740" + NEXT_ROW + "800 tap 480 270\n" +
				"1100 press Right 60\n1170 shot\n1180 press Cross\n1200 press Right 30\n1300 shot\n" +	// 6: snow
				"2100" + NEXT_PUZZLE + "2450 press Right 5\n2470 press Cross\n" +						// 7: ice breaks
				"2520 press Right 13\n2540 press Up 13\n2640 shot\n" +
				"3400" + NEXT_PUZZLE + "3750 press Up 5\n3770 press Cross\n3860 press Up 60\n3960 shot\n" +	// 8: bridge
				"4700" + NEXT_PUZZLE + "5050 press Right 5\n5070 press Cross\n5160 press Right 80\n5280 shot\n" +	// 9: dyno
				"6050 tap 170 477\n6200" + NEXT_ROW + "6260" + PREVIOUS_TILE + "6320" + PREVIOUS_TILE +	// 12: door
				"6400 tap 480 270\n6750 press Right 5\n6770 press Cross\n6800 press Up 13\n" +
				"6830 press Right 39\n6890 press Down 13\n6920 press Right 13\n7000 shot\n" +
				"7750" + NEXT_PUZZLE + "7900 shot\n7910 press Start 3\n7960 shot\n7980 tap 480 93\n" +	// 13: pan
				"8040 shot\n8260 press Up 13\n8290 press Right 39\n8350 press Up 13\n8450 shot\n8451 quit\n");
			// Walking into the snow block does not break it.
			string blocked = GameRun.Shot(output, 1170);
			Assert.StartsWith("shot 1170\nscene StatePuzzleModeGame", blocked);
			Assert.Contains("Label Label_3 \"Moves: 0\"", blocked);
			int[] anSolved = { 1300, 6, 2640, 7, 3960, 8, 5280, 9, 7000, 12, 8450, 13 };
			for (int i = 0; i < anSolved.Length; i += 2)
				Assert.Contains("Label LevelLabel \"Puzzle " + anSolved[i + 1] + " Solved!\"", GameRun.Shot(output, anSolved[i]));
			// Puzzle 13's camera pans from its marker before the count-in; Start cuts the pan short
			// and opens the pause menu, and the count-in follows the resume.
			string pan = GameRun.Shot(output, 7900);
			Assert.Contains("Label PuzzleLabel \"Puzzle 13\"", pan);
			Assert.DoesNotContain("Label - \"3\"", pan);
			Assert.StartsWith("shot 7960\nscene PauseScene", GameRun.Shot(output, 7960));
			Assert.Contains("Label - \"3\"", GameRun.Shot(output, 8040));
		}

		// With touch controls, a tap on the snow block breaks it and a tap on the exit walks there.
		[Fact]
		public void TapBreaksTheSnowBlock()
		{
			PlayTests.SeedSave(0, 0, 1f, 1, 0, 1f);
			string output = GameRun.Run("420 tap 480 390\n520 tap 675 331\n700 tap 675 331\n" +
				"820 tap 483 392\n880 tap 65 499\n1000 tap 65 499\n1140 tap 675 211\n1260 tap 480 270\n" +
				"1360" + NEXT_ROW + "1420 tap 480 270\n1750 tap 612 290\n1800 shot\n" +
				"1820 tap 549 290\n1880 shot\n1900 tap 612 290\n2050 shot\n2051 quit\n");
			// The exit is out of reach behind the block until the tap on the block.
			Assert.Contains("Label Label_3 \"Moves: 0\"", GameRun.Shot(output, 1800));
			Assert.Contains("Label Label_3 \"Moves: 1\"", GameRun.Shot(output, 1880));
			Assert.Contains("Label LevelLabel \"Puzzle 6 Solved!\"", GameRun.Shot(output, 2050));
		}

		//------------------------------------------------------------------------------------------
		// Dyno block (puzzle 9: bear, dyno, two free squares, cracked stone, exit): a slide of two
		// squares explodes where it stops, shakes the camera and breaks the cracked stone; a
		// one-square push is safe; a push against the edge lights a 3 s fuse.
		[Fact]
		public void DynoBlockExplodesAfterASlideOrItsFuseButNotAfterOneSquare()
		{
			CGridWorld world = PlayTests.StartLevel(8);
			CGridObject dyno = world.GetObjectOnGrid(1, 0);
			Assert.IsType<CDynamiteBlock>(dyno);
			Assert.IsType<CExplodableBlock>(world.GetObjectOnGrid(4, 0));
			Assert.True(dyno.Push(EGridDir.EGD_RIGHT, P1));
			PlayTests.Frames(() => !SteadyCamera(world) || world.GetObjectOnGrid(4, 0) == null);
			for (int i = 0; i < 20; i++)
			{
				Assert.True(SteadyCamera(world));
				PlayTests.Frames(null);
			}
			Assert.Null(world.GetObjectOnGrid(3, 0));
			Assert.False(CGameManager.g_GameManager.GetPlayerManager().GetPlayer(0).m_bDead);
			PlayTests.QuitLevel();

			world = PlayTests.StartLevel(8);
			dyno = world.GetObjectOnGrid(1, 0);
			CPlayer player = CGameManager.g_GameManager.GetPlayerManager().GetPlayer(0);
			player.Move(2, 0, 0.0f, 0.0f);
			Assert.True(dyno.Push(EGridDir.EGD_LEFT, P1));
			PlayTests.Frames(null, 60);
			Assert.Same(dyno, world.GetObjectOnGrid(0, 0));
			player.Move(3, 0, 0.0f, 0.0f);
			Assert.True(dyno.Push(EGridDir.EGD_LEFT, P1));
			PlayTests.Frames(null, 100);
			Assert.Same(dyno, world.GetObjectOnGrid(0, 0));
			PlayTests.Frames(() => world.GetObjectOnGrid(0, 0) == null);
			Assert.IsType<CExplodableBlock>(world.GetObjectOnGrid(4, 0));
			PlayTests.QuitLevel();
		}

		// The blast shakes the camera: reading the camera state twice gives the same turn.
		static bool SteadyCamera(CGridWorld world)
		{
			world.GetCameraManager().GetCameraState(out Galbenor.SCameraState first);
			Sce.PlayStation.Core.Quaternion qRotation = first.qRotation;
			world.GetCameraManager().GetCameraState(out Galbenor.SCameraState second);
			return qRotation.Equals(second.qRotation);
		}

		// Ice block: pushed against a wall it breaks (puzzle 7); slid onto a broken bridge's hole it
		// becomes part of the bridge (puzzle 8).
		[Fact]
		public void IceBlockBreaksAgainstAWallAndFillsABridgeHole()
		{
			CGridWorld world = PlayTests.StartLevel(6);
			CGridObject ice = world.GetObjectOnGrid(1, 0);
			Assert.True(ice.Push(EGridDir.EGD_RIGHT, P1));
			PlayTests.Frames(() => world.GetObjectOnGrid(1, 0) == null);
			PlayTests.QuitLevel();

			world = PlayTests.StartLevel(7);
			Assert.Equal(ETileType.ETT_WATER_BRIDGE, world.GetGridTileType(0, 2));
			Assert.True(world.GetObjectOnGrid(0, 1).Push(EGridDir.EGD_UP, P1));
			PlayTests.Frames(() => world.GetGridTileType(0, 2) == ETileType.ETT_NORMAL);
			PlayTests.QuitLevel();
		}

		// Switches (puzzle 12): the toggle switch flips on each arrival, and again when the bear
		// leaves by the side it came from, not when it crosses, and an undo keeps it as it was; a
		// timed switch lets go after its time.
		[Fact]
		public void ToggleSwitchFollowsTheSidesAndTimedSwitchLetsGo()
		{
			CGridWorld world = PlayTests.StartLevel(11);
			CPlayer player = CGameManager.g_GameManager.GetPlayerManager().GetPlayer(0);
			CFootSwitch toggle = (CFootSwitch)world.FindGridObject((uint)"BLOCK_SWITCHTOGGLE 1".GetHashCode());
			foreach (object[] step in new[] {
				new object[] { 2, -0.4f, true },		// in from the left: on
				new object[] { 3, 0.0f, true },			// out to the right: still on
				new object[] { 2, 0.4f, false },		// in from the right: off
				new object[] { 3, 0.0f, true } })		// back out to the right: on again
			{
				player.Move((int)step[0], 1, (float)step[1], 0.0f);
				PlayTests.Frames(null, 2);
				Assert.Equal((bool)step[2], toggle.IsActivated());
			}

			// The timed switch (no level names its shape) under the bear at (3,1).
			SGridObjectTypeInfo pTimed = null;
			foreach (SGridObjectTypeInfo pInfo in CFG_GridObject_Puzzles.resource.aInfo)
				if (pInfo.pData is SFootSwitchResourceData && ((SFootSwitchResourceData)pInfo.pData).nType == (uint)EFootSwitchType.EFST_TIMED)
					pTimed = new SGridObjectTypeInfo { eType = pInfo.eType, pData = pInfo.pData, pShape = new Galbenor.SShape { pShapeFilename = "BLOCK_SWITCHTOGGLE.MDX" } };
			CFootSwitch timed = new CFootSwitch(3, 1, pTimed, world, 0);
			timed.Update(0.1f);
			Assert.True(timed.IsActivated());
			timed.Update(9.5f);
			Assert.True(timed.IsActivated());
			timed.Update(1.0f);
			Assert.False(timed.IsActivated());

			// Undoing a push made from the toggle leaves the toggle as it was under the bear.
			CGridObject metal = world.GetObjectOnGrid(1, 0);
			metal.Move(1, 1, 0.0f, 0.0f);
			player.Move(2, 1, 0.4f, 0.0f);
			PlayTests.Frames(null, 2);
			Assert.False(toggle.IsActivated());
			Assert.True(metal.Push(EGridDir.EGD_LEFT, P1));
			world.RecordAction(player, metal);
			PlayTests.Frames(() => metal.GetGridPosX() == 0);
			Assert.True(world.UndoLastAction());
			PlayTests.Frames(null, 2);
			Assert.Equal(1, metal.GetGridPosX());
			Assert.False(toggle.IsActivated());
			PlayTests.QuitLevel();
		}

		// Rolling barrel (pack 2, puzzle 15: a 6x3 room on a swaying slope, the barrel at (5,1)): it
		// starts rolling once the surface leans, squashes the bear in its way (the level is lost)
		// and rolls on until CanRoll stops it at the edge.
		[Fact]
		public void BarrelRollsWithTheSlopeSquashesTheBearAndStopsAtTheEdge()
		{
			// Pack 2 bought: the pack select's ticket check unlocks its page, and a tap opens it.
			InAppPurchaseDialog.TestMarkBought("product2");
			GraphicsContext graphics = new GraphicsContext();
			UISystem.Initialize(graphics);
			PlayTests.Start();
			CInAppPurchaseManager.g_InAppPurchaseManager = new CInAppPurchaseManager();
			UISystem.SetScene(new FrontendMenuLevelScene());
			PurchaseTests.Frames(graphics, 40);
			PurchaseTests.Swipe(graphics);
			PurchaseTests.Swipe(graphics);
			for (int i = 0; i < 2; i++)
			{
				PurchaseTests.Tap(graphics, 480, 270);
				PurchaseTests.Frames(graphics, 40);
			}
			Assert.Equal(2u, CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack());

			CGridWorld world = PlayTests.StartLevel(14, 2);
			CPlayer player = CGameManager.g_GameManager.GetPlayerManager().GetPlayer(0);
			CGridObject barrel = world.GetObjectOnGrid(5, 1);
			Assert.IsType<CRollingBlock>(barrel);
			player.Move(2, 1, 0.0f, 0.0f);
			PlayTests.Frames(() => barrel.GetGridPosX() < 5);
			Assert.True(world.GetGridSurfaceObject(4, 1).GetRotationZ() > 0.0157f);
			PlayTests.Frames(() => player.m_bDead);
			PlayTests.Frames(() => barrel.GetGridPosX() == 0);
			PlayTests.Frames(() => AppMain.GetUIScene("puzzlefailed") is PuzzleFailedDialog failed && failed.Visible);
			PlayTests.Frames(null, 30);
			Assert.Equal(0, barrel.GetGridPosX());
			((PuzzleFailedDialog)AppMain.GetUIScene("puzzlefailed")).Hide();
			PlayTests.QuitLevel();

			// The stand-in's products are per process: pack 2 goes back to unpaid for the other tests.
			((HashSet<string>)typeof(InAppPurchaseDialog).GetField("s_pBought", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Remove("product2");
			CInAppPurchaseManager.g_InAppPurchaseManager = new CInAppPurchaseManager();
			File.Delete(GameRun.SaveFile);
		}
	}
}
