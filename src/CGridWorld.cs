/*
 * Holds one playable grid level from construction to teardown. The constructor converts scene
 * entities into shape and particle lists, sizes the grid from marker shapes and per-level
 * settings, then sorts each shape into a grid object, spawn point, tile marker, surface object or
 * background prop. Each Update rebuilds per-square collision counts, single occupants and two
 * path-finding grids from the doubly linked grid-object list, updates each enabled object against
 * that fresh grid, then unlinks and deletes objects marked dead. A ring buffer of recorded moves
 * backs undo, and freeze and falling-block timers drive sound, music and HUD changes. Delete
 * releases objects, props, particles and the ambient channel.
 */
using System;
using System.Runtime.InteropServices;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;

using Galbenor;

namespace TelviLin
{
    /// <summary>
    /// Grid coordinates are relative to the origin offset: world X is m_nOriginOffsetX plus grid X,
    /// and likewise for Z. Every flat grid array holds m_nSizeX * m_nSizeZ entries, is allocated
    /// once in the constructor and is indexed as x * m_nSizeZ + z.
    /// </summary>
    public class CGridWorld
            {
                protected CEnemyManager m_EnemyManager = new CEnemyManager();
                protected CBossManager m_BossManager = new CBossManager();
                protected CCameraManager m_CameraManager = new CCameraManager();
                /// <summary>
                /// Ring buffer of recorded moves: m_nNextAction is the slot written next, and
                /// m_nActionCount (capped at MAX_GRIDWORLD_ACTIONS) is how many of the most recent
                /// slots can still be undone.
                /// </summary>
                protected SGridWorldAction[] m_aActions = new SGridWorldAction[MAX_GRIDWORLD_ACTIONS];
            
                /// <summary>
                /// Once 500 moves are recorded the oldest slot is overwritten, so at most the last
                /// 500 moves can be undone.
                /// </summary>
                public const uint MAX_GRIDWORLD_ACTIONS = 500; // Maximum Actions/State Changes Revertable
            
                protected uint m_nSizeX; // Blocks on X Axis
                protected uint m_nSizeZ; // Blocks on Z Axis
                protected int m_nOriginOffsetX; // World Position of X 0
                protected int m_nOriginOffsetZ; // World Position of Z 0
                /// <summary>
                /// Every scan over this list stops at an entry whose nType is 0, so the array must
                /// end with such a terminator. Null means the level has no per-level settings.
                /// </summary>
                protected SGridWorldSetting[] m_apSettings; // General Level Settings
            
                protected SLevel m_pLevel; // Level Static Data
                protected SGridObjectTypeInfoList m_pGridObjTypes; // Grid Objects For This Level
                protected SCameraSettings m_pCameraSettings; // Camera Settings
                protected SRenderSceneGraph m_pScene; // Scene To Render Into
                // Grid Data
                protected uint[]				m_aGridTileTypes;
                /// <summary>
                /// Per-square count of collidable occupants, plus one for each wall tile, rebuilt
                /// every frame; any non-zero value means the square is blocked.
                /// </summary>
                protected uint[]				m_aCollisionGrid;
                /// <summary>
                /// Per-square single recorded occupant, chosen by AddToCollisionGrid's replacement
                /// rule. When several objects share a square the count in m_aCollisionGrid can be
                /// higher than what this slot shows.
                /// </summary>
                protected CGridObject[]			m_apObjectGrid;
                /// <summary>
                /// Per-square surface object, cleared and refilled by UpdateSurfaceObjectGrid on
                /// every Update.
                /// </summary>
                protected CSurfaceObject[]      m_apSurfaceObjectGrid;
            
                // Default Switch Control Settings
                protected SSwitchControlSettings m_pDefaultSwitchSettings = null;
            
                protected bool m_bPlaying = false; // Have We Started?
            
                // Grid Objects On This Level
                protected CPathFindingGrid m_pPlayerPathFinding = null; // Path Finding Around Obstructions
                protected CPathFindingGrid m_pTouchPathFinding = null; // Path Finding Around Obstructions
                /// <summary>
                /// Head of the doubly linked grid-object list. New objects are pushed at the front,
                /// so walking from here visits the newest object first.
                /// </summary>
                protected CGridObject m_pGridObjects = null;
                /// <summary>
                /// Head of a singly linked surface-object list; new entries are also pushed at the
                /// front.
                /// </summary>
                protected CSurfaceObject m_pSurfaceObjects = null;
            
                /// <summary>
                /// -1 means no per-level ambient sound was set, so the constructor plays the level
                /// style's ambient sound instead.
                /// </summary>
                protected int m_nAmbientSoundIndex = -1;
                /// <summary>
                /// Channel handle of the looping ambient sound; 0 means no channel was started and
                /// Delete has nothing to stop.
                /// </summary>
                protected uint m_nAmbientSound = 0;
                /// <summary>
                /// Channel handle of the looping freeze sound; 0 while no freeze loop is playing.
                /// </summary>
                protected uint m_hFreezeSound = 0;
                protected Colour m_cBackgroundColour = new Colour(0, 0, 128);
                protected uint						m_nLightingIndex = 0;
                /// <summary>
                /// -1 means StartPlaying uses the level style's music track rather than a per-level
                /// one.
                /// </summary>
                protected int						m_nMusicTrack = -1;
                protected uint						m_nWaterLevel = 0;
            
                /// <summary>
                /// Freeze countdown in seconds. Update only counts it down while it is above zero,
                /// so -1 means not frozen.
                /// </summary>
                protected float						m_fFreezeTimer = -1.0f;
                /// <summary>
                /// Delay in seconds before the block-fall sound starts; negative while no fall is
                /// pending.
                /// </summary>
                protected float						m_fBlockFallTimer = -1.0f;
                /// <summary>
                /// Time the block-fall sound may keep playing once started, after which it is faded
                /// and stopped; a negative value lets the sound run until it ends by itself.
                /// </summary>
                protected float						m_fBlockFallStopTimer = -1.0f;
                protected uint						m_nBlockFallSound = 0;
            
                protected CGameHUD					m_pHUD = null;
            
                protected CPlayerManager			m_pPlayerManager = null;
                protected CLevelManager				m_pLevelManager = null;
            
                protected SParticleEffectObject[]	m_apParticleEffects;
                protected CBackgroundProp			m_pBackgroundProps = null;
                
                protected SLevelStyleSettings       m_pLevelStyleSettings = null;
            
                protected SLight					m_pAmbientLight;
                protected SLight                    m_pAmbientLightShadow;
                protected SLight					m_pAmbientLightFrozen;
                protected SLightDirectional			m_pSunLight;
                protected SLightDirectional         m_pSunLightShadow;
            
                protected CPolarTouchControl		m_pTouchControl;

                /// <summary>
                /// Number of recorded moves that can still be undone, never above
                /// MAX_GRIDWORLD_ACTIONS.
                /// </summary>
                protected uint						m_nActionCount = 0;
                protected uint						m_nNextAction = 0; // Next Action Slot To Use
                /// <summary>
                /// Rises by one on each recorded move and falls by one on each undo; UndoLastAction
                /// asks every grid object to rewind to this value.
                /// </summary>
                protected uint						m_nCurrentActionID = 0;
                protected bool						m_bNewLVLFormat = false; // Previously, levels would be constructed through the game engine. This is not possible anymore, so this variable shows when we are paersing old-style levels instead.
            
                	// Target Marker Information...
	            protected uint						m_nPuzzleTargetCount = 0;
	            /// <summary>
	            /// Both puzzle counters are zeroed in every Update before grid objects update, then
	            /// raised by RegisterPuzzleTarget.
	            /// </summary>
	            protected uint						m_nPuzzleTargetsComplete = 0;
	
	            // Object Name Constants
	            private uint						HASH_MARKER_BOTTOMLEFT = 0xB81E751B;
	            private uint						HASH_MARKER_TOPRIGHT = 0x33888C7C;
	            /// <summary>
	            /// Entity-type and property-name hashes built with string.GetHashCode; the level
	            /// conversion compares them against the hashes stored in the scene data.
	            /// </summary>
	            private uint						HASH_backgroundshape = (uint)"backgroundshape".GetHashCode();
	            private uint						HASH_backgroundparticle = (uint)"backgroundparticle".GetHashCode();
	            private uint						HASH_GameObjectShape = (uint)"GameObjectShape".GetHashCode();
	            private uint						HASH_nObjectName = (uint)"nObjectName".GetHashCode();
	            private uint						HASH_v3Position = (uint)"v3Position".GetHashCode();
	            private uint						HASH_q4Rotation = (uint)"q4Rotation".GetHashCode();
	            private uint						HASH_Particle = (uint)"Particle".GetHashCode();

	            /// <summary>
	            /// Default camera: 45 degree elevation at distance 27.5 with a 30 degree field of
	            /// view.
	            /// </summary>
	            private SCameraSettings c_DefaultCameraSettings = new SCameraSettings
	            {
	                vTargetOffset    = Vector3.Zero,
	                fElevationDegrees = 45.0f,
	                fDistance         = 27.5f,
	                fFOV              = 30.0f
	            };
	            /// <summary>
	            /// Puzzle mode swaps in a lower, closer camera of 30 degrees elevation at distance
	            /// 25.
	            /// </summary>
	            private SCameraSettings c_PuzzleCameraSettings = new SCameraSettings
	            {
	                vTargetOffset    = Vector3.Zero,
	                fElevationDegrees = 30.0f,
	                fDistance         = 25.0f,
	                fFOV              = 30.0f
	            };
	
	
	            /// <summary>
	            /// Construction order matters. The level data must be converted before the extent
	            /// markers are searched. Settings are applied after the markers, so a level-size
	            /// setting wins over them. The flat grids, camera centre and path-finding grids are
	            /// created only after the size is final. Level shapes are added after path finding
	            /// exists, and the player manager's BeginGame runs near the end once lights and
	            /// sound are set up.
	            /// </summary>
	            public CGridWorld( object pLevel, SGridWorldResource pResource, SRenderSceneGraph pScene, CGameHUD pHUD, 
		                            CPlayerManager pPlayerManager, CLevelManager pLevelManager )
	            {	
		            // Init
		            m_pHUD = pHUD;
		            m_nAmbientSoundIndex = -1;
		            m_nAmbientSound = 0;
		            m_cBackgroundColour = new Colour(0,0,128);
		            m_nLightingIndex = 0;
		            m_nMusicTrack = -1;
		            m_nWaterLevel = 0;

		            m_fFreezeTimer = -1.0f;

		            m_fBlockFallTimer = -1.0f;
		            m_fBlockFallStopTimer = -1.0f;
		            m_nBlockFallSound = 0;

		            m_pPlayerManager = pPlayerManager;
		            m_pLevelManager = pLevelManager;

		            m_pBackgroundProps = null;

		            m_pLevelStyleSettings = null;

		            m_nActionCount = 0;
		            m_nNextAction = 0;
		            m_nCurrentActionID = 0;
		            m_bNewLVLFormat = false;
		            // Store Scene
		            m_pScene = pScene;

		            // Check For The Old *.LVL File Format
		            CheckAndConvertLVLFormat( pLevel );

		            // Init
		            m_nOriginOffsetX = 0;
		            m_nOriginOffsetZ = 0;
		            // Default 20 by 14 grid, kept when neither a top-right marker nor a level-size
		            // setting changes it.
		            m_nSizeX = 20;
		            m_nSizeZ = 14;
		            m_apSettings = null;
		            // Object set 0 and level style 0 stay in effect unless ApplySettings replaces
		            // them.
		            m_pGridObjTypes = CGlobalGameDataManager.g_GlobalGameData.GetGridObjectTypeList( 0 );
		
		            m_pLevelStyleSettings = CGameManager.g_GameManager.GetLevelStyleSettings( 0 );
		
		            // Use Passed In Resource?
		            if( pResource != null )
		            {
			            // Store
			            m_apSettings = pResource.apSettings;
		            }
		
		            // Find Marker Objects
		            FindMapExtentMarkers();
		
		            // Both managers receive this world before any level shape is added, so objects
		            // created during InitLevel can report enemies and the boss to them.
		            m_EnemyManager.Initialise(this);
		            m_BossManager.Initialise(this);

		            m_pPlayerManager.SetCurrentLevel(this);
		            m_pLevelManager.SetCurrentWorld(this);
		
		            // Init Camera Here
		            m_pCameraSettings = @c_DefaultCameraSettings;
					if(CGameManager.g_GameManager.GetGameMode() == EGameMode.EGAMEMODE_PUZZLE)
					{
						m_pCameraSettings = @c_PuzzleCameraSettings;
					}
		            // Init From Settings
		            if( m_apSettings != null )	
		            {
			            ApplySettings( m_apSettings );
		            }
		
		            // Initialise Grid
		            m_aGridTileTypes = new uint[m_nSizeX*m_nSizeZ];
		            m_aCollisionGrid = new uint[m_nSizeX*m_nSizeZ];
		            m_apObjectGrid = new CGridObject[m_nSizeX*m_nSizeZ];
		            m_apSurfaceObjectGrid = new CSurfaceObject[m_nSizeX*m_nSizeZ];

		            // Init Camera Settings
		            Vector3 vCentre;
		            // The camera is centred on the middle of the grid in world space, worked out
		            // from the origin offset and size.
		            GetCentre( out vCentre );
		            m_CameraManager.Initialise( m_pCameraSettings, ref vCentre, this );
		
		            // Clear Tutorial Stack
		            CTutorialManager.g_TutorialManager.ResetLevelInfo();
		
		            // Reset The Scrolling Background Manager
		            CScrollingBackgroundManager.g_ScrollingBackgroundManager.Reset();
		
		            // Calculate Touch Control Masks
		            m_pTouchControl = new CPolarTouchControl( this, CResourceManager.g_ResourceManager.GetGlobalResources().pTouchControl );
		
		            // Init Path Finding
		            InitPathFinding();
		            // Init Level
		            InitLevel();
		
		            // Init Lighting Settings
		            SLevelLightSettings pLightSettings = CGlobalGameDataManager.g_GlobalGameData.GetLightSettings( m_nLightingIndex );
		
		            // Create Ambient Light
		            m_pAmbientLight = LlLight.CreateAmbient( new Colour( pLightSettings.nAmbientR,
			                                                           pLightSettings.nAmbientG,
			                                                           pLightSettings.nAmbientB ) );
		            // Add To Scene
		            LlScene.LlRenderSceneAddLight( m_pScene, 1, m_pAmbientLight, false );
		            // Create Directional Sun-Light
		            m_pSunLight = LlLight.CreateDirectional( new Colour( pLightSettings.nDirectionalR,
			                                                               pLightSettings.nDirectionalG,
			                                                               pLightSettings.nDirectionalB ),
			                                                               pLightSettings.vDirection );
		            // Add To Scene
		            LlScene.LlRenderSceneAddLight( m_pScene, 1, m_pSunLight, false );
		
		            // Layer-2 lights use a quarter of each colour channel, so a directional
		            // channel of 200 becomes 50; integer division drops any remainder, so 3
		            // becomes 0.
		            m_pSunLightShadow = LlLight.CreateDirectional( new Colour( (byte)(pLightSettings.nDirectionalR /4),
			                                                               (byte)(pLightSettings.nDirectionalG /4),
			                                                               (byte)(pLightSettings.nDirectionalB /4) ),
			                                                               pLightSettings.vDirection );
		            // Add To Scene
		            LlScene.LlRenderSceneAddLight( m_pScene, 2, m_pSunLightShadow, false );
		
		            // Create Ambient Light
		            m_pAmbientLightShadow =	LlLight.CreateAmbient( new Colour( (byte)(pLightSettings.nAmbientR / 4),
			                                                            (byte)(pLightSettings.nAmbientG / 4),
			                                                            (byte)(pLightSettings.nAmbientB /4) ) );


		            LlScene.LlRenderSceneAddLight(m_pScene, 2, m_pAmbientLightShadow, false );
		
		            // Start Ambient Sound
		            if( m_nAmbientSoundIndex == -1 )
		            {
			            // With no per-level ambient index the style's ambient sound ID is played
			            // looping; otherwise the index from the settings is used.
			            m_nAmbientSound = LlSound.PlayEffect( CGlobalGameDataManager.g_GlobalGameData.GetAmbientSound( (uint)m_pLevelStyleSettings.nAmbientSoundID ),
				                                                1.0f, 1.0f, true, ESoundVolumeGroup.ESVG_AMBIENT_SOUND_EFFECTS, 0, false );
		            }
		            else
		            {
			            m_nAmbientSound = LlSound.PlayEffect( CGlobalGameDataManager.g_GlobalGameData.GetAmbientSound( (uint)m_nAmbientSoundIndex ),
				                                                1.0f, 1.0f, true, ESoundVolumeGroup.ESVG_AMBIENT_SOUND_EFFECTS, 0, false );
		            }
		
		            // Boss?
		            if( m_BossManager.BossActive() )
		            {
			            // A boss level shows boss lives instead of the level timer, and both the
			            // maximum and current lives start at the boss's life count.
			            m_pHUD.SetBossMaxLives( m_BossManager.GetBossLives() );
			            m_pHUD.SetBossLives( m_BossManager.GetBossLives() );
			            m_pHUD.SetUseTimer( false );
		            }
		            else
		            {
			            m_pHUD.SetUseTimer( true );
		            }
		
		
		            // Runs after the world is fully built, so the player manager sees a complete
		            // level.
		            m_pPlayerManager.BeginGame();
		
		            CScrollingBackgroundManager.g_ScrollingBackgroundManager.Start();

		            m_hFreezeSound = 0;
	            }
	
	            ~CGridWorld()
	            {
	            }
			
	            /// <summary>
	            /// Releases everything the world built: grid arrays, grid objects, surface objects,
	            /// props, particle effects, path finding and the ambient sound channel. After this
	            /// the arrays and path-finding grids are null, so Update and the grid queries must
	            /// not be called again.
	            /// </summary>
	            public void Delete()
	            {
		            // Delete All Associated Data
		            m_aGridTileTypes = null;
		            m_aCollisionGrid = null;
		            m_apObjectGrid = null;
		            m_apSurfaceObjectGrid = null;
		
		            // Destroy Touch Control Object
		            m_pTouchControl = null;
		            // Each next link is read before Delete is called on the current object, so the
		            // walk keeps going even if Delete clears that object's links.
		            CGridObject pObject, pNextObject;
		            // Destroy All Grid Objects
		            for( pObject = m_pGridObjects; pObject != null; pObject =pNextObject )
		            {
			            // Get Next Object
			            pNextObject = pObject.m_pNext;
			            // Destroy
			            pObject.Delete();
		            }
		
		            // Same save-next-then-delete walk as for grid objects, applied to the
		            // surface-object list.
		            CSurfaceObject pSurfaceObject, pNextSurfaceObject;
		
		            // Destroy All Surface Objects
		            for( pSurfaceObject = m_pSurfaceObjects; pSurfaceObject != null; pSurfaceObject = pNextSurfaceObject )
		            {
			            // Get Next Object
			            pNextSurfaceObject = pSurfaceObject.m_pNext;
			            // Destroy
			            pSurfaceObject.Delete();
		            }
			
		            // Delete Background Props
		            ClearBackgroundProps();
		            // Delete Particle Effects
		            if( m_apParticleEffects != null )
		            {
			            // InitLevel sized the particle array from the same nParticleCount, so the
			            // loop stays inside it; null slots are instances that had no effect.
			            for( uint i=0 ; i< m_pLevel.nParticleCount ; i++ )
			            {
				            if( m_apParticleEffects[i] != null )
				            {
					            LlParticleSystem.DestroyEffect( m_apParticleEffects[i] );
					            m_apParticleEffects[i] = null;
				            }
			            }
			            m_apParticleEffects = null;
		            }
			
		            TerminatePathFinding();
		            if( m_pDefaultSwitchSettings != null )
		            {
			            m_pDefaultSwitchSettings = null;
		            }
		
		            // A zero handle means no ambient channel was started, so there is nothing to
		            // stop.
		            if (m_nAmbientSound != 0)
                    {
                        LlSound.ChannelStop(m_nAmbientSound);
                    }
		
                    // Converted level data was built by this world, so the reference is dropped
                    // here together with everything else.
                    if (m_bNewLVLFormat)
                    {
                        m_pLevel = null;
                    }
	            }
	
				/// <summary>
				/// Pushes onto the front of the doubly linked list and clears the new head's back
				/// link. The object must not already be in the list, or the links would form a
				/// cycle.
				/// </summary>
				public void AddGridObject( CGridObject pObject )
		        {
			        if( m_pGridObjects != null )
			        {
				        pObject.m_pNext = m_pGridObjects;
				        m_pGridObjects.m_pPrev = pObject;
			        }
			        else
			        {
				        pObject.m_pNext = null;
			        }
			        m_pGridObjects = pObject;
			        pObject.m_pPrev = null;			
		        }
		
		        /// <summary>
		        /// Unlinks from any position and clears both links. The head case also moves
		        /// m_pGridObjects. The collision grid is not changed here.
		        /// </summary>
		        public void RemoveGridObject( CGridObject pObject )
		        {
			        // If Object Is First In List Then We Need To Update The Anchor
			        if(pObject == m_pGridObjects)
			        {
				        // Is There More Than One Object?
				        if(pObject.m_pNext != null)
				        {
					        pObject.m_pNext.m_pPrev = null;
				        }
				
				        m_pGridObjects = pObject.m_pNext;
			        }
			        else 
			        {
				        // If we have a backwards link then we are somewhere in the middle of the
				        // list, so go set next to the objects next
				        if( pObject.m_pPrev != null )
				        {
					        pObject.m_pPrev.m_pNext = pObject.m_pNext;
				        }
				
				        // If we have a next object, then set it's backwards link to the previous
				        // object in the list. Otherwise we are the last object, so set the 
				        // pointer to null.
				        if(pObject.m_pNext != null)
				        {
					        pObject.m_pNext.m_pPrev = pObject.m_pPrev;
				        }		
			        }
			        // Make Sure Pointers Are Cleaned Up
			        pObject.m_pPrev = null;
			        pObject.m_pNext = null;	
		        }
			
		        /// <summary>
		        /// Sets the playing flag that lets Update drive the enemy manager, starts the HUD
		        /// timer when a HUD exists and plays the level's music track.
		        /// </summary>
		        public void StartPlaying()
		        {
			        m_bPlaying = true;
			        // Start Game HUD Timer
			        if(m_pHUD != null)
			        {
			            m_pHUD.StartTimer();
			        }
			        // Start Music
			        int nTrackID = m_pLevelStyleSettings.nMusicTrackID;
			        // A per-level music setting overrides the track given by the level style.
			        if( m_nMusicTrack != -1 )
			        {
				        nTrackID = m_nMusicTrack;
			        }
			
			        CMusicManager.g_MusicManager.Play( EMusicChannel.ECHANNEL_MUSIC, nTrackID );
		        }
		
		        /// <summary>
		        /// Steps the world by fTimeDelta seconds in a fixed order: timers and HUD first,
		        /// then camera and surface objects, then a full rebuild of collision and path
		        /// finding, then each enabled grid object against that fresh grid. Dead objects are
		        /// removed last, so nothing is deleted while the update walk is still running.
		        /// </summary>
		        public void Update( float fTimeDelta )
		        {
			        // Freeze Time Out?
			        if( m_fFreezeTimer > 0.0f )
			        {
				        // The freeze ends on the frame the countdown crosses zero;
				        // FreezeWorld(false) then restores music pitch, props and sound.
				        m_fFreezeTimer -= fTimeDelta;
				        if( m_fFreezeTimer <= 0.0f )
				        {
					        FreezeWorld( false );
				        }
			        }

			    // Block Fall?
			        if( m_fBlockFallTimer > 0.0f )
			        {
				        // The fall sound starts on the frame this delay crosses zero. The stop
				        // countdown below sits in the else branch, so it only runs once the delay
				        // has finished.
				        m_fBlockFallTimer -= fTimeDelta;
				        if( m_fBlockFallTimer <= 0.0f )
				        {
					        m_nBlockFallSound = m_pHUD.PlaySound( EGameHUDSFX.EGH_SFX_BLOCKS_FALL, false );
				        }
			        }
			        else if( m_nBlockFallSound != 0 ) // Playing fall sound?
			        {
				        // Has It Stopped?
				        if( !LlSound.ChannelIsPlaying( m_nBlockFallSound ) )
				        {
					        // The channel ended by itself, so the handle is cleared and no stop is
					        // needed.
					        m_nBlockFallSound = 0;
				        }
				        else
				        {
					        // Count Down To Start Of End
					        if( m_fBlockFallStopTimer > 0.0f )
					        {
						        // Counts down only while a stop time is set; with -1, as for cage
						        // blocks, the sound plays to its natural end.
						        m_fBlockFallStopTimer -= fTimeDelta;
						        if( m_fBlockFallStopTimer > 0.0f )
						        {
							        // if < 0.25 then fade out
							        float fVolume = 1.0f;
							        // The last quarter second fades linearly: 0.1 seconds left
							        // gives volume 0.4, and 0.25 or more stays at 1.0.
							        if( m_fBlockFallStopTimer < 0.25f )
							        {
								        fVolume = m_fBlockFallStopTimer * 4.0f;
							        }
							        LlSound.ChannelSetVolume( m_nBlockFallSound, fVolume );
						        }
						        else
						        {
							        // Stop The Sound
							        LlSound.ChannelStop( m_nBlockFallSound );
							        m_nBlockFallSound = 0;
						        }
					        }
				        }
			        }

			    // Update HUD
			        uint nPlayer = 0;
			        // Only player 0 is mirrored into the HUD here.
			        m_pHUD.SetPlayerLives(  nPlayer, m_pPlayerManager.GetNumberOfLives( nPlayer ) );
			        m_pHUD.SetPlayerState(  nPlayer, m_pPlayerManager.GetPlayerState(  nPlayer ) );
			        m_pHUD.SetPlayerMoves(  nPlayer, m_pPlayerManager.GetPlayerMoves(  nPlayer ) );
			
			        // GetPlayer can return null, for example before the player is spawned, so the
			        // position is only sent when a player exists.
			        CPlayer pPlayer = GetPlayer( nPlayer );
			        if( pPlayer != null )
			        {
				        Vector3 vPos;
				        pPlayer.GetWorldPosition( out vPos );
				        m_pHUD.SetPlayerPosition( nPlayer, ref vPos );
			        }
			
			
			        if( m_BossManager.BossActive() )
			        {
				        m_pHUD.SetBossLives( m_BossManager.GetBossLives() );
			        }
			
			
			        // Update Enemy Manager
			        if( m_bPlaying )
			        {
				        // Enemies only act once StartPlaying has set the playing flag; camera and
				        // objects still update before that.
				        m_EnemyManager.Update( fTimeDelta );
			        }
			
			        // Update Camera Manager
			        m_CameraManager.Update( fTimeDelta );
			
			        // Update Surface Objects
			        CSurfaceObject pSurfaceObject = m_pSurfaceObjects;
			        // Every surface object updates first. Each animated one then pushes its
			        // transform to the static decal renderer, so with several animated surfaces
			        // the last in the list decides it.
			        while( pSurfaceObject != null )
			        {
				        // Update
				        pSurfaceObject.Update( fTimeDelta );
				
				        if( pSurfaceObject.IsAnimated() )
				        {
					        Matrix4 mTransform = pSurfaceObject.GetSurfaceTransform();
					        CDecalRenderer.g_DecalRenderer.SetStaticDecalTransform( ref mTransform );
				        }
				        // Move On
				        pSurfaceObject = pSurfaceObject.m_pNext;
			        }

                    // Update Touch Control
			        m_pTouchControl.Update();

                    // Update Surface Objects
			        UpdateSurfaceObjectGrid();

                    // Update Grid Objects
			        UpdateGridObjectCollision();
			        // The touch target is set after UpdateGridObjectCollision because that rebuild
			        // calls Reset on both path-finding grids, and path finding is then updated
			        // with the new targets and obstructions.
			        CGridObject pObject;

                    // Update Touch Control (Again, After Collsion Updated)
			        UpdateTouchInput();
			        // Update Path Finding
			        UpdatePathFinding();
			        // Update Background Props
			        UpdateBackgroundProps( fTimeDelta );
			        // Update Scrolling Background Manager
			        CScrollingBackgroundManager.g_ScrollingBackgroundManager.Update( fTimeDelta );
			        // Update Particle Effects
			        UpdateParticleEffects();

                    // Puzzle Targets Cleared?
			        m_nPuzzleTargetCount = 0;
			        // Zeroed here, before the object updates below, so AllPuzzleTargetsComplete
			        // only sees RegisterPuzzleTarget calls made after this point in the frame.
			        m_nPuzzleTargetsComplete = 0;
			        for( pObject = m_pGridObjects ; pObject != null ; pObject = pObject.m_pNext )
			        {
				        // Each enabled object leaves the collision grid before it updates and
				        // re-enters afterwards. While it updates, its old squares are not counted,
				        // and objects updated after it in the same frame see its new squares.
				        if( !pObject.m_bDisabled )
				        {
					        // Remove From Collision Grid
					        RemoveFromCollisionGrid( pObject );
					        // Update
					        pObject.Update( fTimeDelta );
					        // Add To Collision Grid
					        AddToCollisionGrid( pObject );
				        }
			        }
			        // Now Clean Up Dead Objects
			        pObject = m_pGridObjects;
			        // Dead objects are unlinked here by hand rather than through RemoveGridObject.
			        // The next pointer is saved first because the object is deleted at the end of
			        // each pass.
			        while( pObject != null )
			        {
				        // Get Next
				        CGridObject pNextObject = pObject.m_pNext;
				        // Destroy Marked Objects
				        if( pObject.m_bDead )
				        {
					        // Was This The First Object In The List?
					        if(pObject == m_pGridObjects)
					        {
						        // Removing the head moves the anchor to the next object, which
						        // then has no predecessor.
						        m_pGridObjects = pNextObject;
						        // Need To Update The Following Object?
						        if( pNextObject != null )
						        {
							        pNextObject.m_pPrev = null;
						        }
					        }
					        else
					        {
						        // Update Previous Object To Skip Deleted
						        if( pNextObject != null )
						        {
							        // Middle and tail removals join the neighbours on both sides
							        // around the dead object.
							        pNextObject.m_pPrev = pObject.m_pPrev; // NOW POINTS TO OUR PREVIOUS OBJECT
						        }
						        // Set The Previous Object To Skip Deleted
						        if( pObject.m_pPrev != null )
						        {
							        pObject.m_pPrev.m_pNext = pNextObject;
						        }
					        }
					        // Inform Enemy Manager If Enemy
					        if( (pObject.GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_SPAWN) != 0 )
					        {
						        // Spawn-flagged objects are cast to CBasicEnemy, so any object
						        // carrying that flag must be a CBasicEnemy or derive from it.
						        m_EnemyManager.InformOfKilledEnemy((CBasicEnemy)pObject );
					        }
					        // See If Player Was Killed
					        if( pObject.GetType() == EGridObjectType.EGOT_PLAYER )
					        {
						        // The player manager learns of a player's death only at this
						        // cleanup step, not at the moment the object was marked dead.
						        m_pPlayerManager.InformPlayerDied( (CPlayer)pObject );
					        }
					        
					        // Clear Out Of Object Grid
					        RemoveFromCollisionGrid( pObject );
					        // Now Delete
					        pObject.Delete();
				        }
				        pObject = pNextObject;
			        }
		        }
		
		        /// <summary>
		        /// Disabled objects are skipped in 3D rendering, while Render2D below draws every
		        /// object whatever its disabled flag.
		        /// </summary>
		        public void Render()
		        {
			        // Render All Grid Objects
			        CGridObject pObject;
			        for( pObject = m_pGridObjects ; pObject != null ; pObject = pObject.m_pNext )
			        {
				        if( !pObject.m_bDisabled )
				        {
					        pObject.Render();
				        }
			        }
		        }
		
		        /// <summary>
		        /// Walks the whole list newest first, with no disabled check.
		        /// </summary>
		        public void Render2D()
		        {
			        // Render All Grid Objects
			        CGridObject pObject;
			        for( pObject = m_pGridObjects ; pObject != null ; pObject = pObject.m_pNext )
			        {
				        pObject.Render2D();
			        }
		        }
		
		        /// <summary>
		        /// Applies the direction flags before the bounds check. Flags combine, and UP adds
		        /// to Z while DOWN subtracts, so LEFT|UP with nDist 2 from (5,5) tests (3,7).
		        /// Opposite flags cancel out.
		        /// </summary>
		        public bool GetGridPosInLevel( int nGridPosX, int nGridPosZ, uint nDirFlags=0, int nDist=1 )
		        {
			        bool bReturn = false;
			        // Work Out The Direction
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_LEFT ) != 0 )
			        {
				        nGridPosX -= nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_RIGHT ) != 0 )
			        {
				        nGridPosX += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_UP ) != 0 )
			        {
				        nGridPosZ += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_DOWN ) != 0 )
			        {
				        nGridPosZ -= nDist;
			        }
			
			        // Check
			        if( nGridPosX >= 0 && nGridPosX < m_nSizeX &&
				        nGridPosZ >= 0 && nGridPosZ < m_nSizeZ )
			        {
				        bReturn = true;
			        }
			
			        return bReturn;
		        }

		        /// <summary>
		        /// Squares outside the grid always report blocked. Inside, a square is blocked when
		        /// its collision count is non-zero, and that count includes the wall tiles added
		        /// during the rebuild.
		        /// </summary>
		        public bool GetGridCollision( int nGridPosX, int nGridPosZ, uint nDirFlags=0, int nDist=1 )
		        {
			        bool bReturn = true;
			        // Work Out The Direction
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_LEFT ) != 0 )
			        {
				        nGridPosX -= nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_RIGHT ) != 0 )
			        {
				        nGridPosX += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_UP ) != 0 )
			        {
				        nGridPosZ += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_DOWN ) != 0 )
			        {
				        nGridPosZ -= nDist;
			        }
			
			        // Check
			        if( nGridPosX >= 0 && nGridPosX < m_nSizeX &&
				        nGridPosZ >= 0 && nGridPosZ < m_nSizeZ )
			        {
				        // The flat index is laid out by X first: with m_nSizeZ 14, square (3,5) is
				        // 3*14+5 = 47.
				        int nIndex = nGridPosX * (int)m_nSizeZ + nGridPosZ;
				        bReturn = (m_aCollisionGrid[ nIndex ] != 0);
			        }
			
			        return bReturn;
		        }
		
		
		        /// <summary>
		        /// Returns the single recorded occupant of the offset square, or null off the grid
		        /// or when it is empty. Other objects sharing the square are not returned.
		        /// </summary>
		        public CGridObject GetObjectOnGrid( int nGridPosX, int nGridPosZ, uint nDirFlags=0, int nDist=1 )
		        {
			        CGridObject pReturn = null;
			        // Work Out The Direction
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_LEFT ) != 0 )
			        {
				        nGridPosX -= nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_RIGHT ) != 0 )
			        {
				        nGridPosX += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_UP ) != 0 )
			        {
				        nGridPosZ += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_DOWN ) != 0 )
			        {
				        nGridPosZ -= nDist;
			        }
			
			        // Check
			        if( nGridPosX >= 0 && nGridPosX < m_nSizeX &&
				        nGridPosZ >= 0 && nGridPosZ < m_nSizeZ )
			        {
				        int nIndex = nGridPosX * (int)m_nSizeZ + nGridPosZ;
				        pReturn = m_apObjectGrid[ nIndex ];
			        }
			
			        return pReturn;
		        }
		
		        /// <summary>
		        /// Off-grid squares read as ETT_NORMAL; only in-grid squares return their stored
		        /// tile type.
		        /// </summary>
		        public ETileType GetGridTileType( int nGridPosX, int nGridPosZ, uint nDirFlags=0,  int nDist=1 )
		        {
			        ETileType eReturn = ETileType.ETT_NORMAL;
			        // Work Out The Direction
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_LEFT ) != 0 )
			        {
				        nGridPosX -= nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_RIGHT ) != 0 )
			        {
				        nGridPosX += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_UP ) != 0 )
			        {
				        nGridPosZ += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_DOWN ) != 0 )
			        {
				        nGridPosZ -= nDist;
			        }
			
			        // Check
			        if( nGridPosX >= 0 && nGridPosX < m_nSizeX &&
				        nGridPosZ >= 0 && nGridPosZ < m_nSizeZ )
			        {
				        int nIndex = nGridPosX * (int)m_nSizeZ + nGridPosZ;
				        eReturn = (ETileType)m_aGridTileTypes[ nIndex ];
			        }
			
			        return eReturn;
		        }
		
		
		        /// <summary>
		        /// Builds a flag set for one square: the recorded occupant's filter flags, plus
		        /// EGOCF_WALL for wall tiles.
		        /// </summary>
		        public uint GetGridContents( int nGridPosX, int nGridPosZ, uint nDirFlags=0, int nDist=1 )
		        {
			        uint nReturn = 0;
			
			        if( GetGridPosInLevel( nGridPosX, nGridPosZ, nDirFlags, nDist ) )
			        {
				        // Baddies In Tile?
				        CGridObject pObject = GetObjectOnGrid( nGridPosX, nGridPosZ, nDirFlags, nDist );
				        if( pObject != null )
				        {
					        nReturn |= pObject.GetFilter();
				        }
				
				        // Wall In Tile?
				        ETileType eTileType = GetGridTileType( nGridPosX, nGridPosZ, nDirFlags, nDist );
				        switch( eTileType )
				        {
				        case ETileType.ETT_WALL:
					        nReturn |= (uint)EGridObjectCollisionFlags.EGOCF_WALL;
					        break;
				        default:
					        break;
				        }
			        }
			        else
			        {
				        // Outside the grid both the wall and gap flags are reported together.
				        nReturn |= (uint)( EGridObjectCollisionFlags.EGOCF_WALL | EGridObjectCollisionFlags.EGOCF_GAP );
			        }
			
			        return nReturn;
		        }
		
		
		        /// <summary>
		        /// Writes a tile type. Positions out of range and ETT_NOT_USED are ignored. Exit
		        /// tiles also report their position to the level manager, and help tiles register a
		        /// marker with the tutorial manager.
		        /// </summary>
		        public void SetGridTileType( ETileType eType, int nPosX, int nPosZ, uint nHash=0 )
		        {
			        if( nPosX >= 0 && nPosX < m_nSizeX && nPosZ >= 0 && nPosZ < m_nSizeZ ) // Within Bounds?
			        {
				        // Ignore Not Used Tiles
				        if( eType != ETileType.ETT_NOT_USED )
				        {
					        // A later call for the same square overwrites the earlier type, so
					        // footprints and tile markers applied afterwards win.
					        int nIndex = nPosX * (int)m_nSizeZ + nPosZ;
					        m_aGridTileTypes[nIndex] = (uint)eType;
					        switch( eType )
					        {
					        case ETileType.ETT_EXIT :
						        m_pLevelManager.SetExitPosition( nPosX, nPosZ );
						        break;
					        case ETileType.ETT_HELP:
						        // Add To The Tutorial Manager - If It Fails (To Many, Or Error) Clear
						        if( !CTutorialManager.g_TutorialManager.AddLevelMarker( nPosX, nPosZ, nHash, this ) )
						        {
							        // When the tutorial manager refuses the marker, the square
							        // falls back to tile value 0.
							        m_aGridTileTypes[nIndex] = 0;
						        }
						        break;
					        default :
						        break;
					        }
				        }
			        }
		        }
		
		        /// <summary>
		        /// Inside the grid this returns the square's surface object from the last rebuild.
		        /// Outside it returns the first animated surface object in the list, or null when
		        /// there is none.
		        /// </summary>
		        public CSurfaceObject GetGridSurfaceObject( int nGridPosX, int nGridPosZ )
		        {
			        if( nGridPosX >= 0 && nGridPosX < m_nSizeX && nGridPosZ >= 0 && nGridPosZ < m_nSizeZ )
			        {
				        int nIndex = nGridPosX * (int)m_nSizeZ + nGridPosZ;
				        return m_apSurfaceObjectGrid[nIndex];
			        }
			        else
			        {
				        CSurfaceObject pObject;
				        // List order is newest first, so the most recently created animated
				        // surface wins.
				        for( pObject = m_pSurfaceObjects ; pObject != null ; pObject = pObject.m_pNext )
				        {
					        if( pObject.IsAnimated() )
					        {
						        return pObject;
					        }
				        }
				        return null;
			        }
		        }
		
		        /// <summary>
		        /// True when the count is two or more, which also happens when a single object
		        /// stands on a wall tile, since walls add one to the count.
		        /// </summary>
		        public bool CheckMultipleObjects( int nGridPosX, int nGridPosZ )
		        {
			        // Within Bounds?
			        if( nGridPosX >= 0 && nGridPosX < m_nSizeX && nGridPosZ >= 0 && nGridPosZ < m_nSizeZ )
			        {
				        int nIndex = nGridPosX * (int)m_nSizeZ + nGridPosZ;
				        if( m_aCollisionGrid[ nIndex ] > 1 )
				        {
					        return true;
				        }
			        }
			        return false;
		        }
		
		        /// <summary>
		        /// Looks the type up in the level's current object set, falling back through its
		        /// base lists.
		        /// </summary>
		        public SGridObjectTypeInfo FindGridObjectTypeInfo( EGridObjectType eType )
		        {
			        return FindGridObjectTypeInfo( eType, m_pGridObjTypes );
		        }
		
		        /// <summary>
		        /// Answers come from the player path-finding grid, whose target is the player's
		        /// square set during the collision rebuild.
		        /// </summary>
		        public EGridDir GetDirTowardsPlayer( int nPosX, int nPosZ, uint nMaxDistance=0 )
		        {
			        return m_pPlayerPathFinding.GetDirectionTowards( nPosX, nPosZ, nMaxDistance );
		        }
		
		        public EGridDir GetDirAwayFromPlayer( int nPosX, int nPosZ, uint nMaxDistance=0 )
		        {
			        return m_pPlayerPathFinding.GetDirectionAway( nPosX, nPosZ, nMaxDistance );
		        }
			
		        /// <summary>
		        /// Applies the same direction offsets as the grid queries before asking the player
		        /// path-finding grid whether the square is cut off.
		        /// </summary>
		        public bool IsPositionIsolatedFromPlayer( int nPosX, int nPosZ, uint nDirFlags=0, int nDist=1 )
		        {
			        // Work Out The Direction
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_LEFT ) != 0 )
			        {
				        nPosX -= nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_RIGHT ) != 0 )
			        {
				        nPosX += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_UP ) != 0 )
			        {
				        nPosZ += nDist;
			        }
			        if( ( nDirFlags & (uint)EGridCollisionFlags.EGCF_DIR_DOWN ) != 0 )
			        {
				        nPosZ -= nDist;
			        }
			        return m_pPlayerPathFinding.IsPositionIsolated( nPosX, nPosZ );
		        }
		
		        public EGridDir GetDirTowardsTouch( int nPosX, int nPosZ, uint nMaxDistance=0 )
		        {
			        return m_pTouchPathFinding.GetDirectionTowards( nPosX, nPosZ, nMaxDistance );
		        }
		
		        public SRenderSceneGraph GetRenderScene()
		        {
			        return m_pScene;
		        }
			
		        public CPlayer GetPlayer( uint nPlayer )
		        {
			        return m_pPlayerManager.GetPlayer( nPlayer );
		        }
		
		        /// <summary>
		        /// Finds the level shape instance whose name hash matches, turns its world
		        /// translation into grid coordinates, clears that square and creates the player
		        /// there. Returns null when no instance carries the hash.
		        /// </summary>
		        public CPlayer SpawnPlayer( uint nHash )
		        {
			        // Get Player Details
			        SGridObjectTypeInfo pInfo = FindGridObjectTypeInfo( EGridObjectType.EGOT_PLAYER );
			
			        // Loop Through Level Looking For Player Shape
			        SLevelShapeInstance pInstance;
			        for( uint i=0 ; i<m_pLevel.nShapeCount ; i++ )
			        {
				        pInstance = m_pLevel.apShapeInstances[i];
				        if( pInstance.nHash == nHash )
				        {
					        // Found It, So Calculate Grid Position
					        Vector3 pos;
					        Matrix4 mPos = pInstance.mPos;
					        LlMath.Matrix4GetTranslation( out pos, ref mPos );
					        // Grid position truncates the world coordinate then subtracts the
					        // origin, so X 3.7 with an offset of -10 gives 13.
					        int nPosX = (int)pos.X - m_nOriginOffsetX;
					        int nPosZ = (int)pos.Z - m_nOriginOffsetZ;
					
					        // Check For Existing Object (Multi Player Fix)
					        CPlayer pPlayer = null;
					
					        bool bForceMove = false;
					        if( CGameManager.g_GameManager.GetGameMode() == EGameMode.EGAMEMODE_SURVIVAL && CSurvivorModeManager.g_SurvivorModeManager.GetNumberOfPlayers() > 1 )
					        {
						        // Multiplayer Survival Mode Will Stack Players
						        bForceMove = false;
					        }
					
					        if( bForceMove )
					        {
						        // Create New
						        pPlayer = (CPlayer)CreateGridObject( pInfo, nPosX, nPosZ, m_pScene, pInstance );
					        }
					        else
					        {
						        // Is There An Object There?
						        CGridObject pObject = GetObjectOnGrid( nPosX, nPosZ, 0, 1 );
						        // Occupants with the no-kill flag stay put, and the player is
						        // created on top of them.
						        if( pObject != null && (pObject.GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_NOKILL ) == 0 )
						        {
							        // Force Removal (Kill Enemies, Move Pickups/Presents)
							        RemoveFromCollisionGrid( pObject );
							        if( (pObject.GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_SPAWN) != 0 )
							        {
								        pObject.Hit( null, EGridDir.EGD_NONE, 1 );
							        }
							        else
							        {
								        pObject.m_bDead = true; // For Pickup/Present Blocks
							        }
						        }
						        // Create Player
						        pPlayer = (CPlayer)CreateGridObject( pInfo, nPosX, nPosZ, m_pScene, pInstance );
					        }  

					        // Only the first instance with a matching hash is used; the method
					        // returns as soon as it has tried to create the player.
					        return pPlayer;
				        }
			        }
			        return null;
		        }
		
		        /// <summary>
		        /// True when any level shape instance carries the name hash; it does not check
		        /// whether the square is free.
		        /// </summary>
		        public bool IsPlayerSpawnPointAvailable( uint nHash )
		        {
			        SLevelShapeInstance pInstance;
			        for( uint i=0 ; i<m_pLevel.nShapeCount ; i++ )
			        {
				        pInstance = m_pLevel.apShapeInstances[i];
				        if( pInstance.nHash == nHash )
				        {
					        return true;
				        }
			        }
			        return false;
		        }
		
		
		        /// <summary>
		        /// The activating player is the one given, or else player 0 if standing on the
		        /// pickup's own square. Returns true whenever a player was found, including for
		        /// pickup types with no effect here.
		        /// </summary>
		        public bool CheckPickupActivation( CPickupBlock pPickup, CPlayer pPickedUpBy=null )
		        {
			        // Is Player On The Grid?
			        CPlayer pPickupPlayer = null;
			        int nPosX = pPickup.GetGridPosX();
			        int nPosZ = pPickup.GetGridPosZ();
			        if( pPickedUpBy != null )
			        {
				        // Picked Up
				        pPickupPlayer = pPickedUpBy;
			        }
			        else
			        {
				        // Pushed (Old)
				        uint nPlayer = 0;
				        // This fallback only checks player 0, so other players only activate
				        // pickups through pPickedUpBy.
				        CGridObject pObject = (CGridObject)GetPlayer( nPlayer );
				        if( pObject != null && pObject.GetGridPosX() == nPosX && pObject.GetGridPosZ() == nPosZ )
				        {
					        // Found Player
					        pPickupPlayer = (CPlayer)pObject;
				        }
			        }
			        // Do Something With Players
			        if( pPickupPlayer != null )
			        {
				        // Activate
				        switch( (EPickupType)pPickup.GetPickupType() )
				        {
				        case EPickupType.EPT_FREEZE:
					        // Freeze - TickTime Twice The Speed (10 Seconds Total)
					        FreezeWorld( true, 10.0f, pPickupPlayer );
					        break;
				        case EPickupType.EPT_TIME_PLUS:
					        // Time +15 ( Icon Glow Time 1.0f )
					        Vector3 vTimeIconPosition;
					        pPickup.GetWorldPosition( out vTimeIconPosition );
					        m_pHUD.AddTime( 15.0f, ref vTimeIconPosition );
					        break;
				        case EPickupType.EPT_X2:
					        // 2X Display Time ( Icon Glow Time 1.0f )
					        Vector3 vX2IconPosition;
					        pPickup.GetWorldPosition( out vX2IconPosition );
					        m_pHUD.SetPlayerLevelScoreMultiplier( pPickupPlayer.GetPlayerNumber(), 
							                                      2, ref vX2IconPosition );
					        break;
				        case EPickupType.EPT_FISH:
					        break;
				        default:
					        break;
				        }
				        // True means a player was matched, not that any effect was applied.
				        return true;
			        }
			        return false;
		        }
		
		        /// <summary>
		        /// Public form with no level instance, so the new object gets instance hash 0. An
		        /// unknown type returns null without creating anything.
		        /// </summary>
		        public CGridObject CreateGridObject( EGridObjectType eType, int nPosX, int nPosZ )
		        {
			        // Look Up Type Info
			        SGridObjectTypeInfo pInfo = FindGridObjectTypeInfo( eType );
			        if( pInfo != null )
			        {
				        return CreateGridObject( pInfo, nPosX, nPosZ, m_pScene, null );
			        }
			        return null;
		        }
		
		        /// <summary>
		        /// Creates the surface object and pushes it onto the front of the surface list; the
		        /// surface grid only includes it from the next Update rebuild.
		        /// </summary>
		        public CSurfaceObject CreateSurfaceObject( SSurfaceObjectInfo pInfo, SShape pShape, int nPosX, int nPosZ )
		        {
			        // Create
			        CSurfaceObject pObject = new CSurfaceObject( nPosX, nPosZ, pInfo, pShape, this );
			        // Link
			        pObject.m_pNext = m_pSurfaceObjects;
			        m_pSurfaceObjects = pObject;
			        return pObject;
		        }
		
		        /// <summary>
		        /// Unlinks from the singly linked list, then calls Delete on the object.
		        /// </summary>
		        public void DestroySurfaceObject( CSurfaceObject pSurfaceObject )
		        {
			        // Clear For Search
			        if( pSurfaceObject == m_pSurfaceObjects )
			        {
				        m_pSurfaceObjects = m_pSurfaceObjects.m_pNext;
			        }
			        else
			        {
				        CSurfaceObject pObject, pLastObject;
				        // pObject trails one link behind pLastObject, so when pLastObject is the
				        // target its predecessor can skip past it.
				        for( pObject = m_pSurfaceObjects, pLastObject = pObject.m_pNext ;
					        pLastObject != null ;
					        pObject = pLastObject, pLastObject = pObject.m_pNext )
				        {
					        if( pLastObject == pSurfaceObject )
					        {
						        // Set Next Object From Searched Object
						        pObject.m_pNext = pLastObject.m_pNext;
					        }
				        }
			        }
			        // Delete
			        pSurfaceObject.Delete();
			        // Clear
			        pSurfaceObject = null;
		        }

                /// <summary>
                /// Linear search of the grid-object list. Null, dead or unlinked objects are
                /// invalid, which lets UndoLastAction ignore entries whose object has gone.
                /// </summary>
                public bool CheckValidGridObject(CGridObject pObjectCheck)
                {
                    if (pObjectCheck != null)
                    {
                        for (CGridObject pObject = m_pGridObjects; pObject != null; pObject = pObject.m_pNext)
                        {
                            if ((pObjectCheck == pObject) && (!pObject.m_bDead))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
		
				/// <summary>
				/// Only collidable objects count. For each in-bounds square the object occupies,
				/// the collision count goes up by one and the recorded occupant may change.
				/// </summary>
				public void AddToCollisionGrid( CGridObject pObject )
		        {
			        // Only If Collidable
			        if( pObject.IsCollidable() )
			        {
				        // Add To Grid
				        int nPosX, nPosZ;
				        // Squares outside the grid are skipped, so an object partly off the edge
				        // only registers its in-grid part.
				        for( uint i=0 ; i<pObject.GetNumberOfSquaresOccupied() ; i++ )
				        {
					        pObject.GetOccupiedSquare( out nPosX, out nPosZ, i );
					        // Within Bounds?
					        if( nPosX >= 0 && nPosX < m_nSizeX && nPosZ >= 0 && nPosZ < m_nSizeZ )
					        {
						        // Should It Replace The Current Entry?
						        int nIndex = nPosX * (int)m_nSizeZ + nPosZ;
						        // The object becomes the recorded occupant when the square was
						        // empty, when this is its first square and it is not a foot
						        // switch, or when the current occupant is a foot switch. A foot
						        // switch therefore only claims an empty square or one held by
						        // another foot switch, and anything else on it replaces it.
						        if( m_aCollisionGrid[nIndex] == 0 ||
                                    ( i == 0 && (pObject.GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_FOOTSWITCH) == 0 ) ||
                                    ( m_apObjectGrid[nIndex] != null && (m_apObjectGrid[nIndex].GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_FOOTSWITCH) != 0 ) )
						        {
							        m_apObjectGrid[nIndex] = pObject;
							        // Player Target?
							        if( pObject.GetType() == EGridObjectType.EGOT_PLAYER )
							        {
								        // These path-finding updates only happen when the object
								        // becomes the recorded occupant: a player square becomes
								        // the player-finding target, and an obstruction blocks
								        // both grids.
								        m_pPlayerPathFinding.SetTargetPosition( nPosX, nPosZ );
							        }
							        // Obstruction?
							        else if( pObject.IsObstruction() )
							        {
								        m_pPlayerPathFinding.SetObstruction( nPosX, nPosZ );
								        m_pTouchPathFinding.SetObstruction( nPosX, nPosZ );
							        }
						        }
						        // Add Collision
						        m_aCollisionGrid[ nIndex ]++;
					        }
				        }
			        }
		        }
		
		        /// <summary>
		        /// Undoes AddToCollisionGrid square by square for collidable objects. The occupant
		        /// slot is cleared only if it still holds this object.
		        /// </summary>
		        public void RemoveFromCollisionGrid( CGridObject pObject )
		        {
			        // Only If Collidable
			        if( pObject.IsCollidable() )
			        {
				        int nPosX=0,nPosZ=0;
				        for( uint i=0 ; i<pObject.GetNumberOfSquaresOccupied() ; i++ )
				        {
					        pObject.GetOccupiedSquare( out nPosX, out nPosZ, i );
					        // Within Bounds?
					        if( nPosX >= 0 && nPosX < m_nSizeX && nPosZ >= 0 && nPosZ < m_nSizeZ )
					        {
						        int nIndex = nPosX * (int)m_nSizeZ + nPosZ;
						        // Another object may have taken the slot, so only this object's
						        // own entry is cleared.
						        if( m_apObjectGrid[nIndex] == pObject )
						        {
							        m_apObjectGrid[nIndex] = null;
						        }
						        // The count never goes below zero, even if the object was never
						        // added.
						        if( m_aCollisionGrid[nIndex] != 0)
								{
									m_aCollisionGrid[nIndex]--;
						        }
					        }
				        }
			        }
		        }
		
		        public CEnemyManager GetEnemyManager()
		        {
			        return m_EnemyManager;
		        }
		
		        public CBossManager	GetBossManager()
		        {
			        return m_BossManager;
		        }
		
		        public CGameHUD GetHUD()
		        {
			        return m_pHUD;
		        }
		
		        public CPlayerManager GetPlayerManager()
		        {
			        return m_pPlayerManager;
		        }
		
		        public CCameraManager GetCameraManager()
		        {
			        return m_CameraManager;
		        }
		
		        public CLevelManager GetLevelManager()
		        {
			        return m_pLevelManager;
		        }
		
		        /// <summary>
		        /// The centre is the origin offset plus half the size with Y fixed at 0: offsets
		        /// (-10,-7) and size 20 by 14 give (0,0,0).
		        /// </summary>
		        public void GetCentre( out Vector3 pvPosOut )
		        {
			        pvPosOut.X = m_nOriginOffsetX + (float)m_nSizeX*0.5f;
			        pvPosOut.Y = 0.0f;
			        pvPosOut.Z = m_nOriginOffsetZ + (float)m_nSizeZ*0.5f;
		        }
		
		        /// <summary>
		        /// Rounds world coordinates half away from zero before subtracting the offset, so X
		        /// 2.6 becomes 3 and X -2.6 becomes -3. Returns 1 when the recorded occupant there
		        /// is an obstruction and 0 otherwise, including off the grid.
		        /// </summary>
		        public float GetGridHeightAtPoint( ref Vector3 pvPos )
		        {
			        // Convert Hat To Grid
			        int nGridPosX=0, nGridPosZ=0;
			        if( pvPos.X > 0.0f )
			        {
				        nGridPosX = (int)(pvPos.X + 0.5f) - m_nOriginOffsetX;
			        }
			        else
			        {
				        nGridPosX = (int)(pvPos.X - 0.5f) - m_nOriginOffsetX;
			        }
			        if( pvPos.Z > 0.0f )
			        {
				        nGridPosZ = (int)(pvPos.Z + 0.5f) - m_nOriginOffsetZ;
			        }
			        else
			        {
				        nGridPosZ = (int)(pvPos.Z - 0.5f) - m_nOriginOffsetZ;
			        }
			        // Check For A Marker Object
			        CGridObject	pObject = GetObjectOnGrid( nGridPosX, nGridPosZ, 0, 1 );
			        // Only the recorded occupant is checked, so an obstruction sharing a square
			        // with another object may not be seen.
			        if( pObject != null && pObject.IsObstruction() )
			        {
				        return 1.0f;
			        }
			        return 0.0f;
                }
		
		        public Colour GetBackgroundColour()
		        {
			        return m_cBackgroundColour;
		        }
		
		        /// <summary>
		        /// Per-level door settings are matched by object hash first. Failing that, one
		        /// default listing every foot switch in the level is built and cached, and later
		        /// callers get the same object, whose nObjectHash is the first caller's.
		        /// </summary>
		        public SSwitchControlSettings FindSwitchControlSettings( uint nObjectHash )
		        {
			        // Any Personalised Switch Settings?
			        if( m_apSettings != null )
			        {
				        uint i = 0;
				        SGridWorldSetting pSetting = m_apSettings[i];
				        // The scan relies on the nType 0 terminator at the end of the settings
				        // array.
				        while( pSetting.nType != 0 )
				        {
					        // Switch Settings?
					        if( (EGridWorldSettingType)pSetting.nType == EGridWorldSettingType.EGWS_DOOR )
					        {
						        // Yep
						        SSwitchControlSettings pSwitchSettings = (SSwitchControlSettings)pSetting.pData;
						        // If Ours Return
						        if( pSwitchSettings.nObjectHash == nObjectHash )
						        {
							        return pSwitchSettings;
						        }
					        }
					        // Get Next
					        i++;
					        pSetting = m_apSettings[i];
				        }
			        }
			
			        // No Personalised Settings Found - Default To All Levels
			        if( m_pDefaultSwitchSettings == null )
			        {
				        // Count Number Of Switches In Level
				        uint nSwitchCount = 0;
				        SLevelShapeInstance pInstance;
				        SGridObjectTypeInfo pInfo;
				        // The first pass only counts foot switches, so the hash array can be sized
				        // exactly.
				        for( uint i=0 ; i<m_pLevel.nShapeCount ; i++ )
				        {
					        pInstance = m_pLevel.apShapeInstances[i];
					        pInfo = FindGridObjectTypeInfo( pInstance.pShape, m_pGridObjTypes );
					        if( pInfo != null && pInfo.eType == (uint)EGridObjectType.EGOT_FOOT_SWITCH )
					        {
						        nSwitchCount++;
					        }
				        }
				        // Create Default Settings
				        m_pDefaultSwitchSettings = new SSwitchControlSettings();
				        m_pDefaultSwitchSettings.anSwitchHashes = new uint[nSwitchCount];
				        m_pDefaultSwitchSettings.nSwitchCount = nSwitchCount;
				        m_pDefaultSwitchSettings.nObjectHash = nObjectHash;
				
				        // Run Through Level Again, And Copy Hashes
				        uint nSwitchIndex = 0;
				        // The second pass copies hashes in level order and stops once the array is
				        // full.
				        for( uint i=0 ; i<m_pLevel.nShapeCount && nSwitchIndex < nSwitchCount ; i++ )
				        {
					        pInstance = m_pLevel.apShapeInstances[i];
					        pInfo = FindGridObjectTypeInfo( pInstance.pShape, m_pGridObjTypes );
					        if( pInfo != null && pInfo.eType == (uint)EGridObjectType.EGOT_FOOT_SWITCH )
					        {
						        m_pDefaultSwitchSettings.anSwitchHashes[nSwitchIndex] = pInstance.nHash;
						        nSwitchIndex++;
					        }
				        }
			        }
			
			        return m_pDefaultSwitchSettings;
		        }
		
		        /// <summary>
		        /// Scans up to the terminator for an object setting with this hash; null when none
		        /// matches or the level has no settings.
		        /// </summary>
		        public SGridObjectSettings FindObjectSetting( uint nObjectHash )
		        {
			        // Any Personalised Settings?
			        if( m_apSettings != null )
			        {
				        uint i = 0;
				        SGridWorldSetting pSetting = m_apSettings[i];
				        while( pSetting.nType != 0 )
				        {
					        // Object Settings?
					        if( (EGridWorldSettingType)pSetting.nType == EGridWorldSettingType.EGWS_OBJECT )
					        {
						        // Yep
						        SGridObjectSettings pObjectSettings = (SGridObjectSettings)pSetting.pData;
						        // If Ours Return
						        if( pObjectSettings.nObjectHash == nObjectHash )
						        {
							        return pObjectSettings;
						        }
					        }
					        // Get Next
					        i++;
					        pSetting = m_apSettings[i];
				        }
			        }
			
			        // None Found
			        return null;
		        }
		
		        /// <summary>
		        /// Returns the first object with the hash in list order, which is the newest, or
		        /// null.
		        /// </summary>
		        public CGridObject FindGridObject( uint nHash )
		        {
			        CGridObject pObject = m_pGridObjects;
			        while( pObject != null )
			        {
				        if( nHash == pObject.GetHash() )
				        {
					        return pObject;
				        }
				        pObject = pObject.m_pNext;
			        }
			        return null;
		        }
		
		        /// <summary>
		        /// Returns the nIndex-th object of the type in list order. Index 0 is the most
		        /// recently added, and null means there are not that many.
		        /// </summary>
		        private CGridObject FindGridObject( EGridObjectType eType, uint nIndex=0 )
		        {
			        CGridObject pObject = m_pGridObjects;
			        uint nFoundCount = 0;
			        while( pObject != null )
			        {
				        if( eType == pObject.GetType() )
				        {
					        if( nFoundCount == nIndex )
					        {
						        return pObject;
					        }
					        nFoundCount++;
				        }
				        pObject = pObject.m_pNext;
			        }
			        return null;
		        }

		        public int GetOriginOffsetX()
		        {
			        return m_nOriginOffsetX;
		        }
		        public int GetOriginOffsetZ()
		        {
			        return m_nOriginOffsetZ;
		        }
		        public int GetSizeX()
		        {
			        return (int)m_nSizeX;
		        }
		        public int GetSizeZ()
		        {
			        return (int)m_nSizeZ;
		        }
		        public void GetShapeInstanceGridPos( out int pnGridX, out int pnGridZ, SLevelShapeInstance pInstance )
		        {
			        pnGridX = 0;
			        pnGridZ = 0;
		        }
		
		        public bool IsPlaying()
		        {
			        return m_bPlaying;
		        }
		
		        /// <summary>
		        /// The corners enclose the grid plus fBorder on every side, with front corners at Y
		        /// 0 and back corners at Y 1.5. With offsets (-10,-7), size 20 by 14 and the
		        /// default border, front-left is (-11.5,0,-8.5) and back-right (11.5,1.5,8.5).
		        /// </summary>
		        public void GetWorldCorners( out Vector3 pvBackLeft, out Vector3 pvFrontLeft, out Vector3 pvFrontRight, out Vector3 pvBackRight, float fBorder=1.5f )
		        {
			        pvFrontLeft.X = (float)m_nOriginOffsetX - fBorder;
			        pvFrontLeft.Y = 0.0f;
			        pvFrontLeft.Z = (float)m_nOriginOffsetZ - fBorder;
			        
                    pvBackLeft.X  = (float)m_nOriginOffsetX - fBorder;
			        pvBackLeft.Y  = 1.5f;
			        pvBackLeft.Z  = (float)m_nOriginOffsetZ + (float)m_nSizeZ + fBorder;
			        
			        pvFrontRight.X= (float)m_nOriginOffsetX + (float)m_nSizeX + fBorder;
			        pvFrontRight.Y= 0.0f;
			        pvFrontRight.Z= (float)m_nOriginOffsetZ - fBorder;
			        
			        pvBackRight.X =(float)m_nOriginOffsetX + (float)m_nSizeX + fBorder;
			        pvBackRight.Y = 1.5f;
			        pvBackRight.Z = (float)m_nOriginOffsetZ + (float)m_nSizeZ + fBorder;
		        }
				
		        /// <summary>
		        /// Drops blocks of one type onto random free squares. A free square has zero
		        /// collisions and is not an exit, or holds a foot switch. The return variable is
		        /// overwritten on each spawn, so it holds the last block created, or null when
		        /// nothing spawned.
		        /// </summary>
		        public CGridObject SpawnBlocksFromSky( uint nBlockCount, EGridObjectType eBlockType, float fHeight = 30.0f, float fHeightRand = 5.0f )
		        {
			        // Store For Return
			        CGridObject pFirstSpawnedBlock = null;
			
			        // Count Free Squares
			        uint nFreeSquareCount = 0;
			        uint nSearchPosX, nSearchPosZ;
			        // The first pass counts free squares over the whole grid, using the same rule
			        // as the pick loop below.
			        for( nSearchPosX=0; nSearchPosX < m_nSizeX; nSearchPosX++ )
			        {
				        for( nSearchPosZ=0; nSearchPosZ < m_nSizeZ; nSearchPosZ++ )
				        {
					        // Is Square Empty?
					        uint nIndex = nSearchPosX * m_nSizeZ + nSearchPosZ;
					        if( m_aCollisionGrid[nIndex] == 0 && m_aGridTileTypes[nIndex] != (uint)ETileType.ETT_EXIT )
					        {
						        nFreeSquareCount++;
					        }
					        else if( m_apObjectGrid[nIndex] != null && (m_apObjectGrid[nIndex].GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_FOOTSWITCH) != 0 )
					        {
						        // If there is an object of a footswitch type on this grid square, then count it as an empty grid square.
						        nFreeSquareCount++;
					        }
				        }
			        }
			
			        // Don't Let The Free Squares Fall Below 1/3 Of The Playing Area
			        float fMaxArea = ( (float)m_nSizeX * (float)m_nSizeZ) * (1.0f/3.0f);
			        // Refuses when free squares are already at or below a third of the grid, or
			        // fewer than requested. On a 20 by 14 grid the floor is 280/3, truncated to
			        // 93.
			        if( nFreeSquareCount <= (uint)fMaxArea || nBlockCount > nFreeSquareCount )
			        {
				        return null;
			        }
			
			        // Only Allow So Many Less Than The Max Area
			        if( nFreeSquareCount - nBlockCount < (uint)fMaxArea )
			        {
				        // Trims the request so the floor stays free: 100 free squares and a
				        // request of 10 leave 90, below 93, so only 7 blocks spawn.
				        nBlockCount = nFreeSquareCount - (uint)fMaxArea;
			
			        }
			        // For Each Block We Need To Spawn
			        for( uint i=0 ; i<nBlockCount ; i++ )
			        {
				        // Get A Random Free Square
				        uint nRandomSquare = LlMath.Random() % nFreeSquareCount + 1;
				
				        // nRandomSquare is between 1 and nFreeSquareCount. Scanning in index
				        // order, the free square where it reaches zero is the chosen one, and both
				        // loops stop there.
				        for( uint nPosX = 0 ; nPosX < m_nSizeX && nRandomSquare != 0 ; nPosX++ )
				        {
					        for( uint nPosZ=0 ; nPosZ < m_nSizeZ && nRandomSquare != 0 ; nPosZ++ )
					        {
						        // Is Square Empty?
						        uint nIndex = nPosX * m_nSizeZ + nPosZ;
						        if( m_aCollisionGrid[nIndex] == 0 && m_aGridTileTypes[nIndex] != (uint)ETileType.ETT_EXIT )
						        {
							        nRandomSquare--;
						        }
						        else if( m_apObjectGrid[nIndex] != null && (m_apObjectGrid[nIndex].GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_FOOTSWITCH) != 0 )
						        {
							        // If there is an object of a footswitch type on this grid square, then count it as an empty grid square.
							        nRandomSquare--;
						        }
						        // Done?
						        if( nRandomSquare == 0 )
						        {
							        // Create Block
							        CGridObject pNewBlock = CreateGridObject( eBlockType, (int)nPosX, (int)nPosZ );
							        // Each block starts at fHeight plus up to fHeightRand extra,
							        // scaled by a random unit float.
							        pNewBlock.FallFromSky( fHeight + LlMath.RandomUnitFloat() * fHeightRand  );
							        AddToCollisionGrid( pNewBlock );
							        // The square is forced to count 1 so it is no longer free for
							        // later picks in this call; nFreeSquareCount drops by one
							        // after each pick to match.
							        m_aCollisionGrid[nIndex] = 1;
							        pFirstSpawnedBlock = pNewBlock;
						        }
					        }
				        }
				        // Fewer Free Squares
				        nFreeSquareCount --;
			        }

			        // Set Up Block Fall Timers
			        if( fHeightRand == 5.0f ) // Only For Normal Blocks
			        {
				        // The default randomness of 5 picks normal timing: the sound starts after
				        // 0.5 seconds and fades by 2.8 seconds of play. Any other value uses a 1.2
				        // second delay and lets the sound run to its end.
				        m_fBlockFallTimer = 0.5f; // Start Half A Second Delayed
				        m_fBlockFallStopTimer = 2.8f;	// Stop Falling After ~3 Seconds (Should Be Just After lVL Has Completely Landed )
			        } 
			        else // Must Be The Falling Cage Blocks
			        {
				        m_fBlockFallTimer = 1.2f; 
				        m_fBlockFallStopTimer = -1.0f;	// Only Stop If They have Indeed Fallen
			        }


			        return pFirstSpawnedBlock;
		        }
		
		
		        /// <summary>
		        /// Builds an identity matrix translated to the world point of a grid position at
		        /// ground level. A surface object at the truncated square, or an animated one
		        /// off-grid, can then transform it onto its surface.
		        /// </summary>
		        public void GetWorldGroundPos( out Matrix4 pmPosOut, float fPosX, float fPosZ )
		        {
			        Vector3 vPos;
			        vPos.X = GetOriginOffsetX() + fPosX;
			        vPos.Y = 0;
			        vPos.Z = GetOriginOffsetZ() + fPosZ;
			        Galbenor.LlMath.Matrix4SetIdentity( out pmPosOut );
			        Galbenor.LlMath.Matrix4SetTranslation( ref pmPosOut, ref vPos );
			
			        // Surface Object There?
			        CSurfaceObject pSurfaceObject = GetGridSurfaceObject( (int)fPosX, (int)fPosZ );
			        // The same matrix is passed as input and output, so the surface transform
			        // replaces the plain ground position.
			        if( pSurfaceObject != null )
			        {
				        pSurfaceObject.TransformPointOnSurface( out pmPosOut, ref pmPosOut  );
			        }
		        }
		
		        /// <summary>
		        /// Integer grid position plus fractional offsets, for example 0.5 to aim at a
		        /// square's centre.
		        /// </summary>
		        private void GetWorldGroundPos( out Matrix4 pmPosOut, int nPosX, int nPosZ, float fOffsetX=0, float fOffsetZ=0 )
		        {
			        float fPosX = (float)nPosX + fOffsetX;
			        float fPosZ = (float)nPosZ + fOffsetZ;
			        GetWorldGroundPos( out pmPosOut, fPosX, fPosZ );
			}
		
		        public SLevel GetLevelData()
		        {
			        return m_pLevel;
		        }
		
		        public SLevelStyleSettings GetLevelStyle()
		        {
			        return m_pLevelStyleSettings;
		        }
			
		        public uint GetLightSettingIndex()
		        {
			        return m_nLightingIndex;
		        }
		
		        public uint GetWaterLevel()
		        {
			        return m_nWaterLevel;
		        }
		
		        /// <summary>
		        /// Returns the style for the first level-style setting, even if the game manager
		        /// has none for it; unlike ApplySettings it does not fall back. apSettings must be
		        /// non-null and end with the nType 0 terminator.
		        /// </summary>
		        public static SLevelStyleSettings GetLevelStyleSettings( SGridWorldSetting[] apSettings )
		        {
			        // Loop To Find Level Style Setting
			        uint i=0;
			        SGridWorldSetting pSetting = apSettings[i];
			        while( pSetting.nType != 0 )
			        {
				        // Style?
				        if( (EGridWorldSettingType)pSetting.nType == EGridWorldSettingType.EGWS_LEVEL_STYLE )
				        {
					        // Found It
					        SGridWorldLevelStyleSetting pLevelStyleSetting = (SGridWorldLevelStyleSetting)pSetting.pData;
					        return CGameManager.g_GameManager.GetLevelStyleSettings( pLevelStyleSetting.nStyle );
				        }
				        // Increment
				        i++;
				        pSetting = apSettings[i];
			        }
			        // Not Found
			        return null;
		        }
		
		        /// <summary>
		        /// Counts only damageable props, starting at -nStart, and damages each whose count
		        /// is a non-negative multiple of nStep. With nStep 3 and nStart 1 the 2nd, 5th and
		        /// 8th damageable props are hit. An nStep of zero would divide by zero.
		        /// </summary>
		        private void DamageBackgroundProps( uint nStep, uint nStart )
		        {
			        // Damage Every Nth Block On Every Row
			        int nCount = -(int)nStart;
			        CBackgroundProp pProp = m_pBackgroundProps;
			        while( pProp != null )
			        {
				        switch( (EBackgroundPropType)pProp.GetType() )
				        {
				        case EBackgroundPropType.EBPT_DAMAGEABLE:
					        // Damage?
					        if( nCount >= 0 && ( nCount % nStep ) == 0 )
					        {
						        CDamageableProp pDamagableProp = (CDamageableProp)pProp;
						        pDamagableProp.Damage();
					        }
					        // Move On
					        nCount++;
					        break;
				        default:
					        break;
				        }
				        pProp = pProp.Next();
			        }
		        }
		
		        /// <summary>
		        /// The first pass counts props. A random index then picks one in a second walk, or
		        /// null when the list is empty.
		        /// </summary>
		        public CBackgroundProp GetRandomBackgroundProp()
		        {
			        // Count Available Background Props
			        uint nPropCount	= 0;
			        CBackgroundProp	pProp = m_pBackgroundProps;
			        while( pProp != null )
			        {
				        nPropCount++;
				        pProp = pProp.Next();
			        }
			        // Return Random Background Prop
			        if( nPropCount != 0 )
			        {
				        // Get Random Prop
				        uint nIndex = LlMath.Random() % nPropCount;
				        // Find Prop
				        pProp = m_pBackgroundProps;
				        // The index counts down to zero at the chosen prop, and it always lies
				        // within the counted length.
				        while( pProp != null )
				        {
					        if( nIndex == 0 )
					        {
						        return pProp;
					        }
					        nIndex--;
					        pProp = pProp.Next();
				        }
			        }
			        // No Prop
			        return null;
		        }
		
		        public SLightDirectional GetSunLight()
		        {
			        return m_pSunLight;
		        }

                public CPolarTouchControl GetTouchControl()
		        {
			        return m_pTouchControl;
		        }

                /// <summary>
                /// Stores the player's and object's grid positions in the next ring slot and writes
                /// the entry back. The slot then advances modulo 500 and the action ID goes up.
                /// </summary>
                public void RecordAction( CPlayer pPlayer, CGridObject pObject )
		        {
			        SGridWorldAction pAction = m_aActions[ m_nNextAction ];
			        pAction.nPolarPosX = pPlayer.GetGridPosX();
			        pAction.nPolarPosZ = pPlayer.GetGridPosZ();
			        pAction.pObject = pObject;
			        pAction.nObjectPosX = pObject.GetGridPosX();
			        pAction.nObjectPosZ = pObject.GetGridPosZ();
			        m_aActions[ m_nNextAction ] = pAction;

			        // Count The Number Of Actions
			        if( m_nActionCount < MAX_GRIDWORLD_ACTIONS )
			        {
				        // When the buffer is full the count stays at 500 while the slot keeps
				        // wrapping, so the oldest entry is overwritten.
				        m_nActionCount++;
			        }
			
			        // Next Action
			        m_nNextAction = ( m_nNextAction+1 ) % MAX_GRIDWORLD_ACTIONS;
			        m_nCurrentActionID ++;
		        }
		
		        /// <summary>
		        /// True while at least one recorded move remains in the buffer.
		        /// </summary>
		        public bool CanUndo()
		        {
			        bool bCanUndo = false;
			        if( m_nActionCount != 0  )
			        {
				        bCanUndo = true;
			        }
			        return bCanUndo;
		        }
		
		        /// <summary>
		        /// Takes the slot before m_nNextAction, wrapping 0 to 499. If the recorded object
		        /// is still alive, it and player 0 are moved back instantly and the player turns
		        /// toward the object. Either way the slot is released and every grid object rewinds
		        /// to the lowered action ID.
		        /// </summary>
		        public bool	UndoLastAction()
		        {
			        if( m_nActionCount != 0 )
			        {
				        // Get Last Action
				        uint nAction = (m_nNextAction+MAX_GRIDWORLD_ACTIONS-1) % MAX_GRIDWORLD_ACTIONS;
				        // Player 0 must exist when the object is valid, since it is moved without
				        // a null check.
				        SGridWorldAction pAction = m_aActions[ nAction ];
				        // A dead or removed object is skipped, but the action is still consumed
				        // below.
				        if( CheckValidGridObject( pAction.pObject ) )
				        {
					        // Reset Object Position
					        pAction.pObject.UndoLastAction();
					        pAction.pObject.Move( pAction.nObjectPosX, pAction.nObjectPosZ, 0.0f, 0.0f );
					
					        CPlayer pPlayer = GetPlayer( 0 );
					        pPlayer.Move( pAction.nPolarPosX, pAction.nPolarPosZ, 0.0f, 0.0f );
							// A player one square left of the object faces right toward it, and so
							// on round. Any other relative position keeps the current facing.
							if( pAction.nPolarPosX == pAction.nObjectPosX - 1 )
							{
								pPlayer.SetFacingDir( EGridDir.EGD_RIGHT );
							}
							else if( pAction.nPolarPosX == pAction.nObjectPosX + 1 )
							{
								pPlayer.SetFacingDir( EGridDir.EGD_LEFT );
							}
							else if( pAction.nPolarPosZ == pAction.nObjectPosZ - 1 )
							{
								pPlayer.SetFacingDir( EGridDir.EGD_UP );
							}
							else if( pAction.nPolarPosZ == pAction.nObjectPosZ + 1 )
							{
								pPlayer.SetFacingDir( EGridDir.EGD_DOWN );
							}
				        }
				        // Must Reset Touch
				        m_pTouchControl.ResetTouchPos();
				        // Touch position and camera target are reset even when the recorded object
				        // was invalid.
				        m_pTouchControl.ResetCameraTarget();

                        // Set Up Action For Reuse
				        m_nNextAction = nAction;
				        m_nActionCount --;
				        m_nCurrentActionID --;
				        // Rewind All Grid Objects
				        CGridObject pObject=m_pGridObjects;
				        while( pObject != null )
				        {
					        // Every object, not only the moved one, rewinds to the new action ID.
					        pObject.RewindState( m_nCurrentActionID );
					        pObject = pObject.m_pNext;
				        }
				        return true;
			        }


			        return false;
		        }
		
		        public bool	RecordingActions()
		        {
			        return true;
		        }
		
		        public uint GetCurrentActionID()
		        {
			        return m_nCurrentActionID;
		        }
		
		        /// <summary>
		        /// Uses the same truncating conversion as SpawnPlayer. Both outputs are 0 when
		        /// nothing matches or there is no level data, so the return value must be checked.
		        /// </summary>
		        public bool FindObjectNameGridPos( out int pnGridX, out int pnGridZ, uint nNameHash )
		        {
			        if( m_pLevel != null )
			        {
				        for( uint i=0 ; i<m_pLevel.nShapeCount ; i++ )
				        {
					        SLevelShapeInstance pInstance = m_pLevel.apShapeInstances[i];
					        if( pInstance.nHash == nNameHash )
					        {
						        Vector3 pos;
						        Matrix4 mPos = pInstance.mPos;
						        LlMath.Matrix4GetTranslation( out pos, ref mPos );
						        pnGridX = (int)pos.X - m_nOriginOffsetX;
						        pnGridZ = (int)pos.Z - m_nOriginOffsetZ;
						        return true;
					        }
				        }
			        }
			        pnGridX = 0;
			        pnGridZ = 0;
			        return false;
		        }
		
		        /// <summary>
		        /// Each call adds one target, and a completed one also adds to the completed count.
		        /// </summary>
		        public void RegisterPuzzleTarget( bool bComplete )
		        {
			        m_nPuzzleTargetCount ++;
			        if( bComplete )
			        {
				        m_nPuzzleTargetsComplete ++;
			        }
		        }
		
		        /// <summary>
		        /// False when no targets were registered since the last reset, so a level with no
		        /// targets never reports completion here.
		        /// </summary>
		        public bool AllPuzzleTargetsComplete()
		        {
			        return (m_nPuzzleTargetCount > 0) && (m_nPuzzleTargetsComplete == m_nPuzzleTargetCount);
		        }
		
		
		
// PROTECTED METHODS *********************************************************
		        protected void CheckAndConvertLVLFormat( object pLevelToConvert )
		        {
			        // Treats the input as scene data and builds level data from its entities in
			        // two passes. The first counts background shapes and particles to size the
			        // arrays exactly, and the second fills them in entity order; other entity
			        // types are dropped. The format flag is always set, which makes Delete drop
			        // this level data.
			        m_bNewLVLFormat = true;
			        SSceneData pLevel =  (SSceneData)pLevelToConvert;
			        // For Each Entity
			        uint nShapeCount = 0;
			        uint nParticleCount = 0;
			        SGamePropertyTemplate pEntity;
			        uint i;
			        // Counting pass only; both counts must match the fill pass below, or the
			        // arrays would overrun or leave empty slots.
			        for( i=0 ; i<pLevel.nEntities ; i++ )
			        {
				        pEntity = pLevel.pEntity[i];
				        // Check For Valid Types
				        if( pEntity.nTypeHash == HASH_backgroundshape )
				        {
					        nShapeCount ++;
				        }
				        else if( pEntity.nTypeHash == HASH_backgroundparticle )
				        {
					        nParticleCount++;
				        }
			        }
			        // Create New Level Data
			        SLevel pNewLevel = new SLevel();
			        pNewLevel.nShapeCount = nShapeCount;
			        pNewLevel.apShapeInstances = new SLevelShapeInstance[nShapeCount];
			        pNewLevel.nParticleCount = nParticleCount;
			        pNewLevel.apParticleInstances = new SLevelParticleInstance[nParticleCount];
					
			        // Convert Instance Data
			        uint nCurrentShapeInstance = 0;
			        uint nCurrentParticleInstance = 0;
			        // Same type test as the counting pass, so the indices never run past the sized
			        // arrays.
			        for( i=0 ; i<pLevel.nEntities ; i++ )
			        {
				        pEntity = pLevel.pEntity[i];
				        // Check For Valid Types
				        if( pEntity.nTypeHash == HASH_backgroundshape )
				        {
					        pNewLevel.apShapeInstances[nCurrentShapeInstance] = new SLevelShapeInstance();
					        GetEntityShapeInstanceData( ref pNewLevel.apShapeInstances[nCurrentShapeInstance], pEntity );
					        nCurrentShapeInstance ++;
				        }
                        else if( pEntity.nTypeHash == HASH_backgroundparticle )
				        {
					        pNewLevel.apParticleInstances[nCurrentParticleInstance] = new SLevelParticleInstance();
					        GetEntityParticleInstanceData( ref pNewLevel.apParticleInstances[nCurrentParticleInstance], pEntity );
					        nCurrentParticleInstance ++;
				        }
			        }
			        // Replaces any earlier level data; everything after this in the constructor
			        // reads m_pLevel.
			        m_pLevel = pNewLevel;
		        }

                /// <summary>
                /// Reads the entity's property entries into one shape instance. The shape comes
                /// from the first entry of a nested property list whose entry type matches; name,
                /// position and rotation come from entries matched by name hash. Position and
                /// rotation both write into one matrix that starts as identity.
                /// </summary>
                bool GetEntityShapeInstanceData( ref SLevelShapeInstance pInstance, SGamePropertyTemplate pEntity )
                {
                    pInstance.pShape = null;
                    Matrix4 mTransform;
                    LlMath.Matrix4SetIdentity(out mTransform);
                    // Check All Variables
                    for (uint i = 0; i < pEntity.sVars.nEntries; i++)
                    {
                        SGamePropertyTemplateEnty pEntry = pEntity.sVars.asEntry[i];
                        // Unlike the other checks this compares the entry type, not the name hash,
                        // and the shape is the first item of the nested entry list.
                        if (pEntry.eType == HASH_GameObjectShape)
                        {
                            SGamePropertyTemplateVars pDetails = (SGamePropertyTemplateVars)pEntry.pData;
                            pInstance.pShape = (SShape)pDetails.asEntry[0].pData;
                        }
                        else if (pEntry.nNameHash == HASH_nObjectName)
                        {
                            pInstance.nHash = (uint)pEntry.pData;
                        }
                        else if (pEntry.nNameHash == HASH_v3Position)
                        {
                            Vector3 pPos = (Vector3)pEntry.pData;
                            LlMath.Matrix4SetTranslation(ref mTransform, ref pPos);
                        }
                        else if (pEntry.nNameHash == HASH_q4Rotation)
                        {
                            Quaternion pRot = (Quaternion)pEntry.pData;
                            LlMath.Matrix4SetQuaternion(ref mTransform, ref pRot);
                        }

                    }
                    pInstance.mPos = mTransform;
                    return (pInstance.pShape != null);
                }

                /// <summary>
                /// Same property walk as for shapes, but the particle effect is matched by name
                /// hash. Returns whether an effect was found; instances without one get no effect
                /// later.
                /// </summary>
                bool GetEntityParticleInstanceData( ref SLevelParticleInstance pInstance, SGamePropertyTemplate pEntity )
                {
                    pInstance.pEffect = null;
                    Matrix4 mTransform;
                    LlMath.Matrix4SetIdentity(out mTransform);
                    // Check All Variables
                    for( uint i=0 ; i<pEntity.sVars.nEntries ; i++ )
                    {
                        SGamePropertyTemplateEnty	pEntry = pEntity.sVars.asEntry[i];
                        if( pEntry.nNameHash == HASH_Particle )
                        {
                            pInstance.pEffect = (SParticleEffect)pEntry.pData;
                        }
                        else if( pEntry.nNameHash == HASH_nObjectName )
                        {
                            pInstance.nHash = (uint)pEntry.pData;
                        }
                        else if( pEntry.nNameHash == HASH_v3Position )
                        {
                            Vector3 pPos = (Vector3) pEntry.pData;
                            LlMath.Matrix4SetTranslation( ref mTransform, ref pPos );
                        }
                        else if( pEntry.nNameHash == HASH_q4Rotation )
                        {
                            Quaternion pRot = (Quaternion)pEntry.pData;
                            LlMath.Matrix4SetQuaternion( ref mTransform, ref pRot );
                        }
                
                    }
                    pInstance.mPos = mTransform;
                    return (pInstance.pEffect != null);
                }

		
		        /// <summary>
		        /// Adds each shape instance that has a shape and creates a particle effect for each
		        /// instance that has one, placed at the instance transform.
		        /// </summary>
		        protected void InitLevel()
		        {
			        // Add All Level Shapes
			        if( m_pLevel != null )
			        {
				        for( uint i=0 ; i<m_pLevel.nShapeCount ; i++ )
				        {
					        SLevelShapeInstance pInstance = m_pLevel.apShapeInstances[i];
					        // Valid Instance?
					        if( pInstance.pShape != null )
					        {
						        AddLevelShape( pInstance, m_pScene );
					        }
				        }
				        // Add Particle Effects
				        if( m_pLevel.nParticleCount != 0 )
				        {
					        // The array has one slot per instance, so indices match the instance
					        // list and Delete can walk it with the same count.
					        m_apParticleEffects = new SParticleEffectObject[m_pLevel.nParticleCount];
					        for( uint i=0 ; i<m_pLevel.nParticleCount ; i++ )
					        {
						        SLevelParticleInstance pInstance = m_pLevel.apParticleInstances[i];
						        if( pInstance.pEffect != null )
						        {
							        // Create Particle Effect And Set Transform
							        m_apParticleEffects[i] = LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), pInstance.pEffect );
							        m_apParticleEffects[i].mPos = pInstance.mPos;
						        }
						        else
						        {
							        // A null slot keeps the index aligned for instances without an
							        // effect.
							        m_apParticleEffects[i] = null;
						        }
					        }
				        }
				        else
				        {
					        m_apParticleEffects = null;
				        }
			        }
		        }

                /// <summary>
                /// Footprints are applied first, and their tiles are written whatever else the
                /// shape turns out to be. The shape is then classified by the first match: a grid
                /// object type inside the grid, a spawn-point setting for its name hash, a tile
                /// marker, a surface-object setting, or else a background prop.
                /// </summary>
                protected void AddLevelShape( SLevelShapeInstance pInstance, SRenderSceneGraph pScene )
        {
            // Grid Position
            Vector3 pos;
            Matrix4 mPos = pInstance.mPos;
            LlMath.Matrix4GetTranslation(out pos, ref mPos);
            // The grid square comes from truncating the world translation and subtracting the
            // origin, so X 3.7 with an offset of -10 lands on 13.
            int nPosX = (int)pos.X - m_nOriginOffsetX;
            int nPosZ = (int)pos.Z - m_nOriginOffsetZ;

            // Found Footprint?
            SGridFootprintData pFootprintData = CGlobalGameDataManager.g_GlobalGameData.FindFootprintData(pInstance.pShape.nShapeHash);
            if (pFootprintData != null)
            {
                ApplyFootprint(pFootprintData, nPosX, nPosZ, ref mPos);
            }
            bool bInsideGrid = (nPosX >= 0 && nPosX < m_nSizeX && nPosZ >= 0 && nPosZ < m_nSizeZ);
            // Object Type?
            SGridObjectTypeInfo pInfo = FindGridObjectTypeInfo(pInstance.pShape, m_pGridObjTypes);
            // A shape with an object type that lies outside the grid falls through to the
            // spawn-point, marker, surface and prop checks.
            if (pInfo != null && bInsideGrid)
            {
                // Player Only Created When GetPlayer Called
                if (pInfo.eType != (uint)EGridObjectType.EGOT_PLAYER)
                {
                    CGridObject pObject = CreateGridObject(pInfo, nPosX, nPosZ, pScene, pInstance);
                }
            }
            else
            {
                // Spawn points are keyed by the instance's name hash, while markers and surface
                // objects are keyed by shape hash.
                SSpawnPointInfo pSpawnInfo = FindSpawnPointInfo(pInstance.nHash);
                if (pSpawnInfo != null)
                {
                    m_EnemyManager.AddSpawnPoint(pInstance.pShape, pSpawnInfo, ref mPos);
                }
                else
                {
                    STileMarkerInfo pTileMarkerInfo = CGlobalGameDataManager.g_GlobalGameData.FindTileMarkerInfo(pInstance.pShape.nShapeHash);
                    if (pTileMarkerInfo != null)
                    {
                        SetGridTileType((ETileType)pTileMarkerInfo.eType, nPosX, nPosZ, pInstance.nHash);
                    }
                    else
                    {
                        // Check For Surface Object
                        SSurfaceObjectInfo pSurfaceObjectInfo = FindSurfaceObjectInfo(pInstance.pShape);
                        if (pSurfaceObjectInfo != null)
                        {
                            CSurfaceObject pSurfaceObject = CreateSurfaceObject(pSurfaceObjectInfo, pInstance.pShape, nPosX, nPosZ);
                        }
                        else
                        {
                            // Create As Simple Object
                            AddBackgroundProp(pInstance.pShape, ref mPos);
                        }
                    }
                }
            }
        }

		
		        /// <summary>
		        /// Maps the type to a concrete object class; types with no created object return
		        /// null. Each created object is linked into the list, then counted by the enemy
		        /// manager if it has the spawn flag or registered as the boss if it has the boss
		        /// flag, checking spawn first.
		        /// </summary>
		        protected CGridObject CreateGridObject( SGridObjectTypeInfo pInfo, int nPosX, int nPosZ, SRenderSceneGraph pScene, SLevelShapeInstance pInstance )
		        {
			        CGridObject pReturn = null;
			        // Objects created without a level instance get hash 0.
			        uint nInstanceHash = ( pInstance != null ) ? pInstance.nHash : 0;
			        switch( (EGridObjectType)pInfo.eType )
			        {
			        case EGridObjectType.EGOT_SOLID_BLOCK :
				        pReturn = new CStoneBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_PLAYER:
				        // Create And Initialise
				        pReturn = new CPlayer( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_ICE_BLOCK :
				        pReturn = new CIceBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_SNOW_BLOCK :
				        pReturn = new CSnowBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BASIC_ENEMY:
				        pReturn = new CBasicEnemy( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_ROLLING_BLOCK:
				        pReturn = new CRollingBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_DYNAMITE_BLOCK:
				        pReturn = new CDynamiteBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_SHOOTER_ENEMY:
				        pReturn = new CShooterEnemy( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_TRANQUILISER_DART:
				        pReturn = new CTranquiliserDart( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_DYNO_ENEMY:
				        pReturn = new CDynoEnemy( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_THROWN_DYNAMITE:
			        case EGridObjectType.EGOT_BOSS_THROWN_DYNAMITE:
				        pReturn = new CThrownDynamite( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_FLAMER_ENEMY:
				        pReturn = new CFlamerEnemy( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_PICKUP_BLOCK:
				        pReturn = new CPickupBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_FROZEN_CHARACTER_BLOCK:
				        pReturn = new CFrozenCharacterBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_MULTIPLIER_BLOCK:
				        pReturn = new CMultiplierBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_ICEMAN_ENEMY:
				        pReturn = new CIcemanEnemy( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_SNOWMAN_BLOCK:
				        pReturn = new CSnowmanBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_EXPLODABLE_BLOCK:
				        pReturn = new CExplodableBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_HINT_BLOCK:
				        pReturn = new CHintBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BASIC_DOOR:
				        {
					        CBasicDoor pNewDoor = new CBasicDoor( nPosX, nPosZ, pInfo, this, nInstanceHash );
					        // Set Rotation
					        pReturn = pNewDoor;
					        // Door rotation comes from the instance transform, so door creation
					        // needs a level instance.
					        Matrix4 mWorldTransform = pInstance.mPos;
					        pNewDoor.SetRotation( ref mWorldTransform );
				        }
				        break;
			        case EGridObjectType.EGOT_FOOT_SWITCH:
				        pReturn = new CFootSwitch( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_METAL_BLOCK:
				        pReturn = new CMetalBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BOUNCY_BLOCK:
				        pReturn = new CBouncyBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_CAGE_BLOCK:
				        pReturn = new CCageBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_EXTRALIFE_BLOCK:
				        pReturn = new CExtraLifeBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BOSS_DOZEY:
				        pReturn = new CDozeyBoss( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BOSS_FLAMER:
				        pReturn = new CFlamerBoss( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_ICE_VENT:
				        pReturn = new CIceVent( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BOSS_THRASHER:
				        pReturn = new CThrasherBoss( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BOSS_ICEY:
				        pReturn = new CIceyBoss( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_FIRE_VENT:
				        pReturn = new CFireVent( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_ICE_BALL:
				        pReturn = new CIceBall( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_BOSS_FINAL:
				        pReturn = new CFinalBoss( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_SHAPED_BLOCK:
				        {
					        Matrix4 mWorldTransform = pInstance.mPos;
				        }
				        break;
			        case EGridObjectType.EGOT_SHAPE_PUZZLE_BLOCK:
				        {
					        Matrix4 mWorldTransform = pInstance.mPos;
				        }
				        break;
			        case EGridObjectType.EGOT_PICKUP_OBJECT:
				        pReturn = new CPickupObject( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        case EGridObjectType.EGOT_PRESENT_BLOCK:
				        pReturn = new CPresentBlock( nPosX, nPosZ, pInfo, this, nInstanceHash );
				        break;
			        default :
				        break;
			        }
			
			        // Linking happens here, so every object from this method is in the list before
			        // the caller sees it.
			        if( pReturn != null )
			        {
				        AddGridObject( pReturn );
				        // Multiple Enemies?
				        if( ( pReturn.GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_SPAWN ) != 0 )
				        {
					        m_EnemyManager.InformOfNewEnemy();
				        }
				        else if( ( pReturn.GetFilter() & (uint)EGridObjectCollisionFlags.EGOCF_BOSS) != 0 )
				        {
					        m_BossManager.SetBoss( (CBoss)pReturn );
				        }
			        }

			        return pReturn;
		        }
		
		        /// <summary>
		        /// Matches by shape hash within a list ending in an eType 0 entry, and recurses
		        /// into the base list when nothing matches. On a match the instance shape's
		        /// filename is copied onto the table's shape, changing the shared type info in
		        /// place. A null shape returns null.
		        /// </summary>
		        protected SGridObjectTypeInfo FindGridObjectTypeInfo( SShape pShape, SGridObjectTypeInfoList pTypeList )
		        {
			        if( pShape != null )
			        {
				        // Find Shapes
				        uint i = 0;
				        SGridObjectTypeInfo pInfo = pTypeList.aInfo[i];
				        while( pInfo.eType != 0 )
				        {
					        // Entries without a shape are skipped, so they can only be found by
					        // type.
					        if( pInfo.pShape != null && pShape.nShapeHash == pInfo.pShape.nShapeHash )
					        {
						        // Copy The Shape File Name Across
						        pInfo.pShape.pShapeFilename = pShape.pShapeFilename;
						        break;
					        }
					        // Next
					        i++;
					        pInfo = pTypeList.aInfo[i];
				        }
				
				        // Found?
				        if( pInfo.eType != 0 )
				        {
					        return pInfo;
				        }
				
				        // Recurve For Base Types
				        if( pTypeList.pBaseList != null )
				        {
					        // The base list is searched with the same rules, so a level's object
					        // set can extend or override a shared base set.
					        return FindGridObjectTypeInfo( pShape, pTypeList.pBaseList );
				        }
			        }
			        return null;
		        }
		
		        /// <summary>
		        /// Finds type info by type in a list ending in an eType 0 entry. A match in the
		        /// level's own list wins over the base lists, and null means no list has the type.
		        /// </summary>
		        protected SGridObjectTypeInfo FindGridObjectTypeInfo( EGridObjectType eType, SGridObjectTypeInfoList pTypeList )
		        {
			        // Find Type
			        uint i = 0;
			        SGridObjectTypeInfo pInfo = pTypeList.aInfo[i];
			        while( pInfo.eType != 0 )
			        {
				        if( (uint)eType == pInfo.eType )
				        {
					        break;
				        }
				        // Next
				        i++;
				        pInfo = pTypeList.aInfo[i];
			        }
			
			        // Found?
			        if( pInfo.eType != 0 )
			        {
				        return pInfo;
			        }
			
			        // Recurve For Base Types
			        else if( pTypeList.pBaseList != null )
			        {
				        return FindGridObjectTypeInfo( eType, pTypeList.pBaseList );
			        }
			        return null;
		        }
		
		        /// <summary>
		        /// Scans the settings for a spawn-point entry whose hash matches the instance name
		        /// hash; null when none matches or there are no settings.
		        /// </summary>
		        protected SSpawnPointInfo FindSpawnPointInfo( uint nHash )
		        {
			        // Find Spawn Info
			        if( m_apSettings != null )
			        {
				        SGridWorldSetting pSetting = m_apSettings[0];
				        uint i=0;
				        while( pSetting.nType != 0 )
				        {
					        if( (EGridWorldSettingType)pSetting.nType == EGridWorldSettingType.EGWS_SPAWN_POINT )
					        {
						        SSpawnPointInfo pInfo = (SSpawnPointInfo)pSetting.pData;
						        if( nHash == pInfo.nHash )
						        {
							        return pInfo;
						        }
					        }
					        i++;
					        pSetting = m_apSettings[i];
				        }
			        }
			        return null;
		        }
		
		        /// <summary>
		        /// Scans the settings for a surface-object entry matching the shape hash; pShape
		        /// must not be null.
		        /// </summary>
		        protected SSurfaceObjectInfo FindSurfaceObjectInfo( SShape pShape )
		        {
			        // Any Personalised Surface Objects?
			        if( m_apSettings != null )
			        {
				        uint i = 0;
				        SGridWorldSetting pSetting = m_apSettings[i];
				        while( pSetting.nType != 0 )
				        {
					        // Surface Object?
					        if( (EGridWorldSettingType)pSetting.nType == EGridWorldSettingType.EGWS_SURFACE_OBJECT )
					        {
						        // Yep
						        SSurfaceObjectInfo pSurfaceObjectInfo = (SSurfaceObjectInfo)pSetting.pData;
						        // If Ours Return
						        if( pShape.nShapeHash == pSurfaceObjectInfo.nShapeHash )
						        {
							        return pSurfaceObjectInfo;
						        }
					        }
					        // Get Next
					        i++;
					        pSetting = m_apSettings[i];
				        }
			        }
			
			        // None Found
			        return null;
		        }
		
		        /// <summary>
		        /// Rebuilds collision from scratch each frame. Both path-finding grids are reset,
		        /// counts and occupants are cleared, every enabled object is re-added, then wall,
		        /// water, water-edge, bridge and death tiles are marked as obstructions.
		        /// </summary>
		        protected void UpdateGridObjectCollision()
		        {
			        // Clear Path Finding Grid
			        m_pPlayerPathFinding.Reset();
			        m_pTouchPathFinding.Reset();
                    // Run Through Level
			        CGridObject pObject = m_pGridObjects;
			        // Clears exactly the allocated grid length, so stale occupants from the
			        // previous frame cannot survive.
			        Array.Clear(m_aCollisionGrid, 0, (int)(m_nSizeX * m_nSizeZ));
			        Array.Clear(m_apObjectGrid, 0, (int)(m_nSizeX * m_nSizeZ));
			        while( pObject != null )
			        {
				        if( !pObject.m_bDisabled )
				        {
					        AddToCollisionGrid( pObject );
				        }
				        // Move On
				        pObject = pObject.m_pNext;
			        }
			
			        // Add In Level Walls
			        for( uint i=0 ; i<m_nSizeX ; i++ )
			        {
				        for( uint j=0 ; j<m_nSizeZ ; j++ ) 
				        {
					        // Same flat index as every grid query; i and j stay inside the grid,
					        // so the check below always passes.
					        uint nIndex = i*m_nSizeZ+j;
					        if( nIndex < m_nSizeX*m_nSizeZ )
					        {
						        switch( (ETileType)m_aGridTileTypes[nIndex] )
						        {
						        case ETileType.ETT_WALL:
						        case ETileType.ETT_WATER:
						        case ETileType.ETT_WATER_EDGE:
						        case ETileType.ETT_WATER_BRIDGE:
						        case ETileType.ETT_DEATH:
							        m_pPlayerPathFinding.SetObstruction( (int)i, (int)j );
							        m_pTouchPathFinding.SetObstruction( (int)i, (int)j );
							        break;
						        case ETileType.ETT_NORMAL:
						        case ETileType.ETT_HELP:
						        case ETileType.ETT_EXIT:
						        case ETileType.ETT_DEEP_SNOW:
							        break;
						        }
						        // Only wall tiles raise the collision count, so water and death
						        // squares block path finding but still report unblocked to
						        // GetGridCollision.
						        if( m_aGridTileTypes[nIndex] == (uint)ETileType.ETT_WALL )
						        {
							        m_aCollisionGrid[nIndex] ++;
						        }
					        }
				        }
			        }
		        }
		
		        /// <summary>
		        /// Each surface object covers nSizeX by nSizeZ squares starting at its position.
		        /// Squares off the grid are skipped.
		        /// </summary>
		        protected void UpdateSurfaceObjectGrid()
		        {
			        // Clear Existing Grid
			        Array.Clear( m_apSurfaceObjectGrid, 0, (int)(m_nSizeX * m_nSizeZ) );

                    // Run Through All The surface objects, and record each grid space they will be taking up in the m_apSurfaceObjectGrid (if another surface object hasn't already taken that space)
			        for( CSurfaceObject pLoopObject = m_pSurfaceObjects ; pLoopObject != null ; pLoopObject=pLoopObject.m_pNext )
			        {
				        for( int i=0 ; i<pLoopObject.m_pInfo.nSizeX ; i++ )
				        {
					        int nPosX = i + pLoopObject.m_nPosX;
					        for( int j=0 ; j<pLoopObject.m_pInfo.nSizeZ ; j++ )
					        {
						        int nPosZ = j + pLoopObject.m_nPosZ;
						        // Within Range Of Grid?
						        if( nPosX >= 0 && nPosX < m_nSizeX && nPosZ >= 0 && nPosZ < m_nSizeZ )
						        {
							        int nIndex = nPosX * (int)m_nSizeZ + nPosZ;
							        // Don't Overwrite Existing Objects
							        if( m_apSurfaceObjectGrid[nIndex] == null )
							        {
								        // The first object in the list keeps an overlapping
								        // square. Since the list is newest first, the most
								        // recently created surface object covers the others.
								        m_apSurfaceObjectGrid[nIndex] = pLoopObject;
							        }
						        }
					        }
				        }
			        } 
		        }
		
		        /// <summary>
		        /// Both grids are sized from the final grid size, so they must be created after the
		        /// grid arrays and before level shapes are added.
		        /// </summary>
		        protected void InitPathFinding()
		        {
			        m_pPlayerPathFinding = new CPathFindingGrid( m_nSizeX, m_nSizeZ );
			        m_pTouchPathFinding = new CPathFindingGrid( m_nSizeX, m_nSizeZ );
		        }
		
		        protected void TerminatePathFinding()
		        {
			        m_pPlayerPathFinding = null;
			        m_pTouchPathFinding = null;
		        }
		
		        /// <summary>
		        /// Runs after the collision rebuild and touch input in Update, so both grids see
		        /// this frame's targets and obstructions.
		        /// </summary>
		        protected void UpdatePathFinding()
		        {
			        m_pPlayerPathFinding.Update();
			        m_pTouchPathFinding.Update();
		        }
		
		        /// <summary>
		        /// Only sets a touch target while a touch is active, using the touch control's grid
		        /// coordinates.
		        /// </summary>
		        protected void UpdateTouchInput()
		        {
			        // Get Touch Pos
			        if( m_pTouchControl.TouchPosActive() )
			        {
				        // Get Touch Position
				        int nTouchPosX = m_pTouchControl.GetGridTouchX();
				        int nTouchPosZ = m_pTouchControl.GetGridTouchZ();
				        // Set Target Position
				        m_pTouchPathFinding.SetTargetPosition( nTouchPosX, nTouchPosZ );
			        }
		        }
		
		        /// <summary>
		        /// Walks the settings up to the nType 0 terminator and stores each recognised one
		        /// in a field that the constructor reads afterwards. Camera entries are skipped
		        /// here, and unknown types are ignored.
		        /// </summary>
		        protected void ApplySettings( SGridWorldSetting[] apSettings )
		        {
			        // For Each Setting
			        uint i = 0;
			        SGridWorldSetting pSetting = apSettings[i];
			        while( pSetting.nType != 0 )
			        {
				        switch( (EGridWorldSettingType)pSetting.nType )
				        {
				        case EGridWorldSettingType.EGWS_BACKGROUND_COLOUR:
					        SGridWorldBackGroundColour pBackgroundColour = (SGridWorldBackGroundColour)pSetting.pData;
                            m_cBackgroundColour = new Colour((byte)pBackgroundColour.anColourRGB[0],
                                (byte)pBackgroundColour.anColourRGB[1],
                                (byte)pBackgroundColour.anColourRGB[2]);

					        break;
				        case EGridWorldSettingType.EGWS_CAMERA:
					        // Camera Handled Seperately
					        break;
				        case EGridWorldSettingType.EGWS_LEVEL_MANAGER:
					        m_pLevelManager.SetLevelSettings( (SLevelSettings)pSetting.pData );
					        break;
				        case EGridWorldSettingType.EGWS_AMBIENT_SOUND:
					        SGridWorldAmbientSound pAmbientSound = (SGridWorldAmbientSound)pSetting.pData;
					        m_nAmbientSoundIndex = (int)pAmbientSound.nAmbientSoundIndex;
					        break;
				        case EGridWorldSettingType.EGWS_LEVEL_SIZE:
					        SGridWorldLevelSize pLevelSize = (SGridWorldLevelSize)pSetting.pData;
					        // Replaces the marker-derived size; the grid arrays are allocated
					        // after this, so this size is final.
					        m_nSizeX = pLevelSize.nSizeX;
					        m_nSizeZ = pLevelSize.nSizeZ;
					        break;
				        case EGridWorldSettingType.EGWS_OBJECT_SET:
					        SGridWorldObjectSet pObjectSet = (SGridWorldObjectSet)pSetting.pData;
					        // Later type lookups use this set and its base lists instead of set 0.
					        m_pGridObjTypes = CGlobalGameDataManager.g_GlobalGameData.GetGridObjectTypeList( pObjectSet.nObjectSet );
					        break;
				        case EGridWorldSettingType.EGWS_LIGHTING:
					        SGridWorldLightingSetting pLightingSetting = (SGridWorldLightingSetting)pSetting.pData;
					        m_nLightingIndex = pLightingSetting.nLightingIndex;
					        break;
				        case EGridWorldSettingType.EGWS_MUSIC:
					        SGridWorldMusicSetting pMusicSetting = (SGridWorldMusicSetting)pSetting.pData;
					        m_nMusicTrack = pMusicSetting.nTrackID;
					        break;
				        case EGridWorldSettingType.EGWS_LEVEL_STYLE:
					        {
						        // The style only replaces the default when the game manager
						        // returns one, so an unknown style keeps the earlier style.
						        SGridWorldLevelStyleSetting pLevelStyleSetting = (SGridWorldLevelStyleSetting)pSetting.pData;

						        // Style Exists?
						        SLevelStyleSettings pStyleSetup = CGameManager.g_GameManager.GetLevelStyleSettings( pLevelStyleSetting.nStyle );
						        if( pStyleSetup != null )
						        {
							        // Store For Run Time
							        m_pLevelStyleSettings = pStyleSetup;
						        }
					        }
					        break;
				        case EGridWorldSettingType.EGWS_WATER_LEVEL:
					        SGridWorldWaterLevelSetting pWaterLevelSetting = (SGridWorldWaterLevelSetting)pSetting.pData;
					        m_nWaterLevel = pWaterLevelSetting.nWaterLevel;
					        break;

				        default :
					        break;
				        }

				        // Next
				        i++;
				        pSetting = apSettings[i];
			        }
		        }
						
		        /// <summary>
		        /// Stamps a shape's footprint into the tile grid, rotated by the shape's heading,
		        /// and adds shadows under its walls.
		        /// </summary>
		        protected void ApplyFootprint( SGridFootprintData pData, int nPosX, int nPosZ, ref Matrix4 pmPos )
		        {
			        // Get ObjectHeading
			        Quaternion qRot;
			        // The heading is the Euler Y angle of the instance rotation, passed to the
			        // footprint so its squares are rotated to match the shape.
			        LlMath.QuaternionSetMatrix4( out qRot, ref pmPos );
			        Vector3 vEuler;
			        LlMath.QuaternionToEuler( out vEuler, ref qRot );
			        // Create Footprint
			        CGridFootprint pFootprint = new CGridFootprint( pData, nPosX, nPosZ, vEuler.Y );
			        // Footprint squares come back as grid coordinates and may fall outside the
			        // grid; SetGridTileType ignores those.
			        uint nNumberOfTiles = pFootprint.GetNumberOfSquares();
			        for( uint i=0 ; i<nNumberOfTiles ; i++ )
			        {
				        int nGridX, nGridZ;
				        ETileType eType = (ETileType)pFootprint.GetSquareInfo( out nGridX, out nGridZ, i );
				
				        // Set Tile
				        switch(  eType )
				        {
				        case ETileType.ETT_NORMAL:
					        // Normal Don't Bother, As We Have A Special Case For Rendering
					        break;
				        // No-shadow walls are stored as plain walls; the shadow check below looks
				        // at the footprint type, so they get none.
				        case ETileType.ETT_WALL_NO_SHADOW:
					        SetGridTileType( ETileType.ETT_WALL, nGridX, nGridZ );
					        break;
				        default:
					        SetGridTileType( eType, nGridX, nGridZ );
					        break;
				        }
				        // If Wall, Plant A Shadow
				        if( eType == ETileType.ETT_WALL && 
					        nGridX < m_nSizeX && nGridX >= 0 &&
					        nGridZ < m_nSizeZ && nGridZ >= 0 )
				        {
					        // Shadows are permanent static decals at the wall square's world
					        // position.
					        SStaticDecal pShadow = new SStaticDecal();
					        pShadow.eType = EDecalTypes.EDECAL_BLOCK_SHADOW;
					        pShadow.fRadius = 0.5f;
					        pShadow.nColour = new Colour( 255, 255, 255 );
					        pShadow.fAlpha = 0.4f;
					        pShadow.fZFudge = 0.02f; // Stops Z Fighting
					        pShadow.fLifeTime = -1.0f; // Infinite
					        pShadow.vNormal = new Vector3( 0.0f, 1.0f, 0.0f );
					        pShadow.vPosition = new Vector3( (float)nGridX + (float)m_nOriginOffsetX ,
					                                            0.0f,
					                                            (float)nGridZ + (float)m_nOriginOffsetZ );
					        // Plant Top Up In One Place
					        CDecalRenderer.g_DecalRenderer.AddStaticDecal( pShadow );
				        }
			        }
		        }
		
		        /// <summary>
		        /// Sets the grid's world origin and size from two marker shapes; a missing marker
		        /// leaves the matching default in place.
		        /// </summary>
		        protected void FindMapExtentMarkers()
		        {
			        // Find Bottom Left, And Top Right Markers
			        SLevelShapeInstance pBottomLeft = FindLevelShape( HASH_MARKER_BOTTOMLEFT );
			        Vector3 vPos;
			        if( pBottomLeft != null )
			        {
				        // AxisW holds the marker's translation. Its truncated X and Z become the
				        // world position of grid square (0,0).
				        vPos = pBottomLeft.mPos.AxisW;
				        m_nOriginOffsetX = (int)vPos.X;
				        m_nOriginOffsetZ = (int)vPos.Z;
			        }
			        SLevelShapeInstance pTopRight = FindLevelShape( HASH_MARKER_TOPRIGHT );
			        if( pTopRight != null )
			        {
				        vPos = pTopRight.mPos.AxisW;
				        // The top-right marker sits on the last square, hence the +1. Markers at
				        // (-10,-7) and (9,6) give offsets -10,-7 and a 20 by 14 grid.
				        int nWorldRight = (int)vPos.X + 1;
				        int nWorldTop = (int)vPos.Z + 1;
				
				        // Calculate Grid Width / Height In Terms Of World
				        m_nSizeX = (uint)(nWorldRight - m_nOriginOffsetX);
				        m_nSizeZ = (uint)(nWorldTop - m_nOriginOffsetZ);
			        }
		        }
		
		        /// <summary>
		        /// Returns the first instance whose shape hash matches, or null when there is no
		        /// level data or no match.
		        /// </summary>
		        protected SLevelShapeInstance FindLevelShape( uint nHash )
		        {
			        if( m_pLevel != null )
			        {
				        for( uint i=0 ; i<m_pLevel.nShapeCount ; i++ )
				        {
					        SLevelShapeInstance pCurrentInstance = m_pLevel.apShapeInstances[i];
					        if( pCurrentInstance.pShape != null && pCurrentInstance.pShape.nShapeHash == nHash )
					        {
						        return pCurrentInstance;
					        }
				        }
			        }
			        return null;
		        }
		
		
		        /// <summary>
		        /// Picks the prop class from the registered prop info. Shapes with no info, or an
		        /// unlisted type, become plain props.
		        /// </summary>
		        protected void AddBackgroundProp( SShape pShape, ref Matrix4 pmPos )
		        {
			        SBackgroundPropInfo pBackgroundPropInfo = CGlobalGameDataManager.g_GlobalGameData.FindBackgroundPropInfo( pShape.nShapeHash );
			        CBackgroundProp	pNewBackgroundProp = null;
			        if( pBackgroundPropInfo != null )
			        {
				        switch( (EBackgroundPropType)pBackgroundPropInfo.nType )
				        {
				        case EBackgroundPropType.EBPT_NORMAL:
					        pNewBackgroundProp = new CBackgroundProp( pShape, ref pmPos, this, pBackgroundPropInfo.pData );
					        break;
				        case EBackgroundPropType.EBPT_CAMPFIRE:
					        pNewBackgroundProp = new CCampFire( pShape, ref pmPos, this, pBackgroundPropInfo.pData );
					        break;
				        case EBackgroundPropType.EBPT_ICETRUCK:
					        pNewBackgroundProp = new CIceTruck( pShape, ref pmPos, this, pBackgroundPropInfo.pData );
					        break;
				        case EBackgroundPropType.EBPT_SCROLLING_BACKGROUND:
					        pNewBackgroundProp = new CScrollingBackground( pShape, ref pmPos, this, pBackgroundPropInfo.pData );
					        break;
				        case EBackgroundPropType.EBPT_ANIMATED:
					        pNewBackgroundProp = new CAnimatedProp( pShape, ref pmPos, this, pBackgroundPropInfo.pData );
					        break;
				        case EBackgroundPropType.EBPT_DAMAGEABLE:
					        pNewBackgroundProp = new CDamageableProp( pShape, ref pmPos, this, pBackgroundPropInfo.pData );
					        break;
				        default:
					        pNewBackgroundProp = new CBackgroundProp( pShape, ref pmPos, this );
					        break;
				        }
			        }
			        else
			        {
				        pNewBackgroundProp = new CBackgroundProp( pShape, ref pmPos, this );
			        }
			
			        // Inset At Root Of Linked List
			        if( pNewBackgroundProp != null )
			        {
				        // New props go at the head of the list, so the newest prop is visited
				        // first.
				        pNewBackgroundProp.SetNext( m_pBackgroundProps );
				        m_pBackgroundProps = pNewBackgroundProp;
			        }
		        }
		
		        /// <summary>
		        /// Pauses or resumes every background prop; FreezeWorld calls it on both freeze and
		        /// thaw.
		        /// </summary>
		        protected void	PauseBackgroundProps( bool bPause )
		        {
			        CBackgroundProp	pProp = m_pBackgroundProps;
			        while( pProp != null )
			        {
				        pProp.Pause( bPause );
				        pProp = pProp.Next();
			        }
		        }
		
		        /// <summary>
		        /// Updates every background prop once per frame in list order.
		        /// </summary>
		        protected void	UpdateBackgroundProps( float fTimeDelta )
		        {
			        CBackgroundProp	pProp = m_pBackgroundProps;
			        while( pProp != null )
			        {
				        pProp.Update( fTimeDelta );
				        pProp = pProp.Next();
			        }
		        }
		
		        /// <summary>
		        /// Deletes every background prop and leaves the list empty.
		        /// </summary>
		        protected void ClearBackgroundProps()
		        {
			        CBackgroundProp	pProp = m_pBackgroundProps;
			        CBackgroundProp	pNextProp;
			        while( pProp != null )
			        {
				        // The next link is saved before Delete and before the link is cleared, so
				        // the walk can continue.
				        pNextProp = pProp.Next();
				        pProp.Delete();
				        pProp.SetNext( null );
				        pProp = pNextProp;
			        }
			        m_pBackgroundProps = null;
		        }
		
		        protected void UpdateParticleEffects()
		        {
		        }
		
		
		
		        /// <summary>
		        /// Freezing hands the duration to every grid object except the player who triggered
		        /// it, pauses spawning, HUD and props, drops music to quarter pitch and starts the
		        /// freeze loop sound. Unfreezing, which Update calls when the timer runs out,
		        /// resumes props and music and stops the loop. Objects and spawning are given the
		        /// duration up front and get no call on unfreeze.
		        /// </summary>
		        protected void FreezeWorld( bool bFreeze, float fFreezeTime=0.0f, CPlayer pPickupPlayer=null )
		        {
			        if( bFreeze )
			        {
				        // Freeze Time
				        m_fFreezeTimer = fFreezeTime;
				        // Inform All Mobile Entities
				        for( CGridObject pObject = m_pGridObjects ; pObject != null ; pObject = pObject.m_pNext )
				        {
					        // The triggering player keeps moving while everything else, including
					        // other players, is frozen.
					        if( pObject != pPickupPlayer )
					        {
						        pObject.Freeze( m_fFreezeTimer );
					        }
				        }
				        // Suspend Spawning While Frozen
				        m_EnemyManager.PauseSpawning( m_fFreezeTimer );
				        // Freeze Timer
				        m_pHUD.Freeze( m_fFreezeTimer );
				        // Block Props
				        PauseBackgroundProps( true );
				        // Post Process When Frozen
				        CEffectManager.g_EffectManager.StartFreezeEffect( 1.0f );
				        // Slow Down Music
				        CMusicManager.g_MusicManager.SetChannelPitch( EMusicChannel.ECHANNEL_MUSIC, 0.25f );
				        // Played once at the start, separately from the looping channel.
				        m_pHUD.PlaySound( EGameHUDSFX.EGH_SFX_FREEZE_START, false );
				        // A new freeze during an active one stops the old loop first, so only one
				        // freeze channel plays at a time.
				        if( m_hFreezeSound != 0 )
				        {
					        LlSound.ChannelStop( m_hFreezeSound );
				        }
				        m_hFreezeSound = m_pHUD.PlaySound( EGameHUDSFX.EGH_SFX_FREEZE_LOOP, true );
			        }
			        else
			        {	
				        // Block Props
				        PauseBackgroundProps( false );
				        // End Post Processing
				        CEffectManager.g_EffectManager.StartFreezeEffect( 1.0f );
				        // Resume Music
				        CMusicManager.g_MusicManager.SetChannelPitch( EMusicChannel.ECHANNEL_MUSIC, 1.0f );
				        m_pHUD.PlaySound( EGameHUDSFX.EGH_SFX_FREEZE_END, false );
				        // The stored loop handle is stopped and cleared, so the next freeze starts
				        // from a zero handle.
				        LlSound.ChannelStop( m_hFreezeSound );
				        m_hFreezeSound = 0;
			        }
		        }
	}
	
	
}
