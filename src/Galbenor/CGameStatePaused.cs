/*
 * Base for paused states. A static counter shared by every instance tracks how many are active.
 * Sound channels and render animation pause when the first one begins and resume only when the
 * last one ends. Each OnBegin needs a matching OnEnd for the count to return to zero.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Galbenor
{
	#region CGameStatePaused

	public class CGameStatePaused : CGameState
	{
		//=========================================================================================
		// Public functions
		//=========================================================================================

		public CGameStatePaused()
		{
			m_bRenderParent = true;
		}

		//=========================================================================================
		// CGameState Overrides
		//=========================================================================================

		protected override bool OnBegin()
		{
			CheckBeginPause();
			return true;
		}

		protected override void OnEnd()
		{
			CheckEndPause();
		}

		//=========================================================================================
		// Private functions
		//=========================================================================================

		private void CheckBeginPause()
		{
			// With nested pauses, the count going from 0 to 1 pauses everything. A second pause
			// moves it from 1 to 2 with no call. Ending moves it from 2 to 1, and then from 1 to
			// 0, which resumes.
			if (s_nPaused == 0)
			{
				LlSound.PauseAllChannels();
				LlScene.LlRenderPauseAnimation();
			}
			s_nPaused++;
		}

		private void CheckEndPause()
		{
			s_nPaused--;
			if (s_nPaused == 0)
			{
				LlSound.UnpauseAllChannels(0xFFFFFFFFFFFFFFFF);
				LlScene.LlRenderResumeAnimation();
			}
		}

		//=========================================================================================
		// Protected variables
		//=========================================================================================

		protected static int s_nPaused = 0;
	}

	#endregion
}
