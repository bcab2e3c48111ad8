/*
 * Runs the level clock shown in the timer panel. It counts down to zero or up to 999 seconds, and
 * only while started. A freeze pauses the clock without stopping it. Counting down, once the
 * whole-second value reaches the countdown start (9 by default), it plays one tick per second,
 * switching to a second sound from 4 downward. Render picks the panel colour: pale blue while
 * frozen or flashing, red during the countdown, otherwise white.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Galbenor;

namespace TelviLin
{
    public class STimerHUDResources
    {
        public STexture pPanel;
        public SFont pFont;
        public STexture pFrozenPanel;
        // countdown sounds
        public SSoundEffect pCountdown_10;
        public SSoundEffect pCountdown_5;
    }

    public class CTimerHUD
    {
        protected STimerHUDResources m_pResources;
        protected CSprite m_pPanelSprite;
        protected float m_fTime;
        /// <summary>
        /// The last whole second a tick was played for; reset to 0 when the countdown begins.
        /// </summary>
        protected int m_nPrevTime;
        protected bool m_bUpdate;
        protected bool m_bCountUp;
        protected bool m_bStartCountdown;
        protected int m_nCountdownStartTime;
        protected float m_fFreezeTimer;

        public CTimerHUD(STimerHUDResources pResources)
        {
            m_pResources = pResources;
            m_bUpdate = false;
            m_bCountUp = false;
            m_fTime = 0;
            m_fFreezeTimer = 0.0f;
            m_nPrevTime = 0;
            m_bStartCountdown = false;
            // The countdown sounds and red tint begin at 9 whole seconds unless
            // SetCountdownTimeStart changes this.
            m_nCountdownStartTime = 9;
        }

        ~CTimerHUD()
        {
        }

        public void Update(float fTimeDelta)
        {
            if (m_bUpdate)
            {
                if (m_fFreezeTimer > 0.0f)
                {
                    // A freeze uses up the frame's time instead of the clock, in either count
                    // direction.
                    m_fFreezeTimer -= fTimeDelta;
                }
                else if (m_bCountUp)
                {
                    m_fTime += fTimeDelta;
                    // Counting up stops at 999 seconds but the timer stays running.
                    if (m_fTime > 999.0f)
                    {
                        m_fTime = 999.0f;
                    }
                }
                else
                {
                    m_fTime -= fTimeDelta;
                    if (m_fTime < 0.0f)
                    {
                        // Counting down stops at zero; the timer stays running there, and with
                        // m_nPrevTime at 0 no further tick plays.
                        m_fTime = 0.0f;
                    }

                    // Truncates toward zero, so 9.7 seconds counts as 9.
                    int nCurrTime = (int)m_fTime;

                    // begin countdown sound?

                    if (nCurrTime <= m_nCountdownStartTime && !m_bStartCountdown)
                    {
                        m_bStartCountdown = true;
                        // Because m_nPrevTime becomes 0, the first tick plays straight away,
                        // unless the countdown starts while the clock already reads 0.
                        m_nPrevTime = 0;
                    }

                    // play the countdown
                    if (m_bStartCountdown)
                    {
                        if (m_nPrevTime != nCurrTime)
                        {
                            // With the default start of 9, seconds 9 to 5 play pCountdown_10 and
                            // seconds 4 to 0 play pCountdown_5, one tick each as the whole-second
                            // value changes.
                            if (nCurrTime > 4)
                            {
                                LlSound.PlayEffect(m_pResources.pCountdown_10, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
                            }
                            else
                            {
                                LlSound.PlayEffect(m_pResources.pCountdown_5, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
                            }
                            m_nPrevTime = nCurrTime;
                        }
                    }
                }
            }
        }

        public void Render(SRenderBlit2DBuffer p2DTriBuffer)
        {
            bool bFrozenFlash = false;
            if (m_fFreezeTimer > 0.0f)
            {
                if (m_fFreezeTimer < 2.0f)
                {
                    bFrozenFlash = ((int)(m_fFreezeTimer*6.0f)%2 == 0) ? false : true;
                }
                else
                {
                    bFrozenFlash = true;
                }
            }
            Colour Colour = new Colour(255, 255, 255);

            // if countdown - make red
            int nCurrTime = (int)m_fTime;
            // During the last 2 seconds of a freeze, the colour alternates between blue and the
            // normal colour every sixth of a second.
            if (bFrozenFlash)
            {
                Colour = new Colour(128, 192, 255);
            }
            else
            {
                // Red whenever counting down at or below the countdown start, even while the timer
                // is stopped.
                if (!m_bCountUp && nCurrTime <= m_nCountdownStartTime)
                {
                    Colour = new Colour(255, 128, 128);
                }
            }
        }

        public void SetTime(float fTime)
        {
            m_fTime = fTime;
            // Stops the clock and re-arms the countdown, so StartTimer is needed again.
            m_bUpdate = false;
            m_bStartCountdown = false;
        }

        public void AddTime(float fTime)
        {
            m_fTime += fTime;

            // restart the countdown update to "time up" sounds?
            if (m_bStartCountdown && ((int)m_fTime) > 10)
            {
                m_bStartCountdown = false;
            }
        }

        public void Stop()
        {
            m_bUpdate = false;
        }

        public void Start()
        {
            m_bUpdate = true;
        }

        public void SetCountUp(bool bCountUp)
        {
            m_bCountUp = bCountUp;
        }

        public bool IsRunning()
        {
            return m_bUpdate;
        }

        public float GetTime()
        {
            return m_fTime;
        }

        public void Freeze(float fFreezeTime)
        {
            // Replaces any freeze time still remaining rather than adding to it.
            m_fFreezeTimer = fFreezeTime;
        }

        // returns TRUE if it was clamped
        public bool ClampScreenPos(out Vector2 pvPosOut, ref Vector2 pvPosIn)
        {
            pvPosOut = pvPosIn;

            bool bClamed = false;

            uint nScreenWidth, nScreenHeight;
            LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out nScreenWidth, out nScreenHeight);

            Vector2 vPanelTopLeftCorner;

            // The panel's corner is 618 across and 124 above the bottom edge. On a 544-high
            // screen, (700, 500) becomes (700, 420); strict comparisons leave points exactly on
            // the edge alone.
            vPanelTopLeftCorner.X = 618.0f;
            vPanelTopLeftCorner.Y = nScreenHeight - 124.0f;

            if (pvPosIn.X > vPanelTopLeftCorner.X && pvPosIn.Y > vPanelTopLeftCorner.Y)
            {
                pvPosOut.Y = vPanelTopLeftCorner.Y;
                bClamed = true;
            }

            return bClamed;
        }

        public void SetCountdownTimeStart(uint nTime)
        {
            // The cast keeps values up to int.MaxValue; anything larger turns negative, and the
            // countdown then never starts.
            m_nCountdownStartTime = (int)nTime;
        }
    }
}
