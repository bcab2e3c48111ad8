/*
 * Coordinates the in-game HUD for a single player. The constructor builds one player panel and one
 * timer panel from the shared resource bundle. Update and Render then pass each frame on to those
 * panels. The timer is only advanced and drawn while m_bUseTimer is on, and it starts off. Most
 * per-player calls forward to the panel chosen by GetPlayerHUD. ClampScreenPos first pulls a
 * screen point into the inner screen area, then lets the player panel and the timer panel push it
 * up out from under themselves.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Galbenor;

namespace TelviLin
{
    public class CGameHUD
    {
        protected SGameHUDResources m_pResources;
        protected SRenderBlit2DBuffer m_p2DTriBuffer;
        protected SRenderBlit2DBuffer m_p2DTriBufferPreFX;

        /// <summary>
        /// The array has a single slot, so any player number other than 0 reaching GetPlayerHUD
        /// throws IndexOutOfRangeException.
        /// </summary>
        protected CPlayerHUD[] m_apPlayerHUDs = new CPlayerHUD[1];
        protected CTimerHUD m_pTimerHUD;
        protected CBossHUD m_pBossHUD;
        protected CItemCountHUD[] m_apItemCountHUDs;
        protected CItemCountHUD[] m_apItemCountSlots;
        protected SFloatingScore[] m_aFloatingScores;
        protected float m_fNextSoundDelay;
        /// <summary>
        /// These are value-type structs, so they exist zeroed from construction. An fTime above
        /// zero marks one as showing, and Update counts it down.
        /// </summary>
        protected SFloatingTime m_FloatingTime;
        protected SFloatingMultiply m_FloatingMultiply;
        protected SFloatingExtraLife m_FloatingLife;
        /// <summary>
        /// Starts at 1 in the constructor, and GetBestMultiplier returns it as stored.
        /// </summary>
        protected int m_nBestMultiplier;
        protected bool m_bUseTimer;
        protected bool m_bPaused;
        /// <summary>
        /// Gates Render only; Update keeps running while the HUD is disabled.
        /// </summary>
        protected bool m_bRender;
        protected EGameMode m_eGameMode;
        protected SMaterial[] m_apMaterials;

        public CGameHUD(SGameHUDResources pResources, EGameMode eMode)
        {
            m_pResources = pResources;
            m_eGameMode = eMode;

            var i = 0u;
            // The index is the uint 0 because CPlayerHUD takes an unsigned player number, and
            // SetLives gives the panel 3 lives to start.
            m_apPlayerHUDs[i] = new CPlayerHUD(m_pResources.pPlayerHUD, i, eMode);
            m_apPlayerHUDs[i].SetLives(3);

            m_pTimerHUD = new CTimerHUD(m_pResources.pTimerHUD);
            // SetTime also stops the timer panel. The clock therefore holds 60 seconds, unmoving
            // and hidden, until both SetUseTimer(true) and StartTimer are called.
            m_pTimerHUD.SetTime(60.0f);
            m_bUseTimer = false;
            m_nBestMultiplier = 1;
            m_bPaused = false;
            m_bRender = true;
        }

        public void Delete()
        {
        }

        ~CGameHUD()
        {
        }

        public void Update(float fTimeDelta)
        {
            // Any frame update clears the paused flag.
            m_bPaused = false;

            // update player huds
            m_apPlayerHUDs[0].Update(fTimeDelta);

            // update the timer
            if (m_bUseTimer)
            {
                // CTimerHUD also checks its own running flag, so the clock only advances when this
                // flag is on and StartTimer has been called.
                m_pTimerHUD.Update(fTimeDelta);
            }

            // floating things
            if (m_FloatingTime.fTime > 0)
            {
                // The last step can overshoot below zero, which ends the countdown. For example,
                // 0.01 minus a 0.016 delta gives -0.006, and the test above then stops it.
                m_FloatingTime.fTime -= fTimeDelta;
            }

            if (m_FloatingMultiply.fTime > 0)
            {
                m_FloatingMultiply.fTime -= fTimeDelta;
            }

            if (m_FloatingLife.fTime > 0)
            {
                m_FloatingLife.fTime -= fTimeDelta;
            }

            // update ranks for each player
            UpdatePlayerRanks();
        }

        public void Render()
        {
            // Set by SetEnabled(false); all HUD drawing is skipped, including the timer.
            if (!m_bRender)
            {
                return;
            }

            // player HUDs
            m_apPlayerHUDs[0].Render(m_p2DTriBuffer, m_p2DTriBufferPreFX);

            // timer
            if (m_bUseTimer)
            {
                m_pTimerHUD.Render(m_p2DTriBuffer);
            }

            // floating things
            RenderFloatingScores();
        }

        public void CleanUp()
        {
        }

        public void ResetLevel()
        {
        }

        public void ScorePoints(EGridObjectUser eUser, int nPoints, ref Vector3 pvWorldPos, bool bUseMultiplier)
        {
        }

        public void SetPlayerLives(uint nPlayer, int nLives)
        {
        }

        public void SetScore(uint nPlayer, int nScore)
        {
            // The player panel also snaps its displayed score, so a score set here appears at once
            // instead of rolling up.
            GetPlayerHUD(nPlayer).SetScore(nScore);
        }

        public int GetScore(uint nPlayer)
        {
            return GetPlayerHUD(nPlayer).GetScore();
        }

        public void SetPlayerPosition(uint nPlayer, ref Vector3 pvPos)
        {
            GetPlayerHUD(nPlayer).SetPlayerPosition(ref pvPos);
        }

        public void SetPlayerState(uint nPlayer, EPlayerState eState)
        {
            GetPlayerHUD(nPlayer).SetPlayerState(eState);
        }

        public void SetPlayerMoves(uint nPlayer, uint nMoves)
        {
            GetPlayerHUD(nPlayer).SetMoves(nMoves);
        }

        public void SetPlayerLevelScoreMultiplier(uint nPlayer, int nMultiplier, ref Vector3 pvWorldPos)
        {
        }

        public int GetPlayerLevelScoreMultiplier(uint nPlayer)
        {
            return GetPlayerHUD(nPlayer).GetLevelScoreMultiplier();
        }

        public void UpdateItemCount(EGameHUDCountItems eItem, int nCount, int nTotal)
        {
        }

        public void AwardPlayerLife(uint nPlayer, ref Vector3 pvWorldPos)
        {
        }

        public void SetTimer(float fTime)
        {
            // CTimerHUD.SetTime also stops the clock and re-arms the countdown sounds, so
            // StartTimer must follow if the clock should run.
            m_pTimerHUD.SetTime(fTime);
        }

        public void StopTimer()
        {
            m_pTimerHUD.Stop();
        }

        public void StartTimer()
        {
            m_pTimerHUD.Start();
        }

        public float GetTime()
        {
            return m_pTimerHUD.GetTime();
        }

        public void AddTime(float fTime, ref Vector3 pvWorldPos)
        {
        }

        public void SetTimerCountUp(bool bCountUp)
        {
            m_pTimerHUD.SetCountUp(bCountUp);
        }

        public void SetUseTimer(bool bOn)
        {
            m_bUseTimer = bOn;
        }

        public bool IsTimerUsed()
        {
            return m_bUseTimer;
        }

        public void SetCountdownTimeStart(uint nTime)
        {
            m_pTimerHUD.SetCountdownTimeStart(nTime);
        }

        public void SetBossMaxLives(uint nLives)
        {
        }

        public void SetBossLives(uint nLives)
        {
        }

        public void SetKills(uint nPlayer, int nKills)
        {
            GetPlayerHUD(nPlayer).SetKills(nKills);
        }

        public void AddKill(uint nPlayer, int nCount)
        {
            // Shorthand overload that passes a zero world position.
            Vector3 vPos = Vector3.Zero;
            AddKill(nPlayer, nCount, ref vPos);
        }

        public void AddKill(uint nPlayer, int nCount, ref Vector3 pvWorldPos)
        {
        }

        public int GetKills(uint nPlayer)
        {
            return GetPlayerHUD(nPlayer).GetKills();
        }

        public void Freeze(float fFreezeTime)
        {
        }

        public int GetBestMultiplier()
        {
            return m_nBestMultiplier;
        }

        /// <summary>
        /// Returns true if any of the three steps moved the point. On a 960 by 544 screen, the
        /// inner area is x 96 to 864 and y 54.4 to 489.6. The point (20, 520) first becomes (96,
        /// 489.6). The player panel then lowers its Y to 420, and the timer leaves it alone, giving
        /// (96, 420) and true.
        /// </summary>
        public bool ClampScreenPos(out Vector2 pvPosOut, ref Vector2 pvPosIn)
        {
            bool bClamed = false;
            pvPosOut = pvPosIn;

            uint nScreenWidth, nScreenHeight;
            // The screen size is read on every call, so a display size change is picked up at
            // once.
            LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out nScreenWidth, out nScreenHeight);

            Vector2 vSafeArea;
            vSafeArea.X = nScreenWidth;
            vSafeArea.Y = nScreenHeight;

            float fMinX = vSafeArea.X*0.1f;
            float fMaxX = vSafeArea.X*0.9f;

            float fMinY = vSafeArea.Y*0.1f;
            float fMaxY = vSafeArea.Y*0.9f;

            // global clamp to screen safe area
            if (pvPosIn.X < fMinX || pvPosIn.X > fMaxX || pvPosIn.Y < fMinY || pvPosIn.Y > fMaxY)
            {
                bClamed = true;
                pvPosOut.X = Galbenor.LlMath.ClampFloat(pvPosIn.X, fMinX, fMaxX);
                pvPosOut.Y = Galbenor.LlMath.ClampFloat(pvPosIn.Y, fMinY, fMaxY);
            }

            // Both parameters name the same variable, so each panel tests and rewrites the point
            // as already moved by the steps before it.
            if (GetPlayerHUD(0).ClampScreenPos(out pvPosOut, ref pvPosOut))
            {
                bClamed = true;
            }

            // The timer panel is tested last; its region lies right of x 618, while the player
            // panel's region lies left of x 342.
            if (m_pTimerHUD.ClampScreenPos(out pvPosOut, ref pvPosOut))
            {
                bClamed = true;
            }

            return bClamed;
        }

        public void GamePaused()
        {
        }

        public void SetEnabled(bool bEnabled)
        {
            m_bRender = bEnabled;
        }

        public uint PlaySound(EGameHUDSFX eSound, bool bLoop = false)
        {
            return 0;
        }

        public void AddMove(ref Vector3 pvWorldPos)
        {
        }

        protected void AddFloatingScore(uint nPlayer, int nPoints, Vector3 pvWorldPos, bool bUseMultiplier,
            int nMultiplier, bool bDrawPlusMinus)
        {
        }

        protected CPlayerHUD GetPlayerHUD(uint nPlayer)
        {
            // No check beyond the array's own bounds.
            return m_apPlayerHUDs[nPlayer];
        }

        protected void RenderFloatingScores()
        {
        }

        // rank ordering functionality
        protected void UpdatePlayerRanks()
        {
        }

        protected uint GetFreeItemCountSlot()
        {
            return 0;
        }

        protected struct SFloatingScore
        {
            public Vector3 vPos;
            public float fTime;
            public int nPoints;
            public int nMultiplier;
            public Colour cColour;
            public bool b2DPos;
            public float fSoundTimer;
            public EGameHUDSFX eSound;
            public uint nPlayer;
            public bool bDrawPlusMinus;
            public SParticleEffectObject pEffect;
        }

        protected struct SFloatingTime
        {
            public Vector3 vPos;
            public float fTime;
            public int nTimeValue;
            public Colour cColour;
            public bool b2DPos;
        }

        protected struct SFloatingMultiply
        {
            public Vector3 vPos;
            public float fTime;
            public int nMultiplyValue;
            public Colour cColour;
            public bool b2DPos;
        }

        protected struct SFloatingExtraLife
        {
            public Vector3 vPos;
            public float fTime;
            public Colour cColour;
            public bool b2DPos;
        }
    }
}
