/*
 * Title screen state. On entry it runs the front-end base setup, lengthens the fade to 0.5 seconds
 * and shows the title UI scene, reusing one from the "title" cache or creating it. The start
 * button fades to the main menu without leaving the front end, so the music and the base fade
 * timer carry over. On exit the scene is disposed and removed from the cache, so each visit builds
 * a new one.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.UI;

using Galbenor;

namespace TelviLin
{
	/// <summary>
	/// A single shared instance of the title screen; its UI scene is made on entry, cached under
	/// "title", and disposed and dropped from the cache on leaving.
	/// </summary>
	public class CStateNewFrontEndTitleScreen : CStateFrontEnd
	{
		//=========================================================================================
		// Public functions
		//=========================================================================================
		public static CStateNewFrontEndTitleScreen g_cStateCStateNewFrontEndTitleScreen = new CStateNewFrontEndTitleScreen();

		public CStateNewFrontEndTitleScreen()
		{

		}

		//=========================================================================================
		// CGameState Overrides
		//=========================================================================================
		protected override bool OnBegin()
		{
			base.OnBegin();
			// This is set after base.OnBegin, which resets it to the base value.
			m_fFrontEndTotalFadeTime = 0.5f;

			Sce.PlayStation.HighLevel.UI.Scene pScene = AppMain.GetUIScene("title") as Sce.PlayStation.HighLevel.UI.Scene;
            if (pScene == null)
            {
                pScene = new FrontendTitleScene();
                AppMain.AddUIScene("title", pScene);
            }

			UISystem.SetScene(pScene);

			return true;
		}

		protected override void OnEnd()
		{
			FrontendTitleScene pScene = AppMain.GetUIScene("title") as FrontendTitleScene;
			pScene.Dispose();
			// Removing the disposed scene from the cache keeps OnBegin from reusing it.
			AppMain.RemoveUIScene("title");
			base.OnEnd();
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
		}

		protected override void OnRender()
		{
		}

		public void startButtonPressed()
		{
			FadeOutToState(CStateNewFrontEndMainMenu.g_cStateNewFrontEndMainMenu, false);
		}

		public void ExitFrontend()
		{

		}
	}
}
