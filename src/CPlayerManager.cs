/*
 * Keeps the state of one player slot (MAX_PLAYERS is 1) for a whole game: lives, total score, move
 * count, an EPlayerState, the CPlayerController and the spawned CPlayer. Each level runs
 * SetCurrentLevel and then BeginGame, which spawns the player into the CGridWorld. Update lets an
 * available player join by pressing a start button. InformPlayerDied turns each death into a lost
 * life and a respawn, or, with no lives left, into game over. Every per-player method indexes
 * m_aPlayerInfo directly, so only player number 0 is valid.
 */
namespace TelviLin
{
	/*
	 The player manager performs these roles:
	 * Maintains the state for all players, between levels, to the end of the game
	   - GetPlayer(player number) to find the current player object
	   - Total lives
	   - Total score
	 * Maintains the state for the current player(s)
	   - Current controller / player object reference
	   - State: Active, Available, Unavailable, Dead
	   - Current lives
	   - Inform when a player dies
	   - Inform when a player has gained a life
	*/
	
	public class CPlayerManager
	{
    	public const uint MAX_PLAYERS = 1;
	
		protected CPlayerManager.SPlayerInfo[] m_aPlayerInfo;
		protected CGridWorld m_pWorld;
		protected bool m_bGameOver;
		protected uint m_nAllowedPlayers;
		/// <summary>
		/// Set by RemoveAllPlayers to stop InformPlayerDied from respawning, and cleared again by
		/// BeginGame.
		/// </summary>
		protected bool m_bAllPlayersRemoved;

		
		public CPlayerManager(
			uint nActivePlayers,
			uint nAllowedPlayers)
		{
			m_aPlayerInfo = new CPlayerManager.SPlayerInfo[CPlayerManager.MAX_PLAYERS];
			m_aPlayerInfo[0] = new CPlayerManager.SPlayerInfo();
			m_pWorld = null;
			m_bGameOver = false;
			m_nAllowedPlayers = nAllowedPlayers;
			m_bAllPlayersRemoved = false;

			uint nPlayer = 0;
        	m_aPlayerInfo[nPlayer].m_nLives = 3;
			m_aPlayerInfo[nPlayer].m_nTotalScore = 0;
			m_aPlayerInfo[nPlayer].m_bLifeLost = false;
			m_aPlayerInfo[nPlayer].m_pPlayer = null;
			// c_aControlMaps is a field initializer, so it is already filled when this constructor
			// body runs.
			m_aPlayerInfo[nPlayer].m_pController = new CPlayerController (ref c_aControlMaps[nPlayer]);
			m_aPlayerInfo[nPlayer].m_nMoves = 0;

			// With at least one active player the slot is ACTIVE. With none active but at least
			// one allowed it is AVAILABLE and waits for its start button in Update. Otherwise it
			// is UNAVAILABLE.
			if ( nPlayer < nActivePlayers )
			{
				m_aPlayerInfo[nPlayer].m_eState = EPlayerState.EPS_ACTIVE;
			}
			else if ( nPlayer < nAllowedPlayers )
			{
				m_aPlayerInfo[nPlayer].m_eState = EPlayerState.EPS_AVAILABLE;
			}
			else
			{
				m_aPlayerInfo[nPlayer].m_eState = EPlayerState.EPS_UNAVAILABLE;
			}
		}
		
		/// <summary>
		/// After this the slot is null, so any later call that reads player info throws a
		/// NullReferenceException.
		/// </summary>
		public void Delete()
		{
			// PlayerInfo[0] is the shared one
			uint nPlayer = 0;
        	
			if ( m_aPlayerInfo[nPlayer].m_pController != null )
			{
				m_aPlayerInfo[nPlayer].m_pController = null;
			}
			
			m_aPlayerInfo[nPlayer] = null;
		}
		
		~CPlayerManager()
		{
		}

		
		public void SetCurrentLevel( CGridWorld pWorld )
		{
        	m_pWorld = pWorld;
			// Drops the previous level's player; none exists again until BeginGame or Update
			// spawns one.
			m_aPlayerInfo[0].m_pPlayer = null;
			
		}
		
		
		
		/// <summary>
		/// Needs SetCurrentLevel first, as m_pWorld is used here without a null check.
		/// </summary>
		public void BeginGame()
		{
			// start of a new level - always attempt to spawn the player.
			// will remove player if spawn point is missing
			m_bAllPlayersRemoved = false;

			uint nPlayer = 0;
			// An AVAILABLE player whose spawn point exists is not spawned here and can still join
			// through Update. A player whose spawn point is missing becomes UNAVAILABLE, which
			// only SetLives or StoryModeContinue set back.
			if ( m_aPlayerInfo[nPlayer].m_eState != EPlayerState.EPS_UNAVAILABLE )
			{
				if ( m_pWorld.IsPlayerSpawnPointAvailable ( c_aPlayerHashIDs[nPlayer] ))
				{
					if ( m_aPlayerInfo[nPlayer].m_eState == EPlayerState.EPS_ACTIVE )
					{
						// A time of 0 gives no invincibility at the start of a level.
						SpawnPlayer(0, 0f);
					}
				}
				else
				{
					// spawn point missing so remove available player
					m_aPlayerInfo[nPlayer].m_eState = EPlayerState.EPS_UNAVAILABLE;
				}
			}
			
			m_aPlayerInfo[nPlayer].m_nMoves = 0;
			m_pWorld.GetCameraManager().TestSettingState();
		}
		
		
        public void Update( float fTimeDelta )
        {
        	uint nPlayer = 0;
			
			// Only the AVAILABLE state does anything here.
			switch ( m_aPlayerInfo[nPlayer].m_eState )
			{
				case EPlayerState.EPS_ACTIVE:
					// Nothing to do - player is in a level
					break;
				case EPlayerState.EPS_AVAILABLE:
					// Look for a player start button
					if ( Galbenor.LlInput.IsLogicalElementPressed ( c_anPlayerStartButtons[nPlayer], false ))
					{
						// Joining mid-level gives an invincible time of 2, the same as a respawn
						// after a death.
						SpawnPlayer ( nPlayer, 2f );
					}
					break;
				case EPlayerState.EPS_UNAVAILABLE:
					// Nothing can be done with this player
					break;
				case EPlayerState.EPS_DEAD:
					break;
			}
        }
        
        
        public CPlayer GetPlayer ( uint nPlayer )
        {
        	return ( GetPlayerInfo ( nPlayer ).m_pPlayer );
        }
        
        
        public void InformPlayerDied ( CPlayer pPlayer )
        {
        	for ( uint nPlayer = 0; nPlayer < CPlayerManager.MAX_PLAYERS; nPlayer++ )
			{
				// SPlayerInfo is a class, so changes made through rInfo write into the stored
				// entry.
				CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
				if ( pPlayer == rInfo.m_pPlayer )
				{
					rInfo.m_pPlayer = null;
					if ( rInfo.m_nLives != 0 )
					{
						// Lives count the deaths left before game over. Starting from 3, deaths
						// take the count to 2, 1 and 0 with a respawn each time, and the fourth
						// death ends the game. A negative count is never decremented, so it keeps
						// respawning and never reaches game over here.
						if ( rInfo.m_nLives > 0 )
						{
							rInfo.m_nLives--;
						}

						rInfo.m_bLifeLost = true;
						
						// Respawning needs a world and is suppressed after RemoveAllPlayers until
						// the next BeginGame. If the world returns no player, SpawnPlayer leaves
						// the slot without a player and keeps its state.
						if ( m_pWorld != null && m_bAllPlayersRemoved == false)
						{
							SpawnPlayer ( nPlayer, 2f );
						}
					}
					else
					{
						m_bGameOver = true;
						rInfo.m_eState = EPlayerState.EPS_DEAD;
					}
				}
			}
        }
        

        public int GetNumberOfLives(uint nPlayer)
        {
        	return (GetPlayerInfo(nPlayer)).m_nLives;
        }
        
        
        public EPlayerState GetPlayerState(uint nPlayer)
        {
        	return GetPlayerInfo(nPlayer).m_eState;
        }
        
        
        /// <summary>
        /// Also makes the slot ACTIVE, even from DEAD, when its number is below the allowed count,
        /// but does not spawn a CPlayer.
        /// </summary>
        public void SetLives(uint nPlayer, int nLives)
        {        	
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			rInfo.m_nLives = nLives;

			// Check if player available
			if ( nPlayer < m_nAllowedPlayers )
			{
				rInfo.m_eState = EPlayerState.EPS_ACTIVE;
			}
        }
        
        
        public void GainLife(uint nPlayer)
        {
        	GetPlayerInfo(nPlayer).m_nLives++;
        }
        
        
        /// <summary>
        /// Unlike InformPlayerDied, this never respawns, and it ends the game at any count of 0 or
        /// less, including negative ones.
        /// </summary>
        public void LoseLife(uint nPlayer)
        {
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			
			if ( rInfo.m_nLives > 0 )
			{
				rInfo.m_nLives--;
				rInfo.m_bLifeLost = true;
			}
			else
			{
				m_bGameOver = true;
				rInfo.m_eState = EPlayerState.EPS_DEAD;
			}
		}
		
		
		public void SetTotalScore(uint nPlayer, int nScore)
		{
			GetPlayerInfo(nPlayer).m_nTotalScore = nScore;
		}
		
		
		public int GetTotalScore(uint nPlayer)
		{
			return (GetPlayerInfo(nPlayer)).m_nTotalScore;
		}
		
		
		public void IncrementPlayerMoves( uint nPlayer )
		{
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			rInfo.m_nMoves++;
		}
		
		
		public uint GetPlayerMoves( uint nPlayer )
		{
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			return rInfo.m_nMoves;
		}
		
		
		public bool IsGameOver()
		{
			return m_bGameOver;
		}

		
		/// <summary>
		/// Returns true only when the player stands on an ETT_HELP tile and the tutorial manager
		/// reports the marker there. Otherwise that tile becomes ETT_NORMAL, so the position is not
		/// checked again.
		/// </summary>
		public bool IsOnTutorialMarker(uint nPlayer)
		{
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			
			if (rInfo.m_pPlayer != null)
			{
				int nX, nZ;
				ETileType eType;

				nX = rInfo.m_pPlayer.GetGridPosX();
				nZ = rInfo.m_pPlayer.GetGridPosZ();

				// check if the player is on a tutorial tile
				eType = m_pWorld.GetGridTileType( nX, nZ, 0, (byte)EGetGridFlag.ENOCREATE_NONULL );
				if (eType == ETileType.ETT_HELP)
				{
					// check if the player has triggered the tutorial event
					if (CTutorialManager.g_TutorialManager.CheckTutorialMarker(nX, nZ))
					{
						return true;
					}
					else
					{
						// change tile to normal floor
						m_pWorld.SetGridTileType(ETileType.ETT_NORMAL, nX, nZ, 0);
					}
				}
			}
			
			return false;
		}

		//***************************************************
		// Player Native convenience functions
		
		public bool IsLifeLost( uint nPlayer, bool bReset )
		{
			// The flag is set by InformPlayerDied and LoseLife; passing bReset as true consumes
			// it, so each lost life is reported once.
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
            bool bIsLifeLost = rInfo.m_bLifeLost;
			if ( bReset )
            {
				rInfo.m_bLifeLost = false;
            }
            return bIsLifeLost;
		}
		
		
		
		/// <summary>
		/// Behaves as IsPlayerDying(0).
		/// </summary>
		public bool IsPlayerDying()
		{
			if ( m_aPlayerInfo[ 0 ].m_pPlayer != null &&
				m_aPlayerInfo[ 0 ].m_pPlayer.IsDying() )
			{
				return ( true );
			}
			return ( false );
		}
		
		
		public bool IsPlayerDying(uint nPlayer)
		{
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			if ( rInfo.m_pPlayer != null &&
					rInfo.m_pPlayer.IsDying() )
			{
				return ( true );
			}
			return ( false );
		}


		/// <summary>
		/// Asks the spawned CPlayer, so this is false while no player is spawned even if the state
		/// is ACTIVE; IsPlayerAlive checks only the state.
		/// </summary>
		public bool IsPlayerActive(uint nPlayer)
		{
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
			if ( rInfo != null &&
				rInfo.m_pPlayer != null &&
				rInfo.m_pPlayer.IsActive() )
			{
				return ( true );
			}
			return ( false );
		}
		

		public bool IsPlayerAlive(uint nPlayer)
		{
			CPlayerManager.SPlayerInfo rInfo = GetPlayerInfo(nPlayer);
            return ( rInfo.m_eState == EPlayerState.EPS_ACTIVE );
		}
		
		
		/// <summary>
		/// True for every state other than ACTIVE, so AVAILABLE and UNAVAILABLE count as out of
		/// lives, not just DEAD.
		/// </summary>
		public bool AllPlayersOutOfLives()
		{
        	bool bResult = true;
			
			// Check state
			if ( m_aPlayerInfo[ 0 ].m_eState == EPlayerState.EPS_ACTIVE )
			{
				bResult = false;
			}
			return ( bResult );
		}
		
		
		/// <summary>
		/// Counts only slot 0, so the result is 0 or 1.
		/// </summary>
		public uint NumberOfAlivePlayers()
		{
			uint nAlive = 0;
			
			if ( m_aPlayerInfo[0].m_eState == EPlayerState.EPS_ACTIVE )
			{
				nAlive++;
			}
			return ( nAlive );
		}
		

		public void RemoveAllPlayers()
		{
			m_bAllPlayersRemoved = true;
			if ( m_aPlayerInfo[ 0 ].m_pPlayer != null )
			{
				m_aPlayerInfo[ 0 ].m_pPlayer.RemoveFromGame();
			}
		}
		
		
		/// <summary>
		/// If the world returns no player, nothing else changes and the state keeps its previous
		/// value.
		/// </summary>
		public void SpawnPlayer ( uint nPlayer, float fInvincibleTime )
		{
			m_aPlayerInfo[nPlayer].m_pPlayer = m_pWorld.SpawnPlayer(c_aPlayerHashIDs[nPlayer]);
			if ( m_aPlayerInfo[nPlayer].m_pPlayer != null )
			{
				// Reset player controller
				if ( m_aPlayerInfo[nPlayer].m_pController != null )
				{
					// Clears any movement or push left in the controller, so the new player does
					// not act on stale input.
					m_aPlayerInfo[nPlayer].m_pController.Reset();
				}
			
				// Init player
				m_aPlayerInfo[nPlayer].m_pPlayer.SetController ( m_aPlayerInfo[nPlayer].m_pController );
				m_aPlayerInfo[nPlayer].m_pPlayer.SetPlayerNumber ( nPlayer );
				m_aPlayerInfo[nPlayer].m_eState = EPlayerState.EPS_ACTIVE;

				// A positive time makes the player invincible. Only without one, and only when
				// more than one player is allowed, are player numbers shown.
				if ( fInvincibleTime > 0 )
				{
					m_aPlayerInfo[nPlayer].m_pPlayer.SetInvincible ( fInvincibleTime );
				}
				else if (m_nAllowedPlayers > 1)
				{
					// No invincible but multipler player, show the player numbers
					m_aPlayerInfo[nPlayer].m_pPlayer.SetShowPlayerNumber();
				}
			}
		}
		
		
		/// <summary>
		/// Resets lives to 3, score to 0 and the state to ACTIVE without spawning a player; the
		/// move count is kept.
		/// </summary>
		public void StoryModeContinue()
		{
			m_bGameOver = false;
			
			CPlayerManager.SPlayerInfo rPlayer = GetPlayerInfo(0);
			rPlayer.m_nLives = 3;
			rPlayer.m_eState = EPlayerState.EPS_ACTIVE;
			rPlayer.m_nTotalScore = 0;
		}
		
		
		protected CPlayerManager.SPlayerInfo GetPlayerInfo( uint nPlayer )
		{
			return m_aPlayerInfo[nPlayer];
		}
		
		
		/// <summary>
		/// Indexed by player number, so entries past MAX_PLAYERS are not reached. Each value is a
		/// logical element id passed to Galbenor.LlInput.
		/// </summary>
		protected SPlayerControlMap[] c_aControlMaps = {
			new SPlayerControlMap { nInputAnalogUpDown = 8, nInputAnalogLeftRight = 7, nInputDPadUp = 4, nInputDPadDown = 5, nInputDPadLeft = 2, nInputDPadRight = 3, nInputButtonPush = 6 },
			new SPlayerControlMap { nInputAnalogUpDown = 17, nInputAnalogLeftRight = 16, nInputDPadUp = 13, nInputDPadDown = 14, nInputDPadLeft = 11, nInputDPadRight = 12, nInputButtonPush = 15 },
			new SPlayerControlMap { nInputAnalogUpDown = 17, nInputAnalogLeftRight = 16, nInputDPadUp = 13, nInputDPadDown = 14, nInputDPadLeft = 11, nInputDPadRight = 12, nInputButtonPush = 15 },
			new SPlayerControlMap { nInputAnalogUpDown = 17, nInputAnalogLeftRight = 16, nInputDPadUp = 13, nInputDPadDown = 14, nInputDPadLeft = 11, nInputDPadRight = 12, nInputButtonPush = 15 },
		};

		protected uint[] c_anPlayerStartButtons = {
			1,
			10,
			19,
			28
		};
		
		/// <summary>
		/// The id is computed with string.GetHashCode when the manager is constructed and passed to
		/// the world both to check for a spawn point and to spawn the player. The zero entries are
		/// for slots past MAX_PLAYERS.
		/// </summary>
		protected uint[] c_aPlayerHashIDs = {
			(uint)"CHR_BEAR_PA".GetHashCode(),
			0, 0, 0
		};
		
		
		// Class for holding per player state information
		protected class SPlayerInfo
		{
			public int m_nLives;
			public int m_nTotalScore;
			public CPlayer m_pPlayer;
			public bool m_bLifeLost;
			public CPlayerController m_pController;
			public EPlayerState m_eState;
			public uint m_nMoves;
		}

	}
}
