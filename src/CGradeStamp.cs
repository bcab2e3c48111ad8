/*
 * Grade stamp widget for results screens. A CGradeStamp keeps a reference to a shared
 * SGradeStampResources bundle, plus its own grade, scale, priority, state, timer, alpha and sound
 * switches. Callers configure it through the setters, call StartAnim to play the stamp sound, and
 * poll IsAnimFinished, which is true only once the state is EGSS_SHOWING. SetAlpha stores the
 * opacity and GetAlpha reads it back; other code uses that value to draw matching stars.
 */
using Sce.PlayStation.Core;

//--------------------------------------------
namespace TelviLin
{
	//--------------------------------------------
	public class SGradeStampResources
	{
		//--------------------------------------------
		public STexture[]				apStampTextures;
		public Galbenor.SParticleEffect[]	apSparklePFX;
		public Galbenor.SParticleEffect		pStampPFX;
		/// <summary>
		/// Played by DoSounds each time StartAnim runs, so it must be loaded before any stamp using
		/// this bundle is animated.
		/// </summary>
		public Galbenor.SSoundEffect		pStampSFX;
		public Galbenor.SSoundEffect[]		apGradeSFX;
	}

	//--------------------------------------------
	public class CGradeStamp
	{
		//--------------------------------------------
		protected enum EGradeStampState
		{
			/// <summary>
			/// m_eState starts here because the constructor leaves it at the enum default, which is
			/// the first member, so IsAnimFinished reports false for a new stamp.
			/// </summary>
			EGSS_HIDDEN,
			EGSS_STAMPING,
			EGSS_SHOWING,
		}

		//--------------------------------------------
		protected SGradeStampResources 	m_pResources;
		protected CSprite				m_pStamp;
		protected Galbenor.SParticleEffectObject			m_pSparkleEffect;
		protected EGradeStampType m_eGrade;
		protected float					m_fScale;
		protected uint					m_nPriority;
		protected CGradeStamp.EGradeStampState			m_eState;
		protected float					m_fTimer;
		protected float					m_fAlpha;
		/// <summary>
		/// Both flags are false until DisableSounds or DisableCheerSound is called; calling either
		/// with no argument sets its flag to true.
		/// </summary>
		protected bool					m_bSoundsDisabled;
		protected bool					m_bCheerSoundDisabled;

		//--------------------------------------------
		public CGradeStamp(SGradeStampResources pResources)
		{
			// Only the reference is stored, so several stamps can share one set of textures,
			// effects and sounds.
			m_pResources = pResources;

			// Full opacity by default; the puzzle results lower it to 0.7 to mark a grade that was
			// already earned.
			m_fAlpha = 1.0f;
		}
		//--------------------------------------------
		~CGradeStamp()
		{
		}

		//--------------------------------------------
		public void				Update(float fTimeDelta)
		{
		}

		//--------------------------------------------
		public void				Render(SRenderBlit2DBuffer p2DTriBuffer, float fAlpha)
		{

		}

		//--------------------------------------------
		public void				Reset()
		{

		}

		//--------------------------------------------
		public void				SetPosition(ref Vector2 pvPos)
		{
			// Forwards the vector's components to the float overload.
			SetPosition(pvPos.X, pvPos.Y);
		}
		//--------------------------------------------
		public void				SetPosition(float fX, float fY)
		{
		}

		//--------------------------------------------
		public void				SetGrade(EGradeStampType eGrade)
		{
		}

		//--------------------------------------------
		public void				SetScale(float fScale)
		{
		}
		//--------------------------------------------
		public void				SetPriority(uint nPriority)
		{
		}
		//--------------------------------------------
		public void				DisableSounds(bool bDisable = true)
		{
			m_bSoundsDisabled = bDisable;
		}
		//--------------------------------------------
		public void				DisableCheerSound(bool bDisable = true)
		{
			m_bCheerSoundDisabled = bDisable;
		}

		//--------------------------------------------
		public void				SetAlpha(float fAlpha)
		{
			m_fAlpha = fAlpha;
		}
		//--------------------------------------------
		public float			GetAlpha()
		{
			return m_fAlpha;
		}
		//--------------------------------------------
		public void				GetPosition(out Vector2 pvPos, uint nJustification)
		{
			// The out vector is always zero, whatever justification value is passed.
			pvPos = Vector2.Zero;
		}
		//--------------------------------------------
		public void				StartAnim()
		{
			// Starting the animation plays the stamp sound at once, so m_pResources must be
			// non-null here or DoSounds throws.
			DoSounds();
		}
		//--------------------------------------------
		public bool				IsAnimFinished()
		{
			return m_eState == EGradeStampState.EGSS_SHOWING;
		}

		//--------------------------------------------
		protected void			DoEffects()
		{
		}

		//--------------------------------------------
		protected void			DoSounds()
		{
			Galbenor.LlSound.PlayEffect(m_pResources.pStampSFX, 1.0f, 1.0f, false, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
		}
	}
}
