using System;
using System.Reflection;
using Galbenor;
using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class LevelTests
	{
		const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

		[Fact]
		public void EveryLevelOfPackZeroLoadsFromTheLevelSelect()
		{
			// The program's own start-up (Main), then pack 0 chosen on the pack menu.
			LlSystem.SystemInitialise2(null);
			typeof(AppMain).GetMethod("Initialize", PRIVATE).Invoke(null, null);
			CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.SetSelectedPack(0);
			CPuzzleModeManager.g_PuzzleModeManager.SetLevelPack(0);
			CGameManager game = CGameManager.g_GameManager;
			CStatePuzzleModeGame puzzle = CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame;
			FieldInfo worldField = typeof(CStateGameBase).GetField("m_pWorld", PRIVATE);

			for (uint n = 0; n < 50; n++)
			{
				// A level tile (loadLevelButtonPressed) starts the level; frames run until it is up.
				CGameState.LlStateMachineChangeState(game.InitForPuzzleMode(n, 0));
				Frames(() => worldField.GetValue(puzzle) != null);
				Frames(null);
				CGridWorld world = (CGridWorld)worldField.GetValue(puzzle);
				Assert.NotNull(game.GetCurrentLevelSettingsResource());

				// The scene file: a 4x2 grid, the bear at (0,0), an ice block at (1,1), the exit at (3,0)
				// (the rule rooms, puzzles 6-9, 12 and 13, have the bear at (0,0) too: RuleTests).
				CPlayer player = game.GetPlayerManager().GetPlayer(0);
				Assert.True(player != null && player.GetGridPosX() == 0 && player.GetGridPosZ() == 0, "no player at (0,0) in level " + n);
				if ((n < 5 || n > 8) && n != 11 && n != 12)
				{
					Assert.Equal(4, world.GetSizeX());
					Assert.Equal(2, world.GetSizeZ());
					Assert.IsType<CIceBlock>(world.GetObjectOnGrid(1, 1));
					Assert.Equal(ETileType.ETT_EXIT, world.GetGridTileType(3, 0));
				}

				// The settings object, one level for each way the GWLD files name their settings.
				switch (n)
				{
				case 10:	// GWLD 211: switch settings for two doors, under type 7
					Assert.Equal((uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(), world.FindSwitchControlSettings((uint)"BLOCK_DOOR 1".GetHashCode()).anSwitchHashes[0]);
					break;
				case 12:	// GWLD 213 (plain numbers): style 4, water level 1
					Assert.Same(game.GetLevelStyleSettings(4), world.GetLevelStyle());
					Assert.Equal(1u, world.GetWaterLevel());
					break;
				case 25:	// GWLD 226 (SGridWorldSetting.EType): lighting 2, style LevelStyle_Mechanical
					Assert.Equal(2u, world.GetLightSettingIndex());
					Assert.Same(game.GetLevelStyleSettings(2), world.GetLevelStyle());
					break;
				case 35:	// GWLD 236 (GridWorldObjectDefines): style 6
					Assert.Same(game.GetLevelStyleSettings(6), world.GetLevelStyle());
					break;
				}

				// Quit (as the pause menu does) back to the level select.
				CGameState.LlStateMachineChangeState(game.QuitLevel());
				Frames(() => CGameState.LlStateMachineGetCurrentState() == CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode);
			}
		}

		// Runs the program's frame update until bDone holds, or one frame. (Not its render: the
		// decal renderer keeps the graphics context of the first test that touched it.)
		static void Frames(Func<bool> bDone)
		{
			for (int i = 0; i < 10 && (bDone == null ? i < 1 : !bDone()); i++)
				typeof(AppMain).GetMethod("GameUpdate", PRIVATE).Invoke(null, null);
			Assert.True(bDone == null || bDone());
		}
	}
}
