/*
 * Tracks twelve resource blocks, each a file loaded into a resource pool, and hands each loaded
 * object to the game manager that uses it. Parallel tables indexed by block ID hold each block's
 * default filename, its pool, its loaded object and its load state. RequestResourceBlock starts an
 * asynchronous load and GetResourceBlock can load synchronously; both end in ResourceLoadFinished,
 * which records the result and dispatches it by block type. Changing a level, levels-set or
 * level-pictures filename raises a flag, and the next request for that block first resets every
 * block sharing its pool. Initialise resets the tables and seeds the level filenames before any
 * load.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Graphics;

using Galbenor;

namespace TelviLin
{
	/* resource manager for TelviLin project
	 * handles: full resource list, loading, address management
	 */
	public class CResourceManager
	{
		/// <summary>
		/// m_bLevelFilenameChanged keeps its default false here, while the levels-set and
		/// level-pictures flags start true, so the first request for those two blocks resets their
		/// pool before loading.
		/// </summary>
		public CResourceManager() {
			m_pResourcePool = null;
			m_pGlobalResources = null;
			m_pLanguageResources = null;
			m_eLanguage = EGameLanguage.ELANG_ENGLISH;
			m_bLevelsSetFilenameChanged = true;
			m_bLevelPicsFilenameChanged = true;
			for (uint i=0; i<(int)EResourcePool.EMAX_RESOURCE_POOLS; ++i) {
				m_apResourcePools[i] = null;
			}
		}
        
        public void Initialise()
        {
            // Resets every block slot: the stored object becomes boxed integer 0 rather than null,
            // and the state becomes NOT_LOADED, so earlier load results are forgotten.
            for (uint i=0; i<c_aGameResourceFilenames.Length; ++i) {
                m_apLoadedResourceBlocks[i] = 0;
                m_aeResourceBlockStates[i] = EResourceBlockState.ERBS_NOT_LOADED;
			}
			
			// m_szLevelFilename starts empty, so on the first call this always registers as a
			// change, raising the level flag and setting the matching GWLD_ settings name.
			SetLevelFilename(c_aGameResourceFilenames[(int)EResourcesBlockID.ERES_LEVEL]);
			SetLevelsSetFilename(c_aGameResourceFilenames[(int)EResourcesBlockID.ERES_LEVELS_SET]);
			SetLevelPicturesFilename(c_aGameResourceFilenames[11]);
        }
        public void Terminate()
        {
        }

        /// <summary>
        /// Nothing in this class stores a pool into m_apResourcePools, so this returns whatever has
        /// been put in that slot, or the constructor's null.
        /// </summary>
        public LLRESPOOL GetMainResourcePool() {
            return m_apResourcePools[(int)EResourcePool.ERESPOOL_MAIN];
        }
		
// bootstrapper: load global resources & block until they are loaded
//		this should be called at the very start and from here we pre-load everything else
        public void LoadGlobalResources()
        {
            // Each call only starts an asynchronous load and returns, and completion arrives
            // through ResourceLoadFinished. Nothing here waits, so readiness has to be checked
            // with AreAllResourcesLoaded or IsResourceBlockLoaded. Blocks that are no longer
            // NOT_LOADED are skipped, so calling this again does not restart their loads.
            RequestResourceBlock(EResourcesBlockID.ERES_LANGUAGE);
            RequestResourceBlock(EResourcesBlockID.ERES_SPLASH_SCREENS);
            RequestResourceBlock(EResourcesBlockID.ERES_MUSIC);
            RequestResourceBlock(EResourcesBlockID.ERES_LEVELS);
            RequestResourceBlock(EResourcesBlockID.ERES_TUTORIALS);
            RequestResourceBlock(EResourcesBlockID.ERES_GLOBAL);
        }

        /// <summary>
        /// Builds the model path by using the lowercased first character of the shape filename as a
        /// subfolder; for example, Rock.mdl gives /Application/assets/models/r/Rock.mdl. It then
        /// attaches the shape and, for a fixed set of shape hashes, registers named animations with
        /// the two numbers given. Most branches also start the resting animation.
        /// </summary>
        public SShapeObject CreateShapeObject(SShape pShape)
        {
            string t = pShape.pShapeFilename.Substring(0, 1).ToLower();
            SShapeObject pShapeObj = new SShapeObject("/Application/assets/models/" + t + "/" + pShape.pShapeFilename);
            pShapeObj.pShape = pShape;

            // Shapes are told apart by comparing nShapeHash with fixed values. This branch turns
            // on back lighting and adds four animations, but starts none of them.
            if (pShape.nShapeHash == 2713226044)
            {
                //Alien P1
                pShapeObj.bBackLight = true;
                pShapeObj.AddAnim(HASH_IDLE, 1, 48);
                pShapeObj.AddAnim(HASH_PUSH, 112, 128);
                pShapeObj.AddAnim(HASH_SMASH, 129, 144);
                pShapeObj.AddAnim(HASH_WALK, 49, 72);
            }
            else if (pShape.nShapeHash == 1509377623)
            {
                //Egg
                pShapeObj.AddAnim(HASH_BREAK_IDLE, 0, 1);
                pShapeObj.AddAnim(HASH_BREAK_EXPLODE, 2, 16);

                // The object starts in its resting animation, and false is passed to PlayAnim
                // unchanged.
                pShapeObj.PlayAnim(HASH_BREAK_IDLE, false);
            }
            else if (pShape.nShapeHash == 303570571)
            {
                //Exit
                pShapeObj.bBackLight = true;
                pShapeObj.AddAnim(HASH_IDLE, 0, 1);                
                pShapeObj.AddAnim(HASH_EXPLODE, 2, 17);

                pShapeObj.PlayAnim(HASH_IDLE, false);
            }
            else if (pShape.nShapeHash == 4178545294)
            {
                //Switch small
                pShapeObj.AddAnim(HASH_OFF, 0, 1);
                // The three switch branches are identical, so every switch size starts in OFF,
                // with ON registered for later.
                pShapeObj.AddAnim(HASH_ON, 2, 3);

                pShapeObj.PlayAnim(HASH_OFF, false);
            }
            else if (pShape.nShapeHash == 1759197101)
            {
                //Switch medium
                pShapeObj.AddAnim(HASH_OFF, 0, 1);
                pShapeObj.AddAnim(HASH_ON, 2, 3);

                pShapeObj.PlayAnim(HASH_OFF, false);
            }
            else if (pShape.nShapeHash == 1403685592)
            {
                //Switch large
                pShapeObj.AddAnim(HASH_OFF, 0, 1);
                pShapeObj.AddAnim(HASH_ON, 2, 3);

                pShapeObj.PlayAnim(HASH_OFF, false);
            }
            else if (pShape.nShapeHash == 3402815458)
            {
                //Door
                pShapeObj.AddAnim(HASH_IDLE, 0, 1);
                pShapeObj.AddAnim(HASH_OPEN, 16, 40);

                pShapeObj.PlayAnim(HASH_IDLE, false);
            }
            
            // A shape whose hash matches no branch is returned with its shape set and no
            // animations added.
            return pShapeObj;
        }
        
        public SGlobalResources GetGlobalResources()
        {
            return m_pGlobalResources;
        }

        public SFont GetMainFont() {
            // m_pGlobalResources stays null until the global block has loaded and
            // InitGlobalResources has run, so both font getters need that load to have finished
            // first.
            return m_pGlobalResources.pFont;
        }

        public SFont GetLargeFont() {
            return m_pGlobalResources.pLargeFont;
        }

        /// <summary>
        /// SetLanguage leaves m_eLanguage untouched, so this returns the English value set in the
        /// constructor.
        /// </summary>
        public EGameLanguage GetLanguage() {
            return m_eLanguage;
        }

        public void SetLanguage(ESystemLanguage eLanguage) {
        }

	// if bForceLoad is set this will do a blocking load of the resources
        public object GetResourceBlock(EResourcesBlockID eType, bool bForceLoad = true)
        {
			// With bForceLoad false, nothing is loaded and the slot is returned as it stands:
			// boxed 0 after a reset, or null after a failed load. Otherwise, as in
			// RequestResourceBlock, a pending filename change first resets every block in the same
			// pool.
			if (bForceLoad) {
				// Level and level settings share one changed flag. Whichever of the two is
				// requested first resets the pool and clears the flag, and the other block is
				// reset too when both map to the same pool.
				if (eType == EResourcesBlockID.ERES_LEVEL || eType == EResourcesBlockID.ERES_LEVEL_SETTINGS) {
					if (m_bLevelFilenameChanged) {
						FreeResourcePool (c_aeResourceBlockPools [(int)eType]);
						m_bLevelFilenameChanged = false;
					}
				} else if (eType == EResourcesBlockID.ERES_LEVELS_SET) {
					if (m_bLevelsSetFilenameChanged) {
						FreeResourcePool(c_aeResourceBlockPools[(int)eType]);
						m_bLevelsSetFilenameChanged = false;
					}
				} else if (eType == EResourcesBlockID.ERES_LEVEL_PICS) {
					if (m_bLevelPicsFilenameChanged) {
						FreeResourcePool(c_aeResourceBlockPools[(int)eType]);
						m_bLevelPicsFilenameChanged = false;
					}
				}

				// Any state other than LOADED triggers a synchronous load, including LOADING and
				// FILE_NOT_FOUND. A missing file is therefore retried here, and a block with an
				// asynchronous load still in flight is loaded again.
				if (m_aeResourceBlockStates [(int)eType] != EResourceBlockState.ERBS_LOADED) {
					EResourcePool ePool = c_aeResourceBlockPools [(int)eType];
					// The default name comes from the filename table, but the per-level blocks use
					// the names set through the Set...Filename methods instead.
					string filename = c_aGameResourceFilenames[(int)eType];
					switch (eType) {
					case EResourcesBlockID.ERES_LEVEL:
						filename = m_szLevelFilename;
						break;
					case EResourcesBlockID.ERES_LEVEL_SETTINGS:
						filename = m_szLevelSettingsFilename;
						break;
					case EResourcesBlockID.ERES_STORY:
						filename = m_szStoryFilename;
						break;
					case EResourcesBlockID.ERES_LEVELS_SET:
						filename = m_szLevelsSetFilename;
						break;
					case EResourcesBlockID.ERES_LEVEL_PICS:
						// Records which level-pictures name this load actually used.
						m_szLevelPicsLoadedFilename = string.Copy(m_szLevelPicsFilename);
						filename = m_szLevelPicsLoadedFilename;
						break;

					default:
						break;
					}

					// LlResource.Load returns only once loading is done. ResourceLoadFinished then
					// stores the result and updates the state before the slot is returned below.
					object pRes = LlResource.Load (m_apResourcePools [(int)ePool], filename);
					ResourceLoadFinished (pRes, eType);
				}
			}
            return m_apLoadedResourceBlocks[(int)eType];
        }

        /// <summary>
        /// Starts an asynchronous load only for a block in NOT_LOADED; blocks already loading,
        /// loaded or not found are left alone. The block ID is passed as the user object, which
        /// ResourceBlockLoadCallback casts back to a block ID. The pool reset and filename choice
        /// follow the same rules as GetResourceBlock.
        /// </summary>
        public void RequestResourceBlock(EResourcesBlockID eType)
        {
			// if we're requesting the current level, and it's different to before, clear down and reload
			if (eType == EResourcesBlockID.ERES_LEVEL || eType == EResourcesBlockID.ERES_LEVEL_SETTINGS) {
                if (m_bLevelFilenameChanged) {
                    FreeResourcePool(c_aeResourceBlockPools[(int)eType]);
                    m_bLevelFilenameChanged = false;
				}
			} else if (eType == EResourcesBlockID.ERES_LEVELS_SET) {
                if (m_bLevelsSetFilenameChanged) {
                    FreeResourcePool(c_aeResourceBlockPools[(int)eType]);
                    m_bLevelsSetFilenameChanged = false;
				}
			} else if (eType == EResourcesBlockID.ERES_LEVEL_PICS) {
                if (m_bLevelPicsFilenameChanged) {
                    FreeResourcePool(c_aeResourceBlockPools[(int)eType]);
                    m_bLevelPicsFilenameChanged = false;
				}
			}

            if (m_aeResourceBlockStates[(int)eType] == EResourceBlockState.ERBS_NOT_LOADED)
            {
                EResourcePool ePool = c_aeResourceBlockPools[(int)eType];
                // The state is set before LoadAsync so that a second request made before
                // completion sees LOADING and does not start a duplicate load.
                m_aeResourceBlockStates[(int)eType] = EResourceBlockState.ERBS_LOADING;

                string filename = c_aGameResourceFilenames[(int)eType];
				switch (eType) {
				case EResourcesBlockID.ERES_LEVEL:
					filename = m_szLevelFilename;
					break;
				case EResourcesBlockID.ERES_LEVEL_SETTINGS:
					filename = m_szLevelSettingsFilename;
					break;
				case EResourcesBlockID.ERES_STORY:
					filename = m_szStoryFilename;
					break;
				case EResourcesBlockID.ERES_LEVELS_SET:
					filename = m_szLevelsSetFilename;
					break;
				case EResourcesBlockID.ERES_LEVEL_PICS:
					m_szLevelPicsLoadedFilename = string.Copy(m_szLevelPicsFilename);
					filename = m_szLevelPicsLoadedFilename;
					break;

				default:
					break;
				}

                LlResource.LoadAsync(m_apResourcePools[(int)ePool], filename, eType);
            }
        }
        /// <summary>
        /// FILE_NOT_FOUND also counts as loaded, so a failed load still ends a wait that polls this
        /// check; the stored object is null in that case.
        /// </summary>
        public bool IsResourceBlockLoaded(EResourcesBlockID eType)
        {
            return m_aeResourceBlockStates[(int)eType] == EResourceBlockState.ERBS_LOADED || m_aeResourceBlockStates[(int)eType] == EResourceBlockState.ERBS_FILE_NOT_FOUND;
        }
        public bool IsResourceBlockLoading(EResourcesBlockID eType)
        {
            return m_aeResourceBlockStates[(int)eType] == EResourceBlockState.ERBS_LOADING;
        }
        /// <summary>
        /// Only LOADING counts against the result. Blocks never requested, or reset to NOT_LOADED,
        /// still allow true, so with nothing requested this returns true.
        /// </summary>
        public bool AreAllResourcesLoaded()
        {
            bool bLoading = false;
            for (uint i = 0; i < c_aGameResourceFilenames.Length; ++i)
            {
                if (m_aeResourceBlockStates[i] == EResourceBlockState.ERBS_LOADING) {
                    bLoading = true;
                }
            }

            return !bLoading;
        }
        
        /// <summary>
        /// Static entry point: the user object is the block ID passed to LoadAsync, and the result
        /// is always routed to the g_ResourceManager singleton.
        /// </summary>
        public static void ResourceBlockLoadCallback(object pResource, object pUser)
        {
            EResourcesBlockID eType = (EResourcesBlockID)pUser;
            g_ResourceManager.ResourceLoadFinished(pResource, eType);
        }
        
////////////////////////////////////////////////////////////////////

        public void FreeResourcePool(EResourcePool ePool)
        {
            // Resets bookkeeping for every block mapped to ePool, not just the requested one; for
            // example, freeing the main pool also marks story and level-pictures blocks
            // NOT_LOADED, going by the table labels. No call is made on the pool object itself.
            for (uint i = 0; i < c_aGameResourceFilenames.Length; ++i)
            {
                if (c_aeResourceBlockPools[i] == ePool)
                {
                    m_apLoadedResourceBlocks[i] = 0;
                    m_aeResourceBlockStates[i] = EResourceBlockState.ERBS_NOT_LOADED;
                }
            }
        }

		/// <summary>
		/// Builds the LVL_ and GWLD_ names from one base name: Test gives LVL_Test.block and
		/// GWLD_Test.block. A name equal to the current one changes nothing, so the flag is raised
		/// only on a real change; ForceReloadLevel raises it without any change.
		/// </summary>
		public void SetLevelFilename(string pFilename) {

			string newname = "LVL_" + pFilename + ".block";
			if (!m_szLevelFilename.Equals(newname)) {
				m_szLevelFilename = string.Copy (newname);
				m_bLevelFilenameChanged = true;

				newname = "GWLD_" + pFilename + ".block";
				m_szLevelSettingsFilename = string.Copy (newname);
			}
		}
		public void ForceReloadLevel() {
			m_bLevelFilenameChanged = true;
		}
		public void SetStoryFilename(string pFilename) {
		}
        public bool SetLevelsSetFilename(string pFilename)
        {
			string newname = "RES_" + pFilename + ".block";
			// The flag is raised when the name differs or the block is not counted as loaded;
			// passing A, for example, yields RES_A.block. The flag itself is returned, so it stays
			// true until a request consumes an earlier change.
			if (!IsResourceBlockLoaded(EResourcesBlockID.ERES_LEVELS_SET) || !m_szLevelsSetFilename.Equals(newname)) {
                m_bLevelsSetFilenameChanged = true;
				m_szLevelsSetFilename = string.Copy(newname);
            }
            return m_bLevelsSetFilenameChanged;
        }

        public bool SetLevelPicturesFilename(string pFilename)
        {
            return true;
        }
        public void ForceReloadLevelPictures()
        {
            m_bLevelPicsFilenameChanged = true;
        }
        
        private string GetString(uint nID)
        {
			return null;
        }

        /// <summary>
        /// Stores the result and sets LOADED, or FILE_NOT_FOUND when the result is null, then hands
        /// the typed object to the manager that owns that kind of block. Block types without a
        /// case, such as splash screens, are only stored.
        /// </summary>
        protected void ResourceLoadFinished(object pResource, EResourcesBlockID eType)
        {
            m_apLoadedResourceBlocks[(int)eType] = pResource;
            if (pResource != null) {
                m_aeResourceBlockStates[(int)eType] = EResourceBlockState.ERBS_LOADED;
            } else {
                m_aeResourceBlockStates[(int)eType] = EResourceBlockState.ERBS_FILE_NOT_FOUND;
            }
            
            switch (eType)
            {
                case EResourcesBlockID.ERES_LANGUAGE:
                    {
                        m_pLanguageResources = (SLanguageResources)pResource;
                    }
                    break;
                    
                case EResourcesBlockID.ERES_GLOBAL:
                    {
                        InitGlobalResources((SGlobalResources)pResource);
                    }
                    break;
                    
                case EResourcesBlockID.ERES_LEVELS:
                    {
						CGameManager.g_GameManager.SetLevelsResource((SLevelsResource)pResource);
                    }
                    break;
                    
                case EResourcesBlockID.ERES_TUTORIALS:
                    {
                        CTutorialManager.g_TutorialManager.Initialise((STutorialManagerResources)pResource);
                    }
                    break;
				
				case EResourcesBlockID.ERES_LEVEL:
					{
						// The level block's object is passed on cast to a string.
						CGameManager.g_GameManager.SetCurrentLevel((string)pResource);
					}
					break;
				case EResourcesBlockID.ERES_LEVEL_SETTINGS:
					{
						CGameManager.g_GameManager.SetCurrentLevelSettings((SGridWorldResource)pResource);
					}
					break;
				case EResourcesBlockID.ERES_LEVELS_SET:
					{
						CGameManager.g_GameManager.SetLevelFromSet((SLevelsSetResourceNew)pResource);
					}
					break;

                case EResourcesBlockID.ERES_MUSIC:
                    {
                        SMusicRes pMusicRes = (SMusicRes)pResource;
                        // Only the m_pRes member of the music block is passed to the music
                        // manager.
                        CMusicManager.g_MusicManager.Initialise(pMusicRes.m_pRes);
                    }
                    break;
					
                default:
                    break;
            }
            
        }
        
        /// <summary>
        /// Maps game string IDs to UI table text. Only ID 95 is mapped, and any other ID gives the
        /// empty string.
        /// </summary>
        public static string GetGameString(uint nID)
        {
			switch(nID) {

			case 95:
				return UIStringTable.Get(UIStringID.RESID57);
            }
			return "";
        }
        
        /// <summary>
        /// Caches the global block for the font getters, then passes each sub-resource to its
        /// manager singleton in the order shown.
        /// </summary>
        protected void InitGlobalResources(SGlobalResources pResource)
        {
            m_pGlobalResources = pResource;
            //	need to pass this on to the modules requiring resources
            CDecalRenderer.g_DecalRenderer.Initialise(m_pGlobalResources.pDecalRendererResources);            
            CEffectManager.g_EffectManager.Initialise(m_pGlobalResources.pEffectManagerResources);
            CGlobalGameDataManager.g_GlobalGameData.Initialise(m_pGlobalResources.pGlobalGameData);
            CPolarPanicStats.g_GameStats.VInitialise(m_pGlobalResources.pStatResources);
        }
    

    /// <summary>
    /// Single shared instance, and the one ResourceBlockLoadCallback routes every asynchronous
    /// result to.
    /// </summary>
    public static CResourceManager g_ResourceManager = new CResourceManager();
	
	/* object variables:
	 *	pointer to resource pool
	 *	pointer to my resource
	 *	state
	 */
	protected LLRESPOOL m_pResourcePool;
	/// <summary>
	/// One slot per EResourcePool value; each block picks its slot through c_aeResourceBlockPools.
	/// </summary>
	protected LLRESPOOL[] m_apResourcePools = new LLRESPOOL[(int)EResourcePool.EMAX_RESOURCE_POOLS];
	protected uint[] m_anBlocksInPool = new uint[(int)EResourcePool.EMAX_RESOURCE_POOLS];
	
	// variables to manage resources
	protected string[] c_aGameResourceFilenames = new string[12]{
		//List all possible game resource files here 
		"RES_Global.block",
		"Test",
		"Test",
		"RES_Languages.block",
		"RES_Levels.block",
		"RES_Tutorials.block",
		"STRY_Test.block",
		"RES_SplashScreens.block",
		"RES_ConceptArt.block",
		"RES_Music.block",
		"Test",
		"Test",
	};
	/// <summary>
	/// This table, the filename table above and the two tables below each have twelve entries
	/// indexed by block ID. Two blocks share a pool exactly when their entries here are equal, and
	/// that decides what FreeResourcePool resets together.
	/// </summary>
	protected EResourcePool[] c_aeResourceBlockPools = new EResourcePool[12] {	
		EResourcePool.ERESPOOL_GLOBAL,	// GLOBAL
		EResourcePool.ERESPOOL_MAIN,	// LEVEL
		EResourcePool.ERESPOOL_MAIN,	// LEVEL SETTINGS
		EResourcePool.ERESPOOL_GLOBAL,	// LANGUAGE
		EResourcePool.ERESPOOL_GLOBAL,	// LEVELS
		EResourcePool.ERESPOOL_GLOBAL,	// TUTORIALS
		EResourcePool.ERESPOOL_MAIN,	// STORY
		EResourcePool.ERESPOOL_GLOBAL,	// SPLASH SCREENS
		EResourcePool.ERESPOOL_MAIN,	// LEVEL PICS	
		EResourcePool.ERESPOOL_GLOBAL,	// MUSIC
		EResourcePool.ERESPOOL_MAIN,		// LEVELS SET
		EResourcePool.ERESPOOL_INSTR
	};
	/// <summary>
	/// Each block's loaded object: boxed 0 after a reset, otherwise whatever ResourceLoadFinished
	/// last received.
	/// </summary>
	protected object[] m_apLoadedResourceBlocks = new object[12];
	protected EResourceBlockState[] m_aeResourceBlockStates = new EResourceBlockState[12];

	protected string m_szLevelFilename = "";
	protected string m_szLevelSettingsFilename = "";
	protected string m_szStoryFilename = "";
	protected string m_szLevelsSetFilename = "";
	protected string m_szLevelPicsFilename = "";
	/// <summary>
	/// The name used by the most recent level-pictures load, fixed at load time so that later
	/// changes to m_szLevelPicsFilename do not alter it.
	/// </summary>
	protected string m_szLevelPicsLoadedFilename = "";

	/// <summary>
	/// Shared by the level and level-settings blocks.
	/// </summary>
	protected bool m_bLevelFilenameChanged;
    protected bool m_bLevelsSetFilenameChanged;
    
	protected SGlobalResources m_pGlobalResources;
    protected SLanguageResources m_pLanguageResources;
    protected EGameLanguage m_eLanguage;
	protected bool m_bLevelPicsFilenameChanged;
    
        /// <summary>
        /// Each animation key is string.GetHashCode of the name cast to uint, so equal names give
        /// equal keys within one run. HASH_BREAK_IDLE therefore equals HASH_IDLE, and
        /// HASH_BREAK_EXPLODE equals HASH_EXPLODE.
        /// </summary>
        private uint HASH_WALK = ((uint)(("WALK".GetHashCode())));
        private uint HASH_IDLE = ((uint)(("IDLE".GetHashCode())));
        private uint HASH_IDLE02 = ((uint)(("IDLE02".GetHashCode())));
        private uint HASH_SQUASHED = ((uint)(("SQUASHED".GetHashCode())));
        private uint HASH_PUSH = ((uint)(("PUSH".GetHashCode())));
        private uint HASH_SMASH = ((uint)(("SMASH".GetHashCode())));
        private uint HASH_HIT = ((uint)(("HIT".GetHashCode())));
        private uint HASH_BURNT = ((uint)(("BURNT".GetHashCode())));
        private uint HASH_EXPLODE = ((uint)(("EXPLODE".GetHashCode())));
        private uint HASH_BREAK_EXPLODE = ((uint)(("EXPLODE".GetHashCode())));
        private uint HASH_BREAK_IDLE = ((uint)(("IDLE".GetHashCode())));
        private uint HASH_ON = ((uint)(("ON".GetHashCode())));
        private uint HASH_OFF = ((uint)(("OFF".GetHashCode())));
        private uint HASH_OPEN = ((uint)(("OPEN".GetHashCode())));
	}
}
