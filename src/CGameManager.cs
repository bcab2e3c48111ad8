/*
 * Acts as the single shared game-session controller. A static instance holds the current mode, the
 * per-pack stage counters, the HUDs, the player and level managers, and the scene data of the
 * level being played. SetLevelsResource must run before the lookups that read the level resources,
 * and it also sets up the puzzle and survivor managers. The Init methods, RestartLevel and
 * QuitLevel pick the state to enter next, hand it to the shared cleanup state, and return that
 * cleanup state, sometimes with a loading state placed in between. A puzzle level number becomes a
 * levels-set index through the puzzle mode manager, and SetLevelFromSet passes that entry to
 * SetCurrentLevel, which parses a binary scene file into entity templates.
 */
using System;
using Galbenor;
using System.IO;
using System.Text;
using Sce.PlayStation.Core;

namespace TelviLin
{	
	public class CGameManager
	{
		/// <summary>
		/// Shared instance built during type initialisation; the game states and managers reach the
		/// session through this field rather than creating their own.
		/// </summary>
		public static CGameManager			g_GameManager = new CGameManager();
		
		// Objects
		protected CPlayerManager			m_pPlayerManager;
		protected CLevelManager				m_pLevelManager;
		protected CGameHUD 					m_pHUD;
		protected CNewGameHUD 				m_pNewHUD;
		
		// Resources		
		protected SLevelsResource			m_pLevelResources;
		/// <summary>
		/// Holds one stage number for each level pack, indexed by pack, so any pack value used with
		/// it must be 0, 1 or 2 or the access throws IndexOutOfRangeException.
		/// </summary>
		protected uint[]					m_nCurrentStage = new uint[3];
		
		// Data
		// Either: A) Puzzle Level, B) Story/Survivor Stage, 
		protected uint						m_nCurrentChapter;
		/// <summary>
		/// Pack chosen by the last InitForPuzzleMode; InitForNextLevel advances the stage for this
		/// pack, so it relies on that earlier call.
		/// </summary>
		protected uint						m_nLevelPack;
		protected EDifficultyLevel 			m_eDifficultyLevel;
		protected uint						m_nChapterCompleteFlags;
		protected EGameMode					m_eGameMode;
		protected bool						m_bReplayingStoryLevel;
		protected bool						m_bPlayingBossLevel;
		protected uint						m_nGamerPictureAwarded;
		/// <summary>
		/// Holds the SSceneData built by SetCurrentLevel, or null when no scene file has been
		/// parsed yet or a new levels-set file is still waiting to load.
		/// </summary>
		protected object					m_pCurrentLevel;
		protected SGridWorldResource		m_pLevelSettings;
		/// <summary>
		/// Index of the current level inside its levels set; UInt32.MaxValue means no entry, and
		/// SetLevelFromSet then does nothing.
		/// </summary>
		public	  uint						m_nLevelsSetIndex;
		protected SStoryModeSaveData		m_pStoryModeSaveData;
		protected bool						m_bDoneSaveGameSetup;
		protected bool						m_bLifeLostDuringChapter;
		protected SParticleSystem			m_pParticleSystem;
		protected SParticleSystem			m_pParticleSystem2D;

		// Constructor / Destructor
		
		public					CGameManager()
		{
			// Managers, HUDs and resources start null and are only filled by SetLevelsResource and
			// the Init methods, so the getters return null until those run.
			m_pPlayerManager = null;
			m_pLevelManager = null;
			
			m_pHUD = null;
			m_pNewHUD = null;
			
			m_pLevelResources = null;
			
			m_nChapterCompleteFlags = 0;
			
			m_nGamerPictureAwarded = UInt32.MaxValue;
			
			m_nLevelsSetIndex = 0;
			
			m_pStoryModeSaveData = null;
			
			m_bDoneSaveGameSetup = false;
		}
		
		// Functions
		
		public void 			SetLevelsResource( SLevelsResource pResource )
		{
			// pResource is dereferenced straight away, so it must not be null; the stored
			// reference is what GetStoryModeInfo and GetLevelStyleSettings read later.
			m_pLevelResources = pResource;
			
			// Initialise the puzzle mode manager
			CPuzzleModeManager.g_PuzzleModeManager.Initialise( pResource.pPuzzleMode );
			
			// Initialise the survivor mode manager if this build has the data
			if ( pResource.pSurvivorMode != null )
			{
				CSurvivorModeManager.g_SurvivorModeManager.Initialise( pResource.pSurvivorMode );
			}
						
			// Count total number of stages
			SStoryModeInfo	pStoryModeInfo = m_pLevelResources.pStoryMode;
			uint			nNoStages = 0;
			
            if  ( pStoryModeInfo != null )
			{
                for ( uint i = 0; i < pStoryModeInfo.nNumberOfChapters; ++i )
                {
                    nNoStages += pStoryModeInfo.apChapters[i].nNumberOfStages;
                }
            }
			
			// Create particle system
            m_pParticleSystem = Galbenor.LlParticleSystem.Create( 4000u, 0u );
		}
	
		public void				Terminate()
		{
			
		}
		
		/// <summary>
		/// Sets up a fresh puzzle session and returns the cleanup state, which then moves on either
		/// to the loading state or directly to the puzzle game state.
		/// </summary>
		public CGameState		InitForPuzzleMode( uint nPuzzleLevel, uint nLevelPack )
		{
			// The timer is reset and the old session cleared before any new managers are created,
			// so nothing from the previous level carries over.
			LlSystemEntryPlatformSpecific.ResetTimer();
			CleanUp();

			m_eGameMode = EGameMode.EGAMEMODE_PUZZLE;
			m_bPlayingBossLevel = false;
			
			// Create objects
			m_pPlayerManager = new CPlayerManager ( 1, 1 );
			// The level manager takes the mode, so the mode has to be assigned just above, before
			// this call.
			m_pLevelManager = new CLevelManager ( m_eGameMode );
			
			// Setup player(s)
            m_pPlayerManager.SetLives(0, -1);
			
			// Setup HUD
			if ( CResourceManager.g_ResourceManager.GetGlobalResources() != null )
			{
                // Both HUDs are created only when the global resources exist; without them the HUD
                // fields keep whatever they held before.
                m_pHUD = new CGameHUD(CResourceManager.g_ResourceManager.GetGlobalResources().pHUD, m_eGameMode);
				m_pNewHUD = new CNewGameHUD( CResourceManager.g_ResourceManager.GetGlobalResources().pNewHUD );
			}			
            m_nLevelPack = nLevelPack;
			// nLevelPack must be below 3, the size of m_nCurrentStage.
			m_nCurrentStage[m_nLevelPack] = nPuzzleLevel;
            m_nLevelsSetIndex = CPuzzleModeManager.g_PuzzleModeManager.GetLevelsSetIndex(nPuzzleLevel);
			
			// A true result means the level lives in a levels-set file that is not loaded yet, so
			// parsing has to wait until the loading state has run.
			if ( CResourceManager.g_ResourceManager.SetLevelsSetFilename( CPuzzleModeManager.g_PuzzleModeManager.GetLevelsSetName( nPuzzleLevel ) ) )
			{
				// Levels set in a new file.
				SetCurrentLevel( null );
				// The chain becomes cleanup, then basic loading, then the puzzle game; the current
				// level is cleared first so nothing reads a stale scene while loading.
				CStateCleanUp.g_cStateCStateCleanUp.SetNextState( CStateBasicLoading.g_cStateCStateBasicLoading );
				CStateBasicLoading.g_cStateCStateBasicLoading.Initiailse( 10, CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame );
			}
			else
			{
	            // Get the level set and point the manager at it
	            SLevelsSetResourceNew pLevelsSetResource = (SLevelsSetResourceNew)CResourceManager.g_ResourceManager.GetResourceBlock( EResourcesBlockID.ERES_LEVELS_SET, true );
	            // The levels set is already resident, so the scene is parsed here, before the
	            // cleanup state hands control to the puzzle game.
	            SetLevelFromSet( pLevelsSetResource );
				CStateCleanUp.g_cStateCStateCleanUp.SetNextState( CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame );
			}
            // Level settings come from the puzzle manager on both paths, whether or not a new file
            // has to be loaded.
            SetCurrentLevelSettings( CPuzzleModeManager.g_PuzzleModeManager.GetLevelSettings( nPuzzleLevel ) );
			SetGameContext();
			// Asks the cleanup state to open a new game session when it runs.
			CStateCleanUp.g_cStateCStateCleanUp.SetStartGameSession( true );
            return CStateCleanUp.g_cStateCStateCleanUp;
		}
		
		/// <summary>
		/// Moves to the next puzzle in the same pack and follows the same load-or-parse path as
		/// InitForPuzzleMode.
		/// </summary>
		public CGameState		InitForNextLevel()
		{
			// Example: pack 1 at stage 4 becomes stage 5, and the levels-set index and file name
			// are then looked up for stage 5.
			++m_nCurrentStage[m_nLevelPack];
            m_nLevelsSetIndex = CPuzzleModeManager.g_PuzzleModeManager.GetLevelsSetIndex(m_nCurrentStage[m_nLevelPack]);
			
            if ( CResourceManager.g_ResourceManager.SetLevelsSetFilename( CPuzzleModeManager.g_PuzzleModeManager.GetLevelsSetName( m_nCurrentStage[m_nLevelPack] ) ) )
			{
				// Levels set in a new file.
				SetCurrentLevel( null );
				CStateCleanUp.g_cStateCStateCleanUp.SetNextState( CStateBasicLoading.g_cStateCStateBasicLoading );
				CStateBasicLoading.g_cStateCStateBasicLoading.Initiailse( 10, CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame );
			}
			else
			{
				// Get the level set and point the manager at it
				SLevelsSetResourceNew pLevelsSetResource = (SLevelsSetResourceNew)CResourceManager.g_ResourceManager.GetResourceBlock( EResourcesBlockID.ERES_LEVELS_SET, true );
				SetLevelFromSet( pLevelsSetResource );
				CStateCleanUp.g_cStateCStateCleanUp.SetNextState( CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame );
			}
            SetCurrentLevelSettings( CPuzzleModeManager.g_PuzzleModeManager.GetLevelSettings( m_nCurrentStage[m_nLevelPack] ) );
			SetGameContext();
			CStateCleanUp.g_cStateCStateCleanUp.SetStartGameSession( true );
			
			return CStateCleanUp.g_cStateCStateCleanUp;
		}
		
		/// <summary>
		/// Builds the next-state chain for replaying the current level and resets the HUD score and
		/// kill counters to zero.
		/// </summary>
		public CGameState		RestartLevel()
		{
			CGameState	pNextState = null;		
			bool		bLoadLevel = false;
			bool		bSetStartGameSession = true;		
			
			// Only the puzzle case picks a state; for the other modes pNextState stays null, and
			// null is what the cleanup state is given.
			switch( m_eGameMode )
			{
				case EGameMode.EGAMEMODE_STORY:
				case EGameMode.EGAMEMODE_SINGLE_LEVEL:
				{					
					break;
				}
				case EGameMode.EGAMEMODE_MULTIPLAYER:
				{
					break;
				}
				case EGameMode.EGAMEMODE_PUZZLE:
				{
					pNextState = CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame;
					break;
				}
				case EGameMode.EGAMEMODE_SURVIVAL:
				{
					break;
				}				
			}
			
			// Reload the HUD to update any data
			m_pHUD.SetScore( 0, 0 );
			m_pHUD.SetKills( 0, 0 );

			// When set, the level is reloaded from disk, and the loading state, given a count of
			// 1, runs before the chosen state, which it then enters.
			if ( bLoadLevel == true )
			{
				CResourceManager.g_ResourceManager.ForceReloadLevel();
				CStateBasicLoading.g_cStateCStateBasicLoading.Initiailse( 1, pNextState );
				
				pNextState = CStateBasicLoading.g_cStateCStateBasicLoading;
			}
			
			// Both profile checks return false, so a new session is requested whenever
			// bSetStartGameSession is true.
			if ( bSetStartGameSession == true && ( LlPlayerProfileGameSessionInProgress() == false || LlPlayerProfileIsBusy() == true ) )
			{
				CStateCleanUp.g_cStateCStateCleanUp.SetStartGameSession( true );
			}

			
			// The chosen state, possibly wrapped in the loading state, is entered after cleanup
			// finishes.
			CStateCleanUp.g_cStateCStateCleanUp.SetNextState( pNextState );
			return CStateCleanUp.g_cStateCStateCleanUp;
		}

		/// <summary>
		/// Returns false unconditionally, which is why the session check in RestartLevel always
		/// passes.
		/// </summary>
		private bool LlPlayerProfileGameSessionInProgress()
		{
			return false;
		}

		private bool LlPlayerProfileIsBusy()
		{
			return false;
		}

		/// <summary>
		/// Picks the front-end screen to return to for the current mode and asks the cleanup state
		/// to clear the game manager on the way there.
		/// </summary>
		public CGameState		QuitLevel()
		{
			CGameState	pNextState = CStateNewFrontEndMainMenu.g_cStateNewFrontEndMainMenu;
			
			// Chapter progress flags are dropped when leaving any level.
			m_nChapterCompleteFlags = 0;
		
			switch( m_eGameMode )
			{
				case EGameMode.EGAMEMODE_STORY:
				{
					// Story mode goes back to the map screen state, which is stored in a field of
					// that name on CStateFrontEndMapScreen.
					pNextState = CStateFrontEndMapScreen.g_cStateNewFrontEndMainMenu;					
					break;
				}
				case EGameMode.EGAMEMODE_PUZZLE:
				{
					// With no completion recorded, the player returns to puzzle selection; any
					// other completion type sends them to the game-complete screen.
					if ( CPuzzleModeManager.g_PuzzleModeManager.GetCompletionType( false ) == EPuzzleModeCompletionType.EPMCT_NONE )
					{
						pNextState = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode;
					}
					else
					{
						pNextState = CStateNewFrontEndGameComplete.g_cStateCStateNewFrontEndGameComplete;
					}			
					break;
				}
				case EGameMode.EGAMEMODE_SURVIVAL:
				{
					pNextState = CStateFrontEndSurvivorMode.g_cStateCStateFrontEndSurvivorMode;
					break;
				}
			}
			
			// Check for trial mode and return to the arcade games unlock screen
			if ( IsTrialVersion() )
			{
				// In trial mode the arcade-return screen is entered first and then passes on to
				// the state chosen above.
				CStateFrontEndReturnToArcadeScreen.g_cStateCStateFrontEndReturnToArcadeScreen.SetNextState( pNextState );
				pNextState = CStateFrontEndReturnToArcadeScreen.g_cStateCStateFrontEndReturnToArcadeScreen;
			}
			
			// Asks the cleanup state to also clear this manager's session data on the way to the
			// menu.
			CStateCleanUp.g_cStateCStateCleanUp.SetCleanUpGameManager( true );
			CStateCleanUp.g_cStateCStateCleanUp.SetNextState( pNextState );
			return CStateCleanUp.g_cStateCStateCleanUp;
		}
		
		public CGameState		CheckPlayerSignOut()
		{
			return null;
		}
		
		public void				ResetGameData()
		{			
		}
		
		public void				CleanUp()
		{	
		}
		
		public void				StartGameSession()
		{
		}
		
		public CPlayerManager	GetPlayerManager()
		{
			return m_pPlayerManager;
		}
		
		public CLevelManager	GetLevelManager()
		{
			return m_pLevelManager;
		}
		
		/// <summary>
		/// Builds the HUD on demand when bCreate is true; that path dereferences the global
		/// resources, so they must already exist.
		/// </summary>
		public CGameHUD			GetHUD( bool bCreate = false )
		{
			if ( m_pHUD == null && bCreate )
			{
                m_pHUD = new CGameHUD(CResourceManager.g_ResourceManager.GetGlobalResources().pHUD, m_eGameMode);
			}
			return m_pHUD;
		}
		
		public CNewGameHUD		GetNewHUD()
		{
			return m_pNewHUD;
		}
		
		public SStoryModeInfo			GetStoryModeInfo()
		{
			// Needs SetLevelsResource to have run first, or the null m_pLevelResources throws.
			return m_pLevelResources.pStoryMode;
		}   	
		
		public SStoryModeStageInfo		GetStoryModeCurrentStageInfo()
		{
            return null;
		}
        
        public SStoryModeStageSaveData  GetStoryModeSaveData( uint nChapter, uint nStage, EDifficultyLevel eDifficulty )
        {
            // Forwards to the private lookup, which returns null for every chapter, stage and
            // difficulty.
            return GetStoryModeStageSaveData( nChapter, nStage, eDifficulty );
        }
 		
		public SStoryModeChapterInfo	GetStoryModeChapterInfo( uint nChapter )
		{
            return null;
		}
		
		public long						GetStoryModeTotalScore( EDifficultyLevel eDifficulty )
		{
            return 0;
		}		
		
		public float					GetModifiedLevelTime( int nTime )
		{
            return 0.0f;
		}
		
		public void						UpdateStageData( SStoryModeStageSaveData pNewData )
		{
		}
		
		public uint						GetCompleteFlags()
		{
            return 0;
		}
		
		public EStageGrades				GetStageGrade( uint nChapter, uint nStage, int nScore )
		{
            return EStageGrades.EGRADE_NONE;
		}
		
		public EStageGrades				GetChapterGrade( uint nChapter, EDifficultyLevel eDifficulty )
		{
            return EStageGrades.EGRADE_NONE;
		}
		
		public bool						GetChapterCompleted( uint nChapter, EDifficultyLevel eDifficulty )
		{
            return true;
		}
		
		public bool						GetChapterUnlocked( uint nChapter, EDifficultyLevel eDifficulty )
		{
            return true;
		}
		
		public uint						GetCurrentChapter()
		{
			return m_nCurrentChapter;
		}
		
		public uint						GetCurrentStage( uint nLevelPack )
		{
			// nLevelPack must be 0 to 2, the size of m_nCurrentStage.
			return m_nCurrentStage[nLevelPack];
		}
		
		public EGameMode				GetGameMode()
		{
			return m_eGameMode;
		}
		
		public bool						GetReplayingStoryLevel()
		{
			return m_bReplayingStoryLevel;
		}
		
		public uint						GetChapterCompleteFlags( bool bReset )
		{
			return 0;
		}
		
		public EDifficultyLevel 		GetDifficultyLevel()
		{
			return m_eDifficultyLevel;
		}
		
		public void						UnlockAllLevels()
		{	
            
		}
		
		public void						ResetStoryMode()
		{	
		}

        /// <summary>
        /// A null name clears the current scene; otherwise the named binary scene file is read
        /// whole and decoded field by field into m_pCurrentLevel.
        /// </summary>
        public void						SetCurrentLevel( string pLevel )
        {
            if ( pLevel == null )
            {
                m_pCurrentLevel = null;
            }
            else
            {
				// The folder comes from the pack selected on the puzzle front end, not from
				// m_nLevelPack.
				uint nLevelPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
				
				byte[] bytes;
	            // Example: pack 2 and level "a.bin" open /Application/assets/scenes/2/a.bin; the
	            // whole file is read into memory before any parsing starts.
	            using ( var reader = new BinaryReader(File.OpenRead("/Application/assets/scenes/"+nLevelPack+"/"+pLevel)) )
	            {
	                bytes = reader.ReadBytes((int)reader.BaseStream.Length);
	            }
				
				// BG Start ------------------------------------------------------------------------------------------------------
				// Code here will load the objects from a binary file instead of from the level set file
				SSceneData pNewScene = new SSceneData();
				// The scene becomes current before it is filled, so if a read below throws, the
				// partly built scene stays set.
				m_pCurrentLevel = pNewScene;
				
				int nPosition = 0;
				// The file starts with a 4-byte entity count, read with BitConverter in the
				// machine's byte order like every other field here.
				pNewScene.nEntities = BitConverter.ToUInt32( bytes, nPosition );	nPosition += 4;
				
				pNewScene.pEntity = new Galbenor.SGamePropertyTemplate[ pNewScene.nEntities ];
				for ( uint i=0; i<pNewScene.nEntities; ++i )
				{
					// Each entity starts with a 4-byte type and a 4-byte variable count. Example:
					// one entity holding one v3 takes 4 + 4 + 4 + 4 + 12 = 28 bytes, including the
					// leading count.
					uint nType = BitConverter.ToUInt32( bytes, nPosition ); nPosition += 4;
					uint nVariables = BitConverter.ToUInt32( bytes, nPosition ); nPosition += 4;
					
					pNewScene.pEntity[i] = new SGamePropertyTemplate();
					
					switch ( nType )
					{
						case 0: // GAME_ENTITY_TYPE_BG_SHAPE:
						{
							// Type names are stored as string.GetHashCode cast to uint, so any
							// comparison must hash the same text the same way; types other than 0
							// and 1 keep the default hash.
							pNewScene.pEntity[i].nTypeHash = (uint)("backgroundshape").GetHashCode();
							break;
						}
						case 1: // GAME_ENTITY_TYPE_BG_PARTICLE:
						{
							pNewScene.pEntity[i].nTypeHash = (uint)("backgroundparticle").GetHashCode();
							break;
						}
					}
										
					// The entry array is sized from the count read from the file, so the count has
					// to match the number of variables that follow.
					pNewScene.pEntity[i].sVars = new SGamePropertyTemplateVars();
					pNewScene.pEntity[i].sVars.asEntry = new SGamePropertyTemplateEnty[ nVariables ];
					pNewScene.pEntity[i].sVars.nEntries = nVariables;
					
					for ( uint j=0; j<nVariables; ++j )
					{
						pNewScene.pEntity[i].sVars.asEntry[j] = new SGamePropertyTemplateEnty();

                        SGamePropertyTemplateEnty pVar = pNewScene.pEntity[i].sVars.asEntry[j];
						// Each variable starts with a 4-byte kind, and each case below advances
						// nPosition by exactly its payload size, which every later read depends
						// on.
						uint nVarType = BitConverter.ToUInt32( bytes, nPosition ); nPosition += 4;
						
						switch ( nVarType )
						{
							case 0:		// int
                                pVar.eType = (uint)("int").GetHashCode();
								pVar.nNameHash = (uint)("nObjectName").GetHashCode();

								// Strings carry a 4-byte length followed by that many UTF-8 bytes;
								// a name of 5 bytes takes 9 bytes in total, and only the hash of
								// the name is kept.
								int nNameLength = BitConverter.ToInt32( bytes, nPosition );	nPosition += 4;
								string pString = Encoding.UTF8.GetString( bytes, nPosition, nNameLength );	nPosition += nNameLength;
                            
								// The object name is stored as its hash rather than as text.
								pVar.pData = (uint)pString.GetHashCode();
								break;
							case 1:		// v3
                                pVar.eType = (uint)("vector3").GetHashCode();
								pVar.nNameHash = (uint)("v3Position").GetHashCode();

                                Vector3 v3 = new Vector3();
                                // A position is three 4-byte floats in X, Y, Z order, 12 bytes in
                                // total.
                                v3.X = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
                                v3.Y = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
                                v3.Z = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
							
								pVar.pData = v3;
								break;
							case 2:		// v4
                                pVar.eType = (uint)("vector4").GetHashCode();
								pVar.nNameHash = (uint)("q4Rotation").GetHashCode();
								
                                Quaternion q4 = new Quaternion();
                                // A rotation is four 4-byte floats in X, Y, Z, W order, 16 bytes
                                // in total.
                                q4.X = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
                                q4.Y = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
                                q4.Z = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
                                q4.W = BitConverter.ToSingle( bytes, nPosition );	nPosition += 4;
							
								pVar.pData = q4;
								break;
							case 3:		// Shape
								pVar.eType = (uint)("GameObjectShape").GetHashCode();
								pVar.nNameHash = (uint)("Shape").GetHashCode();
								
								// A shape is wrapped in a nested variable block with one resource
								// entry, which holds a 4-byte shape hash followed by a
								// length-prefixed file name.
								SGamePropertyTemplateVars pShapeVars = new SGamePropertyTemplateVars();
								pShapeVars.nEntries = 1;
								pShapeVars.asEntry = new SGamePropertyTemplateEnty[1];
								
								pShapeVars.asEntry[0] = new SGamePropertyTemplateEnty();
								pShapeVars.asEntry[0].eType = (uint)("resource").GetHashCode();
								pShapeVars.asEntry[0].nNameHash = (uint)("Shape").GetHashCode();

								SShape pShapeRes = new SShape();
								// The shape hash is taken from the file as stored, not computed
								// here.
								pShapeRes.nShapeHash = BitConverter.ToUInt32( bytes, nPosition );	nPosition += 4;
								
								nNameLength = BitConverter.ToInt32( bytes, nPosition );	nPosition += 4;
								pShapeRes.pShapeFilename = Encoding.UTF8.GetString( bytes, nPosition, nNameLength );	nPosition += nNameLength;

								pShapeVars.asEntry[0].pData = pShapeRes;
								
								pVar.pData = pShapeVars;
								break;
							case 4:		// ParticleEffect
								pVar.eType = (uint)("resource").GetHashCode();
								pVar.nNameHash = (uint)("Particle").GetHashCode();

								// A particle effect is only a length-prefixed name, which is
								// passed to the SParticleEffect constructor.
								nNameLength = BitConverter.ToInt32( bytes, nPosition );	nPosition += 4;
								pString = Encoding.UTF8.GetString( bytes, nPosition, nNameLength );	nPosition += nNameLength;

								pVar.pData = new SParticleEffect( pString );
								break;
						}
					}
				}
				// BG End ------------------------------------------------------------------------------------------------------
            }
        }

        public void SetCurrentLevelSettings( SGridWorldResource pSettings )
        {
            m_pLevelSettings = pSettings;
        }

		public void				SetLevelFromSet( SLevelsSetResourceNew pLevelsSet )
		{
			// An index of UInt32.MaxValue means the level has no entry in the set, so the current
			// scene is left as it is.
			if ( m_nLevelsSetIndex == UInt32.MaxValue ) return;
			
			// The entry at the index is used as the scene file name under the selected pack's
			// folder.
			SetCurrentLevel( pLevelsSet.apLevels[m_nLevelsSetIndex] );
		}

		public bool CurrentStageHasBossBattle()
		{
			return false;
		}
	
		public bool StageHasBossBattle( int nChapter, int nStage )
		{
			return false;
		}

		public bool PlayingBossLevel()
		{
			return m_bPlayingBossLevel;
		}

        public object GetCurrentLevelResource()
        {
            return m_pCurrentLevel;
        }

        public SGridWorldResource GetCurrentLevelSettingsResource()
        {
            return m_pLevelSettings;
        }
		
		public SLevelStyleSettings	GetLevelStyleSettings( uint nIndex )
		{
			// Returns null when no styles are loaded or the index is out of range; with 4 styles,
			// indexes 0 to 3 return a style and index 4 returns null.
			if ( m_pLevelResources.pStyles != null )
			{
				if ( nIndex < m_pLevelResources.pStyles.nNumberOfStyles )
				{
					return m_pLevelResources.pStyles.apStyles[nIndex];
				}
			}
			
			return null;
		}

        public SLevelStyleSettings	GetStoryModeLevelStyleSettings( uint nChapter, uint nStage )
        {
            return null;
        }

        public static uint GetSaveGameDataSize()
        {
            return 0;
        }

        public static object WriteSaveGameData( SSaveGameChunkHeader pHeader, object pData )
        {
            return null;
        }

        public static void ReadSaveGameData( SSaveGameChunkHeader pHeader, object pData )
        {
        }

        /// <summary>
        /// Returns false, so QuitLevel never inserts the arcade-return screen.
        /// </summary>
        public bool IsTrialVersion()
        {
            return false;
        }

        public void SetTrialMode( bool bTrial, bool bReset = false )
		{
        }

        public void UnlockGame()
        {
        }

		public static Colour GetPlayerColour( uint nPlayer, float fAlpha = 1.0f, float fWhiteBlend = 0.0f )
		{
			return new Colour();
		}

        public uint GetChapterNameID( uint nChapter )
        {
            return 0;
        }

        public static uint GetStageNameID( uint nStage )
        {
            return 0;
        }

		public void SetGameContext( bool bFrontEnd = false )
		{
		}
		
		public void AwardGamerPicture( uint nPictureIndex )
		{
		}
		
		public uint GamerPictureAwarded( bool bReset = true )
		{
			return 0;
		}
		
		public uint GetGamerPictureID( uint nPictureIndex )
		{
			return 0;
		}
		
		public bool IsInsaneDifficultyUnlocked()
		{
			return false;
		}
		
		public bool IsInsaneDifficultyComplete()
		{
			return false;
		}
		
		/// <summary>
		/// Flag for whether save-game setup has been done; only SetDoneSaveGameSetup changes it.
		/// </summary>
		public bool GetDoneSaveGameSetup()
		{
			return m_bDoneSaveGameSetup;
		}
		
		public void SetDoneSaveGameSetup( bool bSet )
		{
			m_bDoneSaveGameSetup = bSet;
		}
		
		public void ShowAchievements( uint nPlayer )
		{
		}

		public uint GetPlayerProfileIndex( uint nPlayer )
		{
		    return 0;
		}		
		
		public uint GetLeaderboardView()
		{		
			return 0;
		}
		
		public void	UpdateStoryLeaderboardScore()
		{
		}
		
		/// <summary>
		/// Records whether a life was lost in the current chapter; HasLifeBeenLostDuringChapter
		/// reads it back.
		/// </summary>
		public void SetLifeLostDuringChapter( bool bValue )
		{
			m_bLifeLostDuringChapter = bValue;
		}
		
		public bool HasLifeBeenLostDuringChapter()
		{
			return m_bLifeLostDuringChapter;
		}
		
		/// <summary>
		/// Returns null until SetLevelsResource has created the particle system; each call to
		/// SetLevelsResource replaces it.
		/// </summary>
		public SParticleSystem GetParticleSystem()
		{
			return m_pParticleSystem;
		}

		public SParticleSystem GetParticleSystem2D()
		{
			return m_pParticleSystem2D;
		}


		// Get Srory mode Data
		private SStoryModeStageSaveData	GetStoryModeStageSaveData( uint nChapter, uint nStage, EDifficultyLevel eDifficulty )
        {
            return null;
		}
		
		private SStoryModeChapterSaveData	GetStoryModeChapterSaveData( uint nChapter, EDifficultyLevel eDifficulty )
		{
            return null;
		}
	}
}
