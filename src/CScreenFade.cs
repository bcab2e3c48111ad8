/*
 * Wraps a CFaderControl to give the game one shared screen fade. Update advances the fader by the
 * global frame delta, and Render copies the current fade amount into the fader colour's alpha.
 * Callers start fades with FadeIn or FadeOut and check progress with the state queries.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CScreenFade
	{
		protected SRenderBlit2DBuffer m_p2DTriBuffer;
		protected SMaterial m_pFadeMaterial;
		protected Galbenor.CFaderControl m_cFader = new Galbenor.CFaderControl();
		
		public CScreenFade()
		{
		}

		public void Initialise()
		{
			// Starts in the faded-out state.
			m_cFader.Initialise(1.0f, Galbenor.CFaderControl.EFadeState.EFS_FADED_OUT);
		}

		public void Terminate()
		{
		}

		public void Update()
		{
			float fDeltaTime = Galbenor.LlSystem.GetTimeDelta();
			m_cFader.Update(fDeltaTime);
		}

		public void Render()
		{
			float fFadeAmount = m_cFader.GetFadeAmount();

			if(fFadeAmount > 0.0f)
			{
				// A fade amount in 0–1 becomes a byte alpha by truncation, so 0.5 gives 127; at
				// zero, the alpha is left unchanged.
				m_cFader.GetColour().SetAlpha((byte)(fFadeAmount * 255));
			}
		}

		public void FadeIn(float fTime = 0.5f)
		{
			m_cFader.FadeIn(fTime);
		}

		public void FadeOut(float fTime = 0.5f)
		{
			// The one-argument overload fades to black.
			Galbenor.Colour c = new Galbenor.Colour(0, 0, 0);
			FadeOut(fTime, c);
		}

		public void FadeOut(float fTime, Galbenor.Colour cFadeColour)
		{
			m_cFader.FadeOut(fTime, cFadeColour);
		}

		public bool IsFadingOut()
		{
			return m_cFader.IsFadingOut();
		}

		public bool IsFadedOut()
		{
			return m_cFader.IsFadedOut();
		}

		public bool IsFadingIn()
		{
			return m_cFader.IsFadingIn();
		}

		public bool IsFadedIn()
		{
			return m_cFader.IsFadedIn();
		}
		
		public float GetFadeAmount()
		{
			return m_cFader.GetFadeAmount();
		}

		// Singleton
		public static CScreenFade g_ScreenFade = new CScreenFade();
	}
}
