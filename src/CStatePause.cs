/*
 * Pause overlay. On entry it starts the shared pause, pushes the cached or newly created "pause"
 * UI scene and plays the select sound. Its buttons pop this state to resume, or pop it and then
 * quit or restart the level.
 */
using Galbenor;

namespace TelviLin
{
	public class CStatePause : CGameStatePaused
	{
		public CStatePause()
		{
			m_bRenderParent = true;
		}

		protected override bool OnBegin()
		{
			base.OnBegin();

			PauseScene pScene = AppMain.GetUIScene("pause") as PauseScene;
			if (pScene == null)
			{
				pScene = new PauseScene();
				AppMain.AddUIScene("pause", pScene);
			}

			Sce.PlayStation.HighLevel.UI.UISystem.PushScene(pScene);

			CStateFrontEnd.PlaySelectSound();
			return true;
		}

		protected override void OnEnd()
		{
            base.OnEnd();
		}

		protected override void OnUpdate()
		{
		}

		protected override void OnRender()
		{

		}

		protected virtual void VStateRender()
		{
		}

		public void quitButtonPressed()
		{
			LlStateMachinePopState();
			// The quit target is whatever state QuitLevel returns.
			LlStateMachineChangeState(CGameManager.g_GameManager.QuitLevel());
		}

		public void resumeButtonPressed()
		{
			LlStateMachinePopState();
		}

		public void restartButtonPressed()
		{
			LlStateMachinePopState();
			CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame.RestartLevel();
		}
	}
}
