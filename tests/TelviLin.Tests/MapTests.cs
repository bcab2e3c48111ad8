using System.IO;
using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class MapTests
	{
		//------------------------------------------------------------------------------------------
		// View Map draws each level's map from its .PLVL: one sprite an image, one unit a cell, the
		// floor in two checkered images. Puzzle 1 is 4x2 (bear, ice block, exit); puzzle 3 adds a
		// metal block and water. The tile size fits the map in the tile (608/4, 256/2 → 128).
		[Fact]
		public void ViewMapShowsEachLevelsMapSprites()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run(PlayTests.TO_LEVELS + "740 tap 262 507\n800 shot\n" +		// View Map on: Puzzle 1
				"820 drag 700 270 400 270 10\n860 drag 700 270 400 270 10\n920 shot\n" +	// two columns on: Puzzle 3
				"940 tap 262 507\n980 shot\n981 quit\n");								// View Map off
			string first = GameRun.Shot(output, 800);
			Assert.Contains("Label PuzzleNumber \"Puzzle 1\"", first);
			Assert.Contains("  PuzzleMapView m_pPuzzleMap \"\" 479,272 0x0\n" +
				"    UISprite FE_Map_Floor.png 3 128x128\n" +
				"    UISprite FE_Map_IceBlock.png 1 128x128\n" +
				"    UISprite FE_Map_Floor2.png 2 128x128\n" +
				"    UISprite FE_Map_Bear.png 1 128x128\n" +
				"    UISprite FE_Map_Exit.png 1 128x128\n  ", first);
			string third = GameRun.Shot(output, 920);
			Assert.Contains("Label PuzzleNumber \"Puzzle 3\"", third);
			Assert.Contains("  PuzzleMapView m_pPuzzleMap \"\" 479,272 0x0\n" +
				"    UISprite FE_Map_Floor.png 2 128x128\n" +
				"    UISprite FE_Map_IceBlock.png 1 128x128\n" +
				"    UISprite FE_Map_Floor2.png 1 128x128\n" +
				"    UISprite FE_Map_Bear.png 1 128x128\n" +
				"    UISprite FE_Map_MetalBlock2.png 1 128x128\n" +
				"    UISprite FE_Map_Water.png 1 128x128\n" +
				"    UISprite FE_Map_Exit.png 1 128x128\n  ", third);
			string off = GameRun.Shot(output, 980);
			Assert.Contains("Label PuzzleNumber \"Puzzle 3\"", off);
			Assert.DoesNotContain("PuzzleMapView", off);
			Assert.DoesNotContain("UISprite", off);
		}
	}
}
