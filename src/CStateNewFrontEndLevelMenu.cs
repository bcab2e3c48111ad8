/*
 * A front-end game state for the level-pack menu: on entry it reuses or creates the shared
 * menu-level UI scene and shows it, and its two public handlers leave the menu by fading to
 * another state, either to puzzle mode after recording the chosen pack or back to the main menu.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Galbenor;

namespace TelviLin
{
	public class CStateNewFrontEndLevelMenu : CStateFrontEnd
	{
		public static CStateNewFrontEndLevelMenu g_cStateNewFrontEndLevelMenu = new CStateNewFrontEndLevelMenu();
		
		public CStateNewFrontEndLevelMenu()
		{
		}
	
		protected override bool OnBegin()
		{
			base.OnBegin();
			// The scene is cached under the key "menulevel", so entering this state again shows
			// the same scene instance instead of building a new one.
			TelviLin.FrontendMenuLevelScene pScene = AppMain.GetUIScene("menulevel") as TelviLin.FrontendMenuLevelScene;
			if(pScene == null)
			{
				pScene = new TelviLin.FrontendMenuLevelScene();
				AppMain.AddUIScene("menulevel",pScene);
			}
			Sce.PlayStation.HighLevel.UI.UISystem.SetScene(pScene);
			
			return( true );
		}
		
		protected override void OnEnd()
		{
			base.OnEnd();
		}
			
		public void ShowLevels(uint nPack)
		{
			CStateNewFrontEndPuzzleMode cStateNewFrontEndPuzzleMode = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode;
			// Show the puzzle mode menu
			
			// Set that we want to be shown a level pack
			cStateNewFrontEndPuzzleMode.SetSelectedPack(nPack);
			// The pack number goes to both the puzzle-mode state and the puzzle mode manager
			// before the fade is requested.
			CPuzzleModeManager.g_PuzzleModeManager.SetLevelPack(nPack); // fill with next level pack
			
			// Fade out to the puzzle mode state
			if (FadeOutToState(cStateNewFrontEndPuzzleMode, false))
			{
				return;
			}
		}
		
		public void backButtonPressed()
		{
			CGameState oState = CStateNewFrontEndMainMenu.g_cStateNewFrontEndMainMenu;
			
			if (FadeOutToState(oState,false))
			{
				return;
			}
		}

	}
}
