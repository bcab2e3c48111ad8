/*
 * Transition game state that releases shared resources between two other states. OnBegin may clean
 * the game manager, then empties the model and texture pools and the sound cache. The first
 * OnUpdate then switches the state machine to the state given by SetNextState. The setters must be
 * called before the state begins, because OnBegin reads the flags. They are never reset, so the
 * single shared instance keeps them for its next use.
 */
namespace TelviLin
{
	public class CStateCleanUp : Galbenor.CGameState
	{
		public static CStateCleanUp g_cStateCStateCleanUp = new CStateCleanUp();
		protected Galbenor.CGameState m_pNextState;

		protected int m_nFrameCounter;
		protected bool m_bCleanGameManager;
		protected bool m_bStartGameSession;

		protected bool m_bWaitingToEndGameSession;
		protected bool m_bWaitingToStartGameSession;

		//-------------------------------------------------
		public CStateCleanUp()
		{
			m_pNextState = null;
			m_bCleanGameManager = false;
			m_bStartGameSession = false;
		}

		//-------------------------------------------------
		public void SetNextState(Galbenor.CGameState pNextState)
		{
			m_pNextState = pNextState;
		}

		//-------------------------------------------------
		public void SetCleanUpGameManager(bool bClean)
		{
			m_bCleanGameManager = bClean;
		}

		//-------------------------------------------------
		public void SetStartGameSession(bool bStart)
		{
			m_bStartGameSession = bStart;
		}
		
		//-------------------------------------------------
		protected override bool OnBegin()
		{
			base.OnBegin();

			m_nFrameCounter = 0;
						
			m_bWaitingToEndGameSession = false;
			m_bWaitingToStartGameSession = false;
			// Cleaning the game manager takes precedence; the start-session flag is only looked at
			// when no clean-up was requested.
			if (m_bCleanGameManager)
			{
				CGameManager.g_GameManager.CleanUp();
				m_bWaitingToEndGameSession = true;
			}
			else if (m_bStartGameSession)
			{
				m_bWaitingToStartGameSession = true;
			}
			
			BasicModel.m_modelPool.Empty();
			BasicModel.m_texturePool.Empty();
			
			Galbenor.LlSound.ClearCache();
			return true;
		}

		//-------------------------------------------------
		protected override void OnUpdate()
		{
			m_nFrameCounter++;
			
			Galbenor.CGameState.LlStateMachineChangeState(m_pNextState);
		}

		//-------------------------------------------------
		protected override void OnRender()
		{
		}

		//-------------------------------------------------
		protected override void OnEnd()
		{
			base.OnEnd();
		}
	}
}
