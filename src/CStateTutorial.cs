using Sce.PlayStation.Core;
using System;
using Galbenor;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Graphics;

namespace TelviLin
{
	/// <summary>
	/// Pushed over the game as a paused state; s_nPaused counts nested pauses.
	/// </summary>
	public class CStateTutorial : CGameStatePaused
	{
		protected SRenderBlit2DBuffer m_p2DTriBuffer;
		protected SMaterial m_pFadeMaterial;
		protected float m_fTimer;

		private TutorialDialog m_pDialog;
		private bool m_bFinished;

		public CStateTutorial()
		{
		}

		protected override bool OnBegin()
		{
			// Only the first pause of a nest stops sound effects and animation.
			if (CGameStatePaused.s_nPaused == 0)
			{
				Galbenor.LlSound.PauseChannels(ESoundVolumeGroup.ESVG_SOUND_EFFECTS, true);
				Galbenor.LlScene.LlRenderPauseAnimation();
			}
			CGameStatePaused.s_nPaused++;

			m_fTimer = 0.0f;
			CTutorialManager.g_TutorialManager.BeginDisplay();
			
			STutorialResource pRes = CTutorialManager.g_TutorialManager.GetCurrentResource();
			m_pDialog = new TutorialDialog(pRes);
			// Makesure the dialog has the same size as the screen
			m_pDialog.SetSize(UISystem.FramebufferWidth, UISystem.FramebufferHeight);
			m_pDialog.Show();
            // Must stay false until the dialog exists, since update may close it via
            // backButtonPressed.
            m_bFinished = false;

			return true;
		}

		private void OnDialogHidden(object sender, EventArgs e)
		{
			// Destroy the tutorial dialog
			m_pDialog.Finished();
			m_pDialog.Dispose();
			m_pDialog = null;

			// Show the page
			CGameState.LlStateMachinePopState();
		}

		public void backButtonPressed(object sender, TouchEventArgs e)
		{
			// Leave the game state
			m_bFinished = true;
			m_pDialog.Hide();
			// The handler is attached after Hide; the state pops only when the Hidden event fires,
			// which disposes the dialog.
			m_pDialog.Hidden += OnDialogHidden;
			CStateFrontEnd.PlayBackSound();			
		}

		protected override void OnEnd()
		{
			m_p2DTriBuffer = null;
			m_pFadeMaterial = null;
			base.OnEnd();
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			// Calculate our time delta.
			float fTimeDelta = Galbenor.LlSystem.GetTimeDelta();
			m_fTimer += fTimeDelta;
			CTutorialManager.g_TutorialManager.UpdateDisplay(fTimeDelta);

			// If the button needs to be displayed, show it.
			if(CTutorialManager.g_TutorialManager.GetDisplayButtonPrompt())
			{
				m_pDialog.ShowBackButton();
			}

			// If the tutorial has finished (though it might still be fading and counting down to auto close
			if(!m_bFinished)
			{
				if(CTutorialManager.g_TutorialManager.IsDisplayFinished())
				{
					// Post the same event as the back button
					this.backButtonPressed(null, null);
				}
			}
		}

		protected override void OnRender()
		{
			// Fades in over the first 0.25 seconds, e.g. timer 0.1 gives 0.4.
			float fFade = 1.0f;
			if(m_fTimer < 0.25f)
				fFade = m_fTimer * 4.0f;

			CTutorialManager.g_TutorialManager.RenderTutorial(m_p2DTriBuffer, fFade);
		}

		public static CStateTutorial g_cStateCStateTutorial = new CStateTutorial();
	}
}
