/*
 * Tracks one player's HUD state: score, lives, kills, moves, combo, freeze and rank. CGameHUD sets
 * this state and reads it back. Update rolls the displayed score toward the real total in steps
 * and runs the freeze timer. Only while the player is not frozen does it run the combo timer that
 * resets the combo to 1. Render derives the frozen flash from the same freeze timer and returns
 * early for unavailable or dead players. ClampScreenPos keeps a screen point above player 0's
 * panel in the lower left of the screen.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;


namespace TelviLin
{
    public class SPlayerHUDResources
    {
        public STexture[] apPanels;
        public STexture[] apCursors;
        public SFont pFont;
        public STexture pPicture;
        public STexture[] apFrozenPanels;
        public STexture[] apPolarHeads;
        public STexture pRingOfLight;
        public STexture pStar;
    }

    public class CPlayerHUD
    {
        private const uint MAX_POLAR_HEADS = 6;
        protected SPlayerHUDResources m_pResources;
        protected CSprite m_pPanelSprite;
        protected CSprite m_pPictureSprite;
        protected CSprite m_pCursorSprite;
        protected CQuadSprite m_pRingOfLight;
        protected Vector2 m_vHUDPosition;
        protected int m_nTotalScore;
        /// <summary>
        /// The score shown on screen, which trails m_nTotalScore and catches up in Update; SetScore
        /// sets both at once.
        /// </summary>
        protected int m_nTotalScoreDisplay;
        protected int m_nLives;
        protected int m_nKills;
        protected int m_nComboCounter;
        protected float m_fComboTimer;
        protected uint m_nMoves;
        protected uint m_nPrevMoves;
        protected int m_nLevelMultiplier;
        protected float m_fFreezeTimer;
        protected uint m_nPlayer;
        protected Vector3 m_vPlayerPosition;
        protected EPlayerState m_ePlayerState;
        protected EGameMode m_eGameMode;
        protected uint m_nRank;
        protected bool m_bEqualRank;

        public CPlayerHUD(SPlayerHUDResources pResources, uint nPlayer, EGameMode eMode)
        {
            m_pResources = pResources;
            m_nPlayer = nPlayer;
            // Starts unavailable, so Render returns early until SetPlayerState moves the player to
            // another state.
            m_ePlayerState = EPlayerState.EPS_UNAVAILABLE;
            m_eGameMode = eMode;
            m_nTotalScoreDisplay = 0;
            m_nTotalScore = 0;
            m_nLives = 0;
            m_nKills = 0;
            // The combo and the level multiplier both start from 1, not 0.
            m_nComboCounter = 1;
            m_fComboTimer = 0.0f;
            m_fFreezeTimer = 0.0f;
            m_nMoves = 0;
            m_nLevelMultiplier = 1;
            // Rank starts equal to the player index, with every rank marked equal.
            m_nRank = m_nPlayer;
            m_bEqualRank = true;
        }

        ~CPlayerHUD()
        {
        }

        public void Update(float fTimeDelta)
        {
            // update displayed total score
            int nScoreDelta = m_nTotalScore - m_nTotalScoreDisplay;
            // The step is one hundredth of the gap, but at least 20 points per update. A gap of
            // 5000 moves the display by 50. A gap of 1000 gives 10, raised to 20. A gap of 15
            // gives 0, raised to 20, then capped at the total.
            nScoreDelta /= 100;
            // Integer division truncates toward zero, so a small negative gap such as -50 gives 0
            // and takes this branch. The cap below still snaps the display down to the total.
            if (nScoreDelta >= 0)
            {
                if (nScoreDelta < 20)
                {
                    nScoreDelta = 20;
                }
                m_nTotalScoreDisplay += nScoreDelta;
                if (m_nTotalScoreDisplay > m_nTotalScore)
                {
                    m_nTotalScoreDisplay = m_nTotalScore;
                }
            }
            else
            {
                if (nScoreDelta > -20)
                {
                    nScoreDelta = -20;
                }
                // A gap of -3000 steps down by 30. A gap of -500 gives -5, widened to -20, and the
                // display is never allowed below the total.
                m_nTotalScoreDisplay += nScoreDelta;
                if (m_nTotalScoreDisplay < m_nTotalScore)
                {
                    m_nTotalScoreDisplay = m_nTotalScore;
                }
            }

            // timers
            if (m_fFreezeTimer > 0.0f)
            {
                // While frozen, the combo timer is not counted down, so a freeze also holds the
                // current combo.
                m_fFreezeTimer -= fTimeDelta;
            }
            else if (m_fComboTimer > 0.0f)
            {
                m_fComboTimer -= fTimeDelta;
                if (m_fComboTimer <= 0.0f)
                {
                    // When the two-second window set by IncreaseComboCounter runs out, the combo
                    // falls back to 1.
                    m_nComboCounter = 1;
                }
            }

            // The cast makes a negative life count wrap to a large unsigned value, which the test
            // below then limits to 4.
            uint nLives = (uint)m_nLives;
            switch (m_eGameMode)
            {
                case EGameMode.EGAMEMODE_SURVIVAL:
                {
                }
                    break;
            }

            // polar heads appear when lives == 4 or more...
            if (m_ePlayerState == EPlayerState.EPS_DEAD)
            {
                // Dead maps to 5, one past the cap of 4 that live states get.
                nLives = 5; // hide polar head if dead...
            }
            else if (nLives > 4) // even in other states out of polar head space...
            {
                nLives = 4;
            }
        }

        public void Render(SRenderBlit2DBuffer p2DTriBuffer, SRenderBlit2DBuffer p2DTriBufferPreFX)
        {
            bool bFrozenFlash = false;
            if (m_fFreezeTimer > 0.0f)
            {
                if (m_fFreezeTimer < 2.0f)
                {
                    // Steady on while more than 2 seconds of freeze remain, then flickering every
                    // sixth of a second. At 1.9 seconds, 11.4 truncates to 11, which is odd, so
                    // the flash is on. At 1.75 seconds, 10.5 truncates to 10, so it is off.
                    bFrozenFlash = ((int)(m_fFreezeTimer*6.0f)%2 == 0) ? false : true;
                }
                else
                {
                    bFrozenFlash = true;
                }
            }

            // Reads the global game manager, so CGameManager.g_GameManager must be set before the
            // first Render.
            CPlayerManager pPlayerManager = CGameManager.g_GameManager.GetPlayerManager();

            if (m_ePlayerState == EPlayerState.EPS_UNAVAILABLE || m_ePlayerState == EPlayerState.EPS_DEAD)
            {
                switch (m_eGameMode)
                {
                    case EGameMode.EGAMEMODE_PUZZLE:
                    {
                    }
                        break;
                }

                // Unavailable and dead players get nothing past this point, whatever the game
                // mode.
                return;
            }
        }

        public void AddPoints(int nPoints)
        {
            m_nTotalScore += nPoints;
        }

        public void SetLives(int nLives)
        {
            m_nLives = nLives;
        }

        public int GetLives()
        {
            return m_nLives;
        }

        public void SetScore(int nScore)
        {
            // Setting both values skips the roll-up that Update would otherwise animate.
            m_nTotalScore = nScore;
            m_nTotalScoreDisplay = nScore;
        }

        public int GetScore()
        {
            return m_nTotalScore;
        }

        public void SetPlayerPosition(ref Vector3 pvPos)
        {
            m_vPlayerPosition = pvPos;
        }

        public void GetPlayerPosition(out Vector3 pvPos)
        {
            pvPos = m_vPlayerPosition;
        }

        public void SetPlayerState(EPlayerState eState)
        {
            m_ePlayerState = eState;
        }

        public void SetKills(int nKills)
        {
            m_nKills = nKills;
        }

        public void AddKill(int nCount)
        {
            m_nKills += nCount;
        }

        public int GetKills()
        {
            return m_nKills;
        }

        public void SetRank(uint nRank, bool bEqual)
        {
            m_nRank = nRank;
            m_bEqualRank = bEqual;
        }

        public void SetMoves(uint nMoves)
        {
            m_nMoves = nMoves;
        }

        public void SetLevelScoreMultiplier(int nMultiplier)
        {
            m_nLevelMultiplier = nMultiplier;
        }

        public int GetLevelScoreMultiplier()
        {
            return m_nLevelMultiplier;
        }

        public void IncreaseComboCounter()
        {
            ++m_nComboCounter;
            // Each combo step restarts a full two-second window, which Update counts down.
            m_fComboTimer = 2.0f;
        }

        public int GetComboCounter()
        {
            return m_nComboCounter;
        }

        public void Freeze(float fFreezeTime)
        {
            // Replaces any freeze time still remaining rather than adding to it.
            m_fFreezeTimer = fFreezeTime;
        }

        public Vector2 GetHUDPosition()
        {
            return m_vHUDPosition;
        }

        // returns TRUE if it was clamped
        public bool ClampScreenPos(out Vector2 pvPosOut, ref Vector2 pvPosIn)
        {
            bool bClamed = false;

            pvPosOut = pvPosIn;

            // Only player 0 has a panel region; for any other index the point comes back unchanged
            // and false is returned.
            if (m_nPlayer == 0)
            {
                Vector2 vPanelTopLeftCorner;

                uint nScreenWidth, nScreenHeight;
                LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out nScreenWidth, out nScreenHeight);

                vPanelTopLeftCorner.X = 342.0f;
                // The panel's corner is 342 across and 124 above the bottom edge. On a 544-high
                // screen that is (342, 420), so (100, 500) becomes (100, 420), while (400, 500) is
                // left alone.
                vPanelTopLeftCorner.Y = nScreenHeight - 124.0f;

                // The comparisons are strict, so a point lying exactly on the corner's X or Y is
                // not moved.
                if (pvPosIn.X < vPanelTopLeftCorner.X && pvPosIn.Y > vPanelTopLeftCorner.Y)
                {
                    pvPosOut.Y = vPanelTopLeftCorner.Y;
                    bClamed = true;
                }
            }

            return bClamed;
        }
    }
}
