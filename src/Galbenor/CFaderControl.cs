/*
 * Tracks a screen fade as a four-state machine driven by a timer. FadeIn or FadeOut starts a timed
 * transition, and Update advances the timer and settles the state once the fade time has passed.
 * GetFadeAmount turns state and timer into an amount from 0 when faded in to 1 when faded out.
 * Initialise should run first, since it sets the fade time and a black fade colour. Only FadeOut
 * changes the colour, so a later FadeIn keeps the last fade-out colour. IsFadingOut is true both
 * while fading out and once faded out.
 */
using Galbenor;

namespace Galbenor
{
    /// <summary>
    /// Fader control.
    /// - Handles fade in / out timings
    /// </summary>
    public class CFaderControl
    {
        public enum EFadeState
        {
            EFS_FADED_OUT,
            EFS_FADING_IN,
            EFS_FADED_IN,
            EFS_FADING_OUT,
        }

        protected EFadeState m_eState;
        /// <summary>
        /// Time added up since the last Initialise, FadeIn or FadeOut. It keeps growing in the
        /// settled states, where nothing reads it.
        /// </summary>
        protected float m_fTimer;
        protected float m_fFadeTime;
        protected Colour m_cFadeColour;

        #region Public Methods

        public CFaderControl()
        {

        }

        /// <summary>
        /// The default state is faded out, so GetFadeAmount returns 1 until a fade in is started.
        /// </summary>
        public void Initialise(float fFadeTime, EFadeState eState = EFadeState.EFS_FADED_OUT)
        {
            m_eState = eState;
            m_fTimer = 0.0f;
            m_fFadeTime = fFadeTime; 
            m_cFadeColour = new Colour(0, 0, 0);
        }

        // = Update =================================
        // update fader state and timer
        // --------------------------------------------------
        public void Update(float fTimeDelta)
        {
            // inc fader timer
            m_fTimer += fTimeDelta;

            // switch fader states
            switch (m_eState)
            {
                case EFadeState.EFS_FADING_IN:
                    // The test is strictly greater, so the state changes on the first Update after
                    // the timer passes the fade time, and until then the ratio in GetFadeAmount
                    // stays at or below 1. Example: with a fade time of 0.5 and steps of 0.2, the
                    // timer reaches 0.6 on the third Update and the state switches then.
                    if (m_fTimer > m_fFadeTime)
                    {
                        m_eState = EFadeState.EFS_FADED_IN;
                    }
                    break;
                case EFadeState.EFS_FADING_OUT:
                    if (m_fTimer > m_fFadeTime)
                    {
                        m_eState = EFadeState.EFS_FADED_OUT;
                    }
                    break;

            }
        }

        // = FadeIn =================================
        // begin fade in process
        // --------------------------------------------------
        public void FadeIn(float fTime = 0.5f)
        {
            // Restarts the timer even mid-fade. A fade out stopped at amount 0.5 therefore jumps
            // to 1 here and counts down from there, rather than continuing from 0.5.
            m_eState = EFadeState.EFS_FADING_IN;
            m_fFadeTime = fTime;
            m_fTimer = 0.0f;
        }

        // = FadeOut =================================
        // begin fade out process
        // --------------------------------------------------
        public void FadeOut(float fTime = 0.5f)
        {
            // Black with full alpha, the same colour Initialise sets.
            Colour cFadeColour = new Colour(0, 0, 0);
            FadeOut(fTime, cFadeColour);
        }

        public void FadeOut(float fTime, Colour cFadeColour)
        {
            m_eState = EFadeState.EFS_FADING_OUT;
            m_fFadeTime = fTime;
            m_fTimer = 0.0f;
            m_cFadeColour = cFadeColour;
        }

        // = Inline Functions ==================================================
        // - quick methods for returning fader states

        public bool IsFadingOut() { return ((m_eState == EFadeState.EFS_FADING_OUT) || (m_eState == EFadeState.EFS_FADED_OUT)); }
        public bool IsFadedOut() { return (m_eState == EFadeState.EFS_FADED_OUT); }
        public bool IsFadingIn() { return (m_eState == EFadeState.EFS_FADING_IN); }
        public bool IsFadedIn() { return (m_eState == EFadeState.EFS_FADED_IN); }

		// = GetFadeAmount ==============================================================
        public float GetFadeAmount()
        {
            // Example: fading in with a fade time of 0.5 and a timer of 0.2 gives 1 - 0.4 = 0.6.
            // With a fade time of 0, the fading cases divide 0 by 0 before the first Update, which
            // in float arithmetic gives NaN.
            float fAmount = 0.0f;
            switch (m_eState)
            {
                case EFadeState.EFS_FADED_OUT:
                    fAmount = 1.0f;
                 break;
                case EFadeState.EFS_FADING_OUT:
                    fAmount = m_fTimer / m_fFadeTime;
                break;
                case EFadeState.EFS_FADING_IN:
                    fAmount = 1.0f - (m_fTimer / m_fFadeTime);
                break;
                case EFadeState.EFS_FADED_IN:
                    fAmount = 0.0f;
                break;
            }
            return fAmount;
        }

        public Colour GetColour() { return m_cFadeColour; }

        #endregion
    }
}
