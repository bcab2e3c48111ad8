/*
 * Splash state. On entry it takes the "splash" UI scene from the cache and starts autosave
 * loading. Each update compares the time since start with 5 seconds, and once past that it changes
 * to the state given earlier through SetNextState. OnEnd disposes the scene.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public class CStateSplashScreen : Galbenor.CGameState
	{
		//=========================================================================================
		// Public functions
		//=========================================================================================

		public static CStateSplashScreen g_cStateCStateSplashScreen = new CStateSplashScreen();

		public CStateSplashScreen()
		{

		}

		public void SetNextState(Galbenor.CGameState pNextState)
		{
			m_pNextState = pNextState;
		}

		//=========================================================================================
		// CGameState Overrides
		//=========================================================================================

		protected override bool OnBegin()
		{
			m_fTimer = 0.0f;

			m_pScene = AppMain.GetUIScene("splash") as SplashScreenScene;

			// v0.1.2 - Start Autosave loading so it's ready for first part of state machine.
			Galbenor.LlSaveGame.StartAutoLoad();

			return true;
		}

		protected override void OnEnd()
		{
			m_pScene.Dispose();
		}

		protected override void OnUpdate()
		{
			// The value read here is time since start, not time spent in this state, so any delay
			// before this state began counts toward the 5 seconds.
			m_fTimer = LlSystemEntryPlatformSpecific.GetTimeSinceStart();

			if (m_fTimer > 5.0f)
			{
				Galbenor.CGameState.LlStateMachineChangeState(m_pNextState);
			}
		}

		protected override void OnRender()
		{
		}

		Galbenor.CGameState m_pNextState;
		float m_fTimer;
		SplashScreenScene m_pScene;
	};
}
