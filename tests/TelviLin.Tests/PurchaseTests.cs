using System.Collections.Generic;
using System.IO;
using Galbenor;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Services;
using Sce.PlayStation.HighLevel.UI;
using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class PurchaseTests
	{
		// Main menu → Play Game → pack select (page 0, the free pack) by frame ~600.
		const string TO_PACKS = "420 tap 480 390\n520 tap 675 211\n";

		[Fact]
		public void PackSelectSwipesOpensFreePackAndGoesBack()
		{
			File.Delete(GameRun.SaveFile);
			string output = GameRun.Run(TO_PACKS +
				"640 drag 700 270 200 270 10\n670 drag 700 270 200 270 10\n700 shot\n" +
				"720 drag 200 270 700 270 10\n750 drag 200 270 700 270 10\n780 shot\n" +
				"800 tap 480 270\n900 shot\n" +
				"960 tap 65 499\n1060 shot\n1080 tap 65 499\n1180 shot\n1181 quit\n");
			string page2 = GameRun.Shot(output, 700);
			Assert.Contains("scene FrontendMenuLevelScene", page2);
			Assert.Contains("Panel LockedPanel", page2);
			string page0 = GameRun.Shot(output, 780);
			Assert.Contains("scene FrontendMenuLevelScene", page0);
			Assert.DoesNotContain("LockedPanel", page0);
			Assert.Contains("scene FrontendPuzzleModeScene", GameRun.Shot(output, 900));
			Assert.Contains("scene FrontendMenuLevelScene", GameRun.Shot(output, 1060));
			Assert.Contains("Button PlayGameButton", GameRun.Shot(output, 1180));
		}

		[Fact]
		public void LockedPackShowsPriceAndStaysLockedWhenPurchaseIsNotBought()
		{
			File.Delete(GameRun.SaveFile);
			// Job 1: the first tap fetches tickets then products and shows the price. Job 2: the
			// second tap buys, the stand-in answers not bought, the page stays locked and Back works.
			string output = GameRun.Run(TO_PACKS +
				"660 drag 700 270 200 270 10\n700 shot\n720 tap 480 270\n760 shot\n" +
				"780 tap 480 270\n830 shot\n860 tap 65 499\n960 shot\n961 quit\n");
			Assert.DoesNotContain("PriceLabel", GameRun.Shot(output, 700));
			string priced = GameRun.Shot(output, 760);
			Assert.Contains("Panel LockedPanel", priced);
			Assert.Contains("Label PriceLabel \"$1.99\"", priced);
			string bought = GameRun.Shot(output, 830);
			Assert.Contains("scene FrontendMenuLevelScene", bought);
			Assert.Contains("Panel LockedPanel", bought);
			Assert.Contains("Button PlayGameButton", GameRun.Shot(output, 960));
		}

		[Fact]
		public void StoreTicketRestoresPackAndPurchaseOkBuysTheOther()
		{
			// In process, so that the test's own TestMarkBought reaches the stand-in the game uses.
			File.Delete(GameRun.SaveFile);
			GraphicsContext graphics = new GraphicsContext();
			UISystem.Initialize(graphics);
			LlSystem.SystemInitialise2(null);
			CResourceManager.g_ResourceManager.Initialise();
			CResourceManager.g_ResourceManager.LoadGlobalResources();
			CInAppPurchaseManager.g_InAppPurchaseManager = new CInAppPurchaseManager();
			FrontendMenuLevelScene scene = new FrontendMenuLevelScene();
			UISystem.SetScene(scene);
			Frames(graphics, 40);
			Swipe(graphics);

			// Restore: the store reports a valid ticket for product1 (page 1, pack 1).
			InAppPurchaseDialog.TestMarkBought("product1");
			Tap(graphics, 480, 270);
			Frames(graphics, 5);
			Assert.False(Page(scene, 1).IsLocked());
			Assert.True(Page(scene, 2).IsLocked());
			Assert.True(CInAppPurchaseManager.g_InAppPurchaseManager.IsLevelPackAvailable(ELevelPack.ARTIC_ADVENTURES));
			Assert.False(CInAppPurchaseManager.g_InAppPurchaseManager.IsLevelPackAvailable(ELevelPack.POLARS_MELTDOWN));
			Assert.Equal(new uint[] { 1, 0 }, ReadPurchaseChunk());

			// A purchase that comes back bought: page 2 buys product2 and unlocks pack 2.
			Swipe(graphics);
			InAppPurchaseDialog.TestMarkBought("product2");
			Tap(graphics, 480, 270);
			Frames(graphics, 5);
			Assert.False(Page(scene, 2).IsLocked());
			Assert.Equal(new uint[] { 1, 1 }, ReadPurchaseChunk());

			// The next start reads both flags back, builds the pages unlocked, and a tap on pack 1
			// opens its level select.
			CInAppPurchaseManager.g_InAppPurchaseManager = new CInAppPurchaseManager();
			LlSaveGame.StartAutoLoad();
			Assert.True(CInAppPurchaseManager.g_InAppPurchaseManager.IsLevelPackAvailable(ELevelPack.ARTIC_ADVENTURES));
			Assert.True(CInAppPurchaseManager.g_InAppPurchaseManager.IsLevelPackAvailable(ELevelPack.POLARS_MELTDOWN));
			scene = new FrontendMenuLevelScene();
			UISystem.SetScene(scene);
			Frames(graphics, 40);
			Assert.False(Page(scene, 1).IsLocked());
			Assert.False(Page(scene, 2).IsLocked());
			Swipe(graphics);
			Tap(graphics, 480, 270);
			Frames(graphics, 40);
			Assert.Equal(1u, CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack());
			File.Delete(GameRun.SaveFile);
		}

		// The purchase chunk (ID 6) is the last in the file: header, then the two flags.
		static uint[] ReadPurchaseChunk()
		{
			byte[] file = File.ReadAllBytes(GameRun.SaveFile);
			BinaryReader reader = new BinaryReader(new MemoryStream(file, file.Length - 24, 24));
			Assert.Equal(6u, reader.ReadUInt32());
			reader.ReadBytes(12);
			return new uint[] { reader.ReadUInt32(), reader.ReadUInt32() };
		}

		static FrontendMenuLevelPanel Page(FrontendMenuLevelScene scene, int index)
		{
			foreach (Widget w in scene.RootWidget.Children)
			{
				if (w is PagePanel)
					return (FrontendMenuLevelPanel)((PagePanel)w).GetPage(index);
			}
			return null;
		}

		internal static void Frames(GraphicsContext graphics, int count, List<TouchData> touches = null)
		{
			for (int i = 0; i < count; i++)
			{
				SystemEvents.CheckEvents();
				UISystem.Update(touches);
				graphics.SwapBuffers();
				touches = null;
			}
		}

		static List<TouchData> Touch(TouchStatus status, float x, float y)
		{
			return new List<TouchData> { new TouchData { Status = status, X = x / 960.0f - 0.5f, Y = y / 544.0f - 0.5f } };
		}

		internal static void Tap(GraphicsContext graphics, float x, float y)
		{
			Frames(graphics, 1, Touch(TouchStatus.Down, x, y));
			Frames(graphics, 1, Touch(TouchStatus.Up, x, y));
		}

		// Finger moving left: the next page.
		internal static void Swipe(GraphicsContext graphics)
		{
			Frames(graphics, 1, Touch(TouchStatus.Down, 700, 270));
			Frames(graphics, 1, Touch(TouchStatus.Move, 450, 270));
			Frames(graphics, 1, Touch(TouchStatus.Up, 200, 270));
		}
	}
}
