/*
 * Tracks one level while it is played, and keeps puzzle-mode progress across levels. CLevelManager
 * gets a world, settings and an exit cell, is reset by StartLevel and advanced each frame by
 * Update, which latches the completion, door-open and time-up flags. Render draws the open exit
 * with a pulsing decal, a label and an edge arrow, and EndLevel clears the 2D scene those were
 * added to. CPuzzleModeManager keeps a record per level of fewest moves, fastest time and best-run
 * time, turns them into grades and stars, unlocks levels in groups as stars build up, and saves
 * all of it through a static shared instance as a versioned save chunk. Completion, star and
 * unlock figures cover one third of the levels at a time, chosen by the current level pack, and
 * the other classes only hold resource and settings data.
 */
using System;
using System.IO;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

using Galbenor;

namespace TelviLin
{
    //----------------------------------------------------------------
	public class CLevelManager
	{
        /// <summary>
        /// The game mode is fixed here for the life of the manager and decides which completion
        /// rules Update applies. World and settings start null, so SetCurrentWorld has to be called
        /// before StartLevel, Update or Render.
        /// </summary>
        public CLevelManager(EGameMode eMode)
        {
			m_bCurrentLevelComplete	= false;
			m_pWorld				= null;
			m_pSettings				= null;
			m_eGameMode				= eMode;
			m_pArrowSprite			= null;
        }
        
		//----------------------------------------------------------------
        public void Delete()
		{
		}
		~CLevelManager()
		{
		}

		//----------------------------------------------------------------
		public void StartLevel()
		{
            // create the exit text label
			labelExitLevel			= new Label(UIStringTable.Get(UIStringID.RESID58), AppMain.GetFont());
			labelExitLevel.Color	= new Vector4(1.0f, 0.5019608f, 0.5019608f, 1.0f);
			labelExitLevel.Justify(ELabelJustify.LEFT_BASELINE);
			// The label starts hidden and Render shows it only once the exit door is open. It is
			// added to the shared 2D scene, so the RemoveAllChildren call in EndLevel takes it
			// down again.
			labelExitLevel.Visible	= false;
			AppMain.Get2DScene().AddChild( labelExitLevel );

			// After construction this is the only place that sets m_bCurrentLevelComplete and
			// m_bTimeUp back to false once Update has latched them.
			m_bCurrentLevelComplete	= false;
			m_bDoorOpen				= false;
			m_bTimeUp				= false;
			
			m_fTimer				= 0.0f;
			m_nMetalBlocksLost		= 0;

			// On a boss level the snowman, bear and building tallies are left alone, so they keep
			// counting on from the previous level instead of starting again at zero.
			if (CGameManager.g_GameManager.PlayingBossLevel() == false)
			{
				m_nDestroyedSnowmen		= 0;
				m_nBearsFreed			= 0;
				m_nBuildingsDestroyed	= 0;
			}
			
			// reset the hud timer
			if (m_pSettings != null && 
				m_pWorld != null &&
				CGameManager.g_GameManager.PlayingBossLevel() == false)
			{
				// The HUD countdown is seeded from the level time as adjusted by the game manager.
				// If only SetCurrentWorld was called, this starts from the default of 120. Boss
				// levels skip this and leave the HUD timer as it was.
				float fTime				= CGameManager.g_GameManager.GetModifiedLevelTime(m_pSettings.nTime);
				m_pWorld.GetHUD().SetTimer(fTime);
			}

			// puzzle map has to be special in case
			if(m_eGameMode == EGameMode.EGAMEMODE_PUZZLE)
			{
				// Puzzle levels have no enemies to clear, so the exit is open from the start, and
				// the HUD timer counts up from zero to measure the run instead of counting down.
				// This branch uses m_pWorld without a null check, so the world must already be
				// set.
				m_bDoorOpen				= true;
				m_pWorld.GetHUD().SetTimer(0.0f);
				m_pWorld.GetHUD().SetTimerCountUp(true);
			}
		}
		
		//----------------------------------------------------------------
		public void EndLevel()
		{
			// With the world and settings dropped, Update and Render must not run again until
			// SetCurrentWorld and StartLevel have been called for the next level.
			m_pWorld			= null;
			m_pSettings			= null;

			//erase all
			AppMain.Get2DScene().RemoveAllChildren(true);
			
			//erase pointers
			labelExitLevel = null;
            
            if(m_pArrowSprite != null)
            {
                // Clearing the whole scene already took the arrow out, and dropping the reference
                // makes Render build a new sprite the next time the arrow is needed.
                m_pArrowSprite = null;
            }
		}

		//----------------------------------------------------------------
		public void Update(float fTimeDelta)
		{
			// The world is used here without a check, so Update may only run between
			// SetCurrentWorld and EndLevel.
			CEnemyManager	pEnemies		= m_pWorld.GetEnemyManager();
			CBossManager	pBosses			= m_pWorld.GetBossManager();
			
			// Only StartLevel resets this running total. Render uses it to drive the pulse of the
			// exit markers.
			m_fTimer			+= fTimeDelta;
			
			switch (m_eGameMode)
			{
			case EGameMode.EGAMEMODE_STORY:
			case EGameMode.EGAMEMODE_SINGLE_LEVEL:
				// While a boss is active, the enemy count, the exit and the time limit are all
				// ignored, and the level completes only when the boss is destroyed.
				if (pBosses.BossActive() == true)
				{
					if (pBosses.GetBossDestroyed() == true)
					{
						m_bCurrentLevelComplete = true;
					}
				}
				else
				{
					// check if there are any enemies left for the level to end
					if (pEnemies.GetRemainingEnemies() == 0U && m_bDoorOpen == false)
					{
						// The door-open flag is a latch, so the exit sound plays once, on the
						// first frame the remaining enemy count reaches zero, and not again while
						// the count stays at zero.
						m_bDoorOpen	= true;
						m_pWorld.GetHUD().PlaySound(EGameHUDSFX.EGH_SFX_EXIT_APPEARS, false);
					}

					// check if the player is on the exit position
					if (m_bDoorOpen == true)
					{
						CPlayer	pPlayer		= m_pWorld.GetPlayer(0);
						if (pPlayer != null)
						{
							// X is compared with the first exit entry and Z with the second, so
							// the level completes only when the player stands exactly on the exit
							// grid cell.
							if (pPlayer.GetGridPosX() == m_anExitPos[0] &&
								pPlayer.GetGridPosZ() == m_anExitPos[1])
							{
								m_bCurrentLevelComplete = true;
							}
						}
					}
					
					// check if the level has a time limit and the time has run out
					if (m_pSettings != null && m_pSettings.nTime > 0)
					{
						// The limit applies only when the level time is positive, so a time of
						// zero means no limit. Once the HUD time reaches zero, m_bTimeUp latches,
						// so only one life is taken per level even though the condition stays true
						// on every later frame.
						if (m_pWorld.GetHUD().GetTime() <= 0.0f)
						{
							if (m_bTimeUp == false)
							{
								m_pWorld.GetPlayerManager().LoseLife(0);
								m_bTimeUp		= true;
							}
						}
					}
				}
				
				break;
			case EGameMode.EGAMEMODE_PUZZLE:
				// check if the player is on the exit position
				{
					// In puzzle mode the exit is always open. Standing on the exit cell completes
					// the level, and so does getting every puzzle target onto its pad. Either one
					// alone is enough.
					CPlayer	pPlayer		= m_pWorld.GetPlayer(0);
					if (pPlayer != null)
					{
						if (pPlayer.GetGridPosX() == m_anExitPos[0] &&
							pPlayer.GetGridPosZ() == m_anExitPos[1])
						{
							m_bCurrentLevelComplete = true;
						}
					}
				}
				
				// check if all targets are on pressure pads
				if(m_pWorld.AllPuzzleTargetsComplete())
				{
					m_bCurrentLevelComplete = true;
				}
				
				break;
			case EGameMode.EGAMEMODE_MULTIPLAYER:
				// do nothing because never get here
				break;
			}
			
			// debugging setting
			if (CDebugSettings.g_DebugSettings.m_bAutoCompleteLevel == true)
			{
				// The debug switch overrides the rules of every mode and marks the level complete
				// on each frame it is on.
				m_bCurrentLevelComplete	= true;
			}
		}

		//----------------------------------------------------------------
		public void Render(SRenderBlit2DBuffer p2DTriBuffer, bool bPaused, SRenderBlit2DBuffer p2DTriBufferPreBlur)
		{
			// All exit markers depend on the door-open latch. labelExitLevel is used in both
			// branches, so StartLevel must have created it before the first Render.
			if (m_bDoorOpen == true)
			{
				Matrix4	gridWorld;
				m_pWorld.GetWorldGroundPos(out gridWorld, (float)(m_anExitPos[0]), (float)(m_anExitPos[1]));

				Vector3 translation;
				Galbenor.LlMath.Matrix4GetTranslation(out translation, ref gridWorld);
				// The ground position of the exit is raised one unit on Y before projection, so
				// the label and arrow follow a point just above the tile while the decal stays at
				// ground level.
				Vector3 underWorld = new Vector3(translation.X, translation.Y + 1.0f, translation.Z);
			
				uint	nWidth;
				uint	nHeight;
				LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out nWidth, out nHeight);
				Vector3	screenTransform;
				LlScene.LlRenderProjectPoint(out screenTransform, ref underWorld, (float)nWidth, (float)nHeight);
				
				// The up row of the exit tile is passed as the decal orientation. The pulse factor
				// is 1 + 0.5 times the absolute sine of 2πt, so it ranges from 1 to 1.5 and
				// repeats every half unit of timer. At t = 0.25 it peaks at 1.5, which gives a
				// decal size of 0.15 and a label scale of 0.9.
				Vector3	dir			= gridWorld.RowY.Xyz;

				// flicker thing a little bit
				float scale = 1.0f + 0.5f * LlMath.Fabs(LlMath.Sin(m_fTimer * 2.0f * 3.1415927f));

				// new decal
				CDecalRenderer.g_DecalRenderer.RenderDecal(translation, translation, 0.1f * scale, EDecalTypes.EDECAL_DROP_SHADOW, new Colour(128, 255, 255, 255), dir);
				
				// calculate the direction
				Vector2	v2Offscreen;
				Vector2	v2ArrowTarget	= new Vector2(screenTransform.X, screenTransform.Y);
				Colour	pClearColour	= new Colour(64, 255, 64);
				// When ClampScreenPos returns true, it also fills v2Offscreen with a screen point
				// and both the arrow and the label are placed there. When it returns false, the
				// arrow is hidden and the label sits on the projected exit point.
				if (CGameManager.g_GameManager.GetHUD(false).ClampScreenPos(out v2Offscreen, ref v2ArrowTarget) == true)
				{
					if (m_pArrowSprite == null)
					{
						// The arrow sprite is built on first use and reused on every later frame.
						// Its texture is loaded from the application assets, and it is added to
						// the shared 2D scene so that the scene clear in EndLevel removes it.
						Texture2D	texture		= new Texture2D("/Application/assets/HUD_Arrow.png", false);
						TextureInfo	texInfo		= new TextureInfo(texture);
						
						m_pArrowSprite			= new SpriteUV(texInfo);
						m_pArrowSprite.Quad.S	= texInfo.TextureSizef;
						m_pArrowSprite.CenterSprite();
						
						m_pArrowSprite.Color	= new Vector4(1.0f, 0.5019608f, 0.5019608f, 1.0f);
						
						AppMain.Get2DScene().AddChild(m_pArrowSprite);
					}
					
					// get the direction to face in
					Vector2	v2Direction;
					// The rotation vector is the unit vector from the clamped point to the
					// projected exit, negated. For a target at (100, 0) clamped to (100, 40), the
					// difference (0, -40) normalises to (0, -1) and becomes (0, 1).
					LlMath.Vector2Subtract(out v2Direction, ref v2ArrowTarget, ref v2Offscreen);
					LlMath.Vector2Normalise(out v2Direction, ref v2Direction);
					v2Direction	= -v2Direction;

					// Overwriting screenTransform with the clamped point makes the label below
					// follow the arrow instead of the exit position. The arrow itself is offset by
					// -32 on Y and drawn at 90% of the pulse scale.
					screenTransform.X = v2Offscreen.X;
					screenTransform.Y = v2Offscreen.Y;
					m_pArrowSprite.Position					= new Vector2(screenTransform.X, screenTransform.Y - 32.0f);
					m_pArrowSprite.Scale					= new Vector2(scale * 0.9f, scale * 0.9f);
					m_pArrowSprite.Visible					= true;
					m_pArrowSprite.Rotation					= v2Direction;
				}
				else
				{
					// hide the arrow sprite
					if (m_pArrowSprite != null)
					{
						m_pArrowSprite.Visible				= false;
					}
				}
				
				// update the label
				labelExitLevel.Position						= new Vector2(screenTransform.X, screenTransform.Y);
				labelExitLevel.Scale						= new Vector2(scale * 0.6f);
				labelExitLevel.Visible						= true;
			}
			else
			{
				labelExitLevel.Visible						= false;
			}
		}
		
		//----------------------------------------------------------------
		public bool IsLevelComplete()
		{
			// Stays true from the frame Update sets it until the next StartLevel.
			return m_bCurrentLevelComplete;
		}
		
		//----------------------------------------------------------------
		public bool IsTimeUp()
		{
			return m_bTimeUp;
		}

		//----------------------------------------------------------------
		public void SetCurrentWorld(CGridWorld pWorld)
		{
			// Binding a world also resets the settings to the two-minute default. SetLevelSettings
			// therefore has to come after this call, or its value is overwritten.
			m_pWorld	= pWorld;
			
			// set some default stuff incase some other method is not called
			m_pSettings	= c_DefaultLevelSettings;
		}
        
		//----------------------------------------------------------------
        public void SetLevelSettings(SLevelSettings pSettings)
        {
        	m_pSettings = pSettings;
		}        

		//----------------------------------------------------------------
        public void SetExitPosition(int nPosX, int nPosZ)
        {
        	// Index 0 holds the grid X and index 1 the grid Z, which match the player checks in
        	// Update and the ground lookup in Render. Until this is called, the exit is cell (0,
        	// 0).
        	m_anExitPos[0] = nPosX;
        	m_anExitPos[1] = nPosZ;
		}        
		
		//----------------------------------------------------------------
		public void SnowmanDestroyed()
		{
			// The snowman, building, bear and metal-block tallies only go up here. StartLevel
			// zeroes the metal-block count every level and the other three only on non-boss
			// levels.
			++m_nDestroyedSnowmen;
		}
		
		//----------------------------------------------------------------
		public int GetNumberOfSnowmenDestroyed()
		{
			return m_nDestroyedSnowmen;
		}
		
		//----------------------------------------------------------------
		public void BuildingDestroyed()
		{
			++m_nBuildingsDestroyed;
		}
		
		//----------------------------------------------------------------
		public int GetNumberOfBuildingsDestroyed()
		{
			return m_nBuildingsDestroyed;
		}
		
		//----------------------------------------------------------------
		public void BearFreed()
		{
			++m_nBearsFreed;
		}

		//----------------------------------------------------------------
		public int GetNumberOfBearsFreed()
		{
			return m_nBearsFreed;
		}

		//----------------------------------------------------------------
		public void MetalBlockLost()
		{
			++m_nMetalBlocksLost;
		}

		//----------------------------------------------------------------
		public int GetMetalBlocksLost()
		{
			return m_nMetalBlocksLost;
		}

		//----------------------------------------------------------------------
		/* members */	
		//----------------------------------------------------------------------
		protected bool								m_bCurrentLevelComplete;
		/// <summary>
		/// Set once no enemies remain, or by StartLevel in puzzle mode. It gates exit completion in
		/// the story modes and all of the exit drawing.
		/// </summary>
		protected bool								m_bDoorOpen;
		protected bool								m_bTimeUp;

		protected CGridWorld						m_pWorld;
		protected int[]								m_anExitPos		= new int[2];
		
		/// <summary>
		/// Replaced by the default whenever a world is bound. A positive nTime turns on both the
		/// HUD countdown and the loss of a life when time runs out.
		/// </summary>
		protected SLevelSettings					m_pSettings;
		protected SLevelSettings					c_DefaultLevelSettings = new SLevelSettings(120); // 2 minutes

		/// <summary>
		/// Sum of the deltas passed to Update since StartLevel.
		/// </summary>
		protected float								m_fTimer;
		
		protected int								m_nDestroyedSnowmen;
		protected int								m_nBearsFreed;
		protected int								m_nBuildingsDestroyed;

		/// <summary>
		/// Null until Render first needs the edge arrow, and null again after EndLevel.
		/// </summary>
		protected SpriteUV							m_pArrowSprite;

		protected int								m_nMetalBlocksLost;

		protected EGameMode							m_eGameMode;

		/// <summary>
		/// Created in StartLevel and released in EndLevel.
		/// </summary>
		public Label								labelExitLevel;
	}
	
	//----------------------------------------------------------------
	public class SPuzzleModeLevelSettings
	{
		public string				pResourceBlock;
		public uint					nBlockIndex;
		public string				pPicBlock;
		public uint					nPicIndex;
		public SGridWorldResource	pLevelSettings;
		public SLevelMapData		pMapData;
		
		/// <summary>
		/// Grade limits: a move count or time at or below the A value grades 0, at or below the B
		/// value grades 1, and anything higher grades 2. Times are stretched by 3.5 when touch
		/// controls are on.
		/// </summary>
		public uint					nMovesGradeA;
		public uint					nMovesGradeB;
		public float				fTimeGradeA;
		public float				fTimeGradeB;
	}
	
	//----------------------------------------------------------------
	public class SPuzzleModeTrialModeInfo
	{
		public uint					nTrialLevelCount;
		/// <summary>
		/// Holds 1-based level numbers. GetLevelUnlocked compares the first nTrialLevelCount
		/// entries with the 0-based index plus one.
		/// </summary>
		public uint[]				anTrialLevels;
	}
	
	//----------------------------------------------------------------
	public class SPuzzleModeLevelGroupsInfo
	{
		public uint					nGroupCount;
		public uint					nLevelsPerGroup;
		/// <summary>
		/// One star threshold per group, each group covering nLevelsPerGroup consecutive levels.
		/// UpdateUnlockCount adds one group of levels for every threshold the star total has
		/// reached.
		/// </summary>
		public uint[]				anStarUnlockCount;
	}

	//----------------------------------------------------------------
	public class SPuzzleModeSettings
	{
		public SPuzzleModeTrialModeInfo		pTrialModeInfo;
		public SPuzzleModeLevelGroupsInfo	pGroupUnlockInfo;
		public uint							nNumberOfLevels;
		/// <summary>
		/// Indexed by level number. The accessors check the index against nNumberOfLevels, not
		/// against the array length.
		/// </summary>
		public SPuzzleModeLevelSettings[]	aLevels;
	}
	
	//----------------------------------------------------------------
	public class SLevelPicturesResource
	{
		public uint					nCount;
		public STexture[]			apPictures;
	}
	
	//----------------------------------------------------------------
	public class CPuzzleModeManager
	{
		// constructors -----------------------------------------------
		public CPuzzleModeManager()
		{
			m_pResources 		= null;
			m_eCompletionType	= EPuzzleModeCompletionType.EPMCT_NONE;
		}
		
		// interface --------------------------------------------------
		public void Initialise(SPuzzleModeSettings pResources)
		{
			// The play-info array is sized from the level count before ResetSaveData runs, because
			// the reset only touches the records when both the array and the resources exist.
			// Calling this again discards all recorded progress.
			m_pResources		= pResources;
			
			// create an array to store the run times
			m_aLevelInfo		= new SPuzzleLevelPlayInfo[pResources.nNumberOfLevels];
			
			ResetSaveData();
		}
		
		// interface --------------------------------------------------
		public void Terminate()
		{
			// After this, the null-checked accessors fall back to their empty results (0, 0.0f or
			// null). The unlock arrays and the level pack keep their values.
			m_aLevelInfo		= null;
			m_pResources		= null;
		}
		
		// interface --------------------------------------------------
		public uint GetNumberOfLevels()
		{
			if (m_pResources != null)
			{
				return m_pResources.nNumberOfLevels;
			}
			
			return 0;
		}
		
		// interface --------------------------------------------------
		public string GetLevelsSetName(uint nLevelIndex)
		{
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
					return m_pResources.aLevels[nLevelIndex].pResourceBlock;
				}
			}
			
			return null;
		}
		
		// interface --------------------------------------------------
		public uint GetLevelsSetIndex(uint nLevelIndex)
		{
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
					return m_pResources.aLevels[nLevelIndex].nBlockIndex;
				}
			}
			
			return 0;
		}
		
		// interface --------------------------------------------------
		public SGridWorldResource GetLevelSettings(uint nLevelIndex)
		{
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
					return m_pResources.aLevels[nLevelIndex].pLevelSettings;
				}
			}
			
			return null;
		}

		// interface --------------------------------------------------
		public SLevelMapData GetLevelMapData(uint nLevelIndex)
		{
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
					return m_pResources.aLevels[nLevelIndex].pMapData;
				}
			}
			
			return null;
		}
		
		// interface --------------------------------------------------
		public uint GetLevelMapStyle(uint nLevelIndex)
		{
			// The style is looked up through the grid-world settings of the level. It stays 0 when
			// the index is out of range or either settings object is missing.
			uint nMapStyle	= 0;
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
					SGridWorldResource	pLevelSettings	= m_pResources.aLevels[nLevelIndex].pLevelSettings;
					if (pLevelSettings != null)
					{
						SLevelStyleSettings	pLevelTypeSettings	= CGridWorld.GetLevelStyleSettings(pLevelSettings.apSettings);
						if (pLevelTypeSettings != null)
						{
							nMapStyle	= pLevelTypeSettings.nPuzzleMapStyle;
						}
					}
				}
			}
			
			return nMapStyle;
		}

		// interface --------------------------------------------------
		public STexture GetLevelPicture(uint nLevelIndex)
		{
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
				}
			}
			
			return null;
		}

		// interface --------------------------------------------------
		public bool LevelPictureNeedsLoading(uint nLevelIndex)
		{
			if (m_pResources != null)
			{
				if (nLevelIndex < m_pResources.nNumberOfLevels)
				{
					if (m_pResources.aLevels[nLevelIndex].pPicBlock != null)
					{
					}
				}
			}
			
			return false;
		}
		
		// interface --------------------------------------------------
		public void UpdateLevelPlayInfo(uint nLevel, uint nMoves, float fTimeTaken)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels)
				{
					// The completed and star counts are taken before the record changes. That way
					// the milestone checks below fire only on the call that crosses a threshold,
					// not on every later completion.
					uint	nCompletedCount	= GetLevelsCompletedCount();
					uint	nStarCount		= GetTotalStarCount();

					// get copy
					SPuzzleLevelPlayInfo	pCopy	= m_aLevelInfo[nLevel];
					
					// if this was a better run then we need to set the time and moves
					if (nMoves <= pCopy.nNumberOfMoves)
					{
						// always update the best time
						if (nMoves < pCopy.nNumberOfMoves || fTimeTaken < pCopy.fBestRunTime || pCopy.fBestRunTime == 0.0f)
						{
							// fBestRunTime holds the time of the run with the fewest moves. With
							// 20 moves in 30 s stored, a 20-move run in 25 s replaces it with 25,
							// and an 18-move run replaces it even if it is slower. The stored move
							// count starts at uint.MaxValue, so the first completion always gets
							// in.
							pCopy.fBestRunTime	= fTimeTaken;
						}

						pCopy.nNumberOfMoves	= nMoves;
					}
					
					// set the time if it is better
					if (fTimeTaken < pCopy.fTimeTaken || pCopy.fTimeTaken == 0.0f)
					{
						// fTimeTaken is kept apart from the move count: a 25-move run in 10 s
						// lowers it even though the moves branch above was skipped. Zero means no
						// time recorded yet.
						pCopy.fTimeTaken		= fTimeTaken;
					}

					// put copy
					m_aLevelInfo[nLevel]	= pCopy;
					
					// check if all are complete
					if (nCompletedCount < (m_pResources.nNumberOfLevels / 3))
					{
						// Each pack has nNumberOfLevels / 3 levels. With 150 levels, the flag is
						// raised on the call that takes the current pack from 49 to 50 completed.
						uint	nCompletedCount2	= GetLevelsCompletedCount();
						if (nCompletedCount2 == (m_pResources.nNumberOfLevels / 3))
						{
							m_eCompletionType	= EPuzzleModeCompletionType.EPMCT_ALL_COMPLETED;
						}
					}
					
					// check if all stars are awarded
					if (nStarCount < (m_pResources.nNumberOfLevels / 3) * 3)
					{
						// Each level can earn up to three stars, so the pack maximum is three
						// times its level count, which is 150 for a 50-level pack. This check runs
						// after the completion check and UpdateUnlockCount runs last, so a later
						// milestone in the same call replaces an earlier one.
						uint	nStarCount2	= GetTotalStarCount();
						if (nStarCount2 == (m_pResources.nNumberOfLevels / 3) * 3)
						{
							m_eCompletionType	= EPuzzleModeCompletionType.EPMCT_ALL_STARS;
						}
					}
					
					// check the new number of levels unlocked
					if (CGameManager.g_GameManager.IsTrialVersion() == false)
					{
						// Trial builds skip group unlocking. There, GetLevelUnlocked uses the
						// fixed trial list instead.
						UpdateUnlockCount();
					}
				}
			}
		}
		
		// interface --------------------------------------------------
		public uint GetLevelFewestMoves(uint nLevel)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels)
				{
					// uint.MaxValue here means the level has never been completed.
					return m_aLevelInfo[nLevel].nNumberOfMoves;
				}
			}
			
			return 0;
		}
		
		// interface --------------------------------------------------
		public float GetLevelFastestTime(uint nLevel)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels)
				{
					return m_aLevelInfo[nLevel].fTimeTaken;
				}
			}
			
			return 0.0f;
		}
		
		// interface --------------------------------------------------
		public float GetLevelBestRunTime(uint nLevel)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels)
				{
					return m_aLevelInfo[nLevel].fBestRunTime;
				}
			}
			
			return 0.0f;
		}
        
		// interface --------------------------------------------------
		public bool GetLevelUnlocked(uint nLevel)
		{
			// Trial builds ignore the unlock counts and check only the trial list.
			if (CGameManager.g_GameManager.IsTrialVersion() == true)
			{
				// in the trial version we need to check whether the level is
				// unlocked based on the levels its given
				SPuzzleModeTrialModeInfo	pInfo	= m_pResources.pTrialModeInfo;
				
				uint						nLoop;
				for (nLoop = 0 ; nLoop < pInfo.nTrialLevelCount ; ++nLoop)
				{
					if ((nLevel + 1) == pInfo.anTrialLevels[nLoop])
					{
						return true;
					}
				}
				
				return false;
			}
			
			// Outside trial builds, the level index is compared with the unlock count of the
			// current pack.
			return nLevel < m_nNumberUnlocked[m_nLevelPack];
		}
		
		// interface --------------------------------------------------
		public uint GetLevelsUnlockedCount()
		{
			return m_nNumberUnlocked[m_nLevelPack];
		}
		
		// interface --------------------------------------------------
		public uint GetNewLevelsUnlockedCount(bool bReset = false)
		{
			// Reading with bReset true clears the count, so a caller can report newly unlocked
			// levels just once.
			uint	nReturn				= m_nNewLevelsUnlocked[m_nLevelPack];
			if (bReset == true)
			{
				m_nNewLevelsUnlocked[m_nLevelPack]	= 0;
			}
			
			return nReturn;
		}

		// interface --------------------------------------------------
		public uint GetLevelsCompletedCount()
		{
			uint nCount = 0;
			if (m_aLevelInfo != null && m_pResources != null)
			{
				uint nLoop;
				uint nLevelsPerPack	= (m_pResources.nNumberOfLevels / 3);
				uint nStartIndex	= m_nLevelPack * nLevelsPerPack;
				for (nLoop = nStartIndex ; nLoop < (nStartIndex + nLevelsPerPack); ++nLoop)
				{
					SPuzzleLevelPlayInfo	pInfo	= m_aLevelInfo[nLoop];
					// A level counts as completed when its move count has left the uint.MaxValue
					// marker or a time has been stored, which are the markers ResetSaveData
					// writes. Only the window of the current pack is scanned: with 150 levels and
					// pack 1 that is indices 50 to 99.
					if (pInfo.nNumberOfMoves != uint.MaxValue || pInfo.fTimeTaken != 0.0f)
					{
						++nCount;
					}
				}
			}

			return nCount;
		}
		
		// interface --------------------------------------------------
		public EPuzzleModeCompletionType GetCompletionType(bool bReset = false)
		{
			// Reading with bReset true clears the stored milestone, so each one is reported once.
			EPuzzleModeCompletionType	eReturn	= m_eCompletionType;
			if (bReset == true)
			{
				m_eCompletionType	= EPuzzleModeCompletionType.EPMCT_NONE;
			}
			return eReturn;
		}
		
		// interface --------------------------------------------------
		public void DebugForceCompletionType()
		{
			// Steps the stored type through the integer values 0 to 3, wrapping 3 back to 0.
			m_eCompletionType		= (EPuzzleModeCompletionType)( ((int)(m_eCompletionType) + 1) % 4);
		}
		
		// interface --------------------------------------------------
		public uint GetLevelMovesGrade(uint nLevel, uint nMoves = uint.MaxValue)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels)
				{
					SPuzzleModeLevelSettings	pLevelInfo	= m_pResources.aLevels[nLevel];
					
					// if we aren't overriding then use the stored value
					if (nMoves == uint.MaxValue)
					{
						// With no override the stored moves are graded. A level that was never
						// completed keeps uint.MaxValue, which fails both limits unless they are
						// uint.MaxValue themselves, so it gets grade 2.
						nMoves = m_aLevelInfo[nLevel].nNumberOfMoves;
					}
					
					// check for grade A
					if (nMoves <= pLevelInfo.nMovesGradeA)
					{
						return 0;
					}
					
					// check for grade B
					if (nMoves <= pLevelInfo.nMovesGradeB)
					{
						return 1;
					}
				}
			}
			
			return 2;
		}

		// interface --------------------------------------------------
		public uint GetLevelTimeGrade(uint nLevel, float fTime = -1.0f)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels)
				{
					SPuzzleModeLevelSettings	pLevelInfo	= m_pResources.aLevels[nLevel];
					
					// if we aren't overriding then use the stored value
					if (fTime == -1.0f)
					{
						// The -1 value selects the stored fastest time. A stored time of zero is
						// the not-yet-completed marker and grades 2 without checking the limits.
						fTime = m_aLevelInfo[nLevel].fTimeTaken;
						
						// if its been done in 0 time then something is wrong so return F
						if (fTime == 0.0f)
							return 2;
					}

					// have to take key type into account or meaningless
					float fTimeMultiplier = 1.0f;
					if (CGameOptions.g_GameOptions.GetTouchControls() == 1u)
					{
						// With touch controls both limits are stretched by 3.5, so an A limit of
						// 20 s becomes 70 s. GetLevelTimeTarget applies the same factor, so the
						// targets it reports match this grading.
						fTimeMultiplier = GRADE_TIME_SCALE;
					}
					
					// check for grade A
					if (fTime <= pLevelInfo.fTimeGradeA * fTimeMultiplier)
					{
						return 0;
					}
					
					// check for grade B
					if (fTime <= pLevelInfo.fTimeGradeB * fTimeMultiplier)
					{
						return 1;
					}
				}
			}
			
			return 2;
		}

		// interface --------------------------------------------------
		public uint GetLevelMovesTarget(uint nLevel, uint nGrade)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				// Only grades 0 and 1 have targets. Any other grade, or an index out of range,
				// returns 0.
				if (nLevel < m_pResources.nNumberOfLevels && nGrade < 2)
				{
					SPuzzleModeLevelSettings	pLevelInfo	= m_pResources.aLevels[nLevel];
					
					if (nGrade == 0)
					{
						return pLevelInfo.nMovesGradeA;
					}
					else
					{
						return pLevelInfo.nMovesGradeB;
					}
				}
			}
			
			return 0;
		}
		
		// interface --------------------------------------------------
		public float GetLevelTimeTarget(uint nLevel, uint nGrade)
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				if (nLevel < m_pResources.nNumberOfLevels && nGrade < 2)
				{
					SPuzzleModeLevelSettings	pLevelInfo	= m_pResources.aLevels[nLevel];

					// have to take control input device into account
					float fTimeMultiplier = 1.0f;
					if (CGameOptions.g_GameOptions.GetTouchControls() == 1u)
					{
						fTimeMultiplier = GRADE_TIME_SCALE;
					}

					if (nGrade == 0)
					{
						return pLevelInfo.fTimeGradeA * fTimeMultiplier; 
					}
					else
					{
						return pLevelInfo.fTimeGradeB * fTimeMultiplier;
					}
				}
			}
			
			return 0.0f;
		}
		
		// interface --------------------------------------------------
		public uint GetAAGradeCount()
		{
			uint nCount					= 0;
			if (m_aLevelInfo != null && m_pResources != null)
			{
				uint nLoop;
				// Unlike the star and completion counts, this scans every level in every pack.
				for (nLoop = 0 ; nLoop < m_pResources.nNumberOfLevels ; ++nLoop)
				{
					uint	nMovesGrade	= GetLevelMovesGrade(nLoop);
					uint	nTimeGrade	= GetLevelTimeGrade(nLoop);
					
					if (nMovesGrade == 0 && nTimeGrade== 0)
					{
						++nCount;
					}
				}
			}
			
			return nCount;
		}
		
		// interface --------------------------------------------------
		public uint GetTotalStarCount()
		{
			uint nCount					= 0;
			if (m_aLevelInfo != null && m_pResources != null)
			{
				uint nLoop;
				uint nLevelsPerPack		= (m_pResources.nNumberOfLevels / 3);
				uint nStartIndex		= m_nLevelPack * nLevelsPerPack;
				for (nLoop = nStartIndex ; nLoop < (nStartIndex + nLevelsPerPack); ++nLoop)
				{
					// Each level earns one star for being completed, one more for a grade-A move
					// count and one for a grade-A time. A level finished in 12 moves against an A
					// limit of 15, with a time above both limits, earns 2.
					uint	nMoves		= GetLevelFewestMoves(nLoop);
					if (nMoves != uint.MaxValue)
					{
						++nCount;

						// if level has been completed - check for A grades	
						uint	nMovesGrade	= GetLevelMovesGrade(nLoop);
						uint	nTimeGrade	= GetLevelTimeGrade(nLoop);
						
						if (nMovesGrade == 0)
						{
							++nCount;
						}
						if (nTimeGrade== 0)
						{
							++nCount;
						}
					}
				}
			}
			
			return nCount;
		}

		// interface --------------------------------------------------
		public uint GetLevelGroupUnlockTarget(uint nLevel)
		{
			SPuzzleModeLevelGroupsInfo	pInfo		= m_pResources.pGroupUnlockInfo;
			
			// figure out the group to use
			uint						nGroup		= nLevel / pInfo.nLevelsPerGroup;
			if (nGroup < pInfo.nGroupCount)
			{
				return pInfo.anStarUnlockCount[nGroup];
			}
			
			return 0;
		}

		// interface --------------------------------------------------
		public void UnlockAllPuzzleLevels()
		{
			// update new levels count to all the levels that were previously
			// locked
			m_nNewLevelsUnlocked[m_nLevelPack]	= GetNumberOfLevels() - m_nNumberUnlocked[m_nLevelPack];
			
			// set new number of levels to unlock
			m_nNumberUnlocked[m_nLevelPack]		= GetNumberOfLevels();
		}

		// interface --------------------------------------------------
		public void ResetSaveData()
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				uint nLoop;
				for (nLoop = 0 ; nLoop < m_pResources.nNumberOfLevels ; ++nLoop)
				{
					// uint.MaxValue moves and zero times are the never-completed markers that the
					// completion, star and grading methods test for.
					m_aLevelInfo[nLoop].nNumberOfMoves	= uint.MaxValue;
					m_aLevelInfo[nLoop].fTimeTaken		= 0.0f;
					m_aLevelInfo[nLoop].fBestRunTime	= 0.0f;
				}
				
				// default to a load of unlocked levels
				m_nNumberUnlocked[m_nLevelPack]			= 5;
				m_nNewLevelsUnlocked[m_nLevelPack]		= 0;
			}
			
			// reset puzzle mode concept art
			CConceptArtManager.g_ConceptArtManager.ResetPuzzleMode();
		}
		
		// interface --------------------------------------------------
		public void SetAllComplete()
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				uint nLoop;
				for (nLoop = 0 ; nLoop < m_pResources.nNumberOfLevels ; ++nLoop)
				{
					SPuzzleModeLevelSettings	pInfo	= m_pResources.aLevels[nLoop];
					
					// Each record is filled with the grade-A limits of its level, so moves and
					// time both grade A and the level counts as completed with three stars, as
					// long as the time limit is above zero and the move limit is below
					// uint.MaxValue.
					m_aLevelInfo[nLoop].nNumberOfMoves	= pInfo.nMovesGradeA;
					m_aLevelInfo[nLoop].fTimeTaken		= pInfo.fTimeGradeA;
					m_aLevelInfo[nLoop].fBestRunTime	= pInfo.fTimeGradeA;
				}
				
				// set the correct number unlocked
				m_nNumberUnlocked[m_nLevelPack]			= GetNumberOfLevels();
				m_nNewLevelsUnlocked[m_nLevelPack]		= 0;
			}
		}

		// interface --------------------------------------------------
		public static uint GetSaveGameDataSize()
		{
			// The size covers only the chunk body, not the 16-byte header: four 4-byte counts plus
			// three 4-byte values per level. For 150 levels that is 16 + 1800 = 1816 bytes.
			uint nTotal = 0;
		
			nTotal += sizeof( UInt32 );
			nTotal += sizeof( UInt32 );
			nTotal += sizeof( UInt32 );
			nTotal += sizeof( UInt32 );


			if ( g_PuzzleModeManager.m_pResources != null ) // GetNumberOfLevels(), basically.
			{                                               
				nTotal += sizeof( UInt32 ) * 3 * g_PuzzleModeManager.m_pResources.nNumberOfLevels; // nNumberOfMoves, fTimeTaken, fBestRunTime
			}

			return nTotal;
		}

		// interface --------------------------------------------------
		public static object WriteSaveGameData(SSaveGameChunkHeader pHeader, object pData)
		{
			pHeader.nChunkID			= (uint)ESaveGameType.ESAVEGAME_PUZZLEMODE;
			// The length is computed from the current resources. When resources are null it counts
			// the four-field level block, which the writer emits with a zero level count.
			pHeader.nLength				= GetSaveGameDataSize();
			pHeader.nVersion			= PUZZLEMODE_SAVEDATA_VERSION;
			pHeader.nPad				= 0;
		
			BinaryWriter				pStream	= (BinaryWriter)pData;
			pStream.Write(pHeader.nChunkID);
			pStream.Write(pHeader.nLength);
			pStream.Write(pHeader.nVersion);
			pStream.Write(pHeader.nPad);
			
			// Write order is the level count, the three pack unlock counts, then moves, time and
			// best run time for each level. The reader expects exactly this order. With no
			// resources the level count is zero and no level records are written.
			uint nNumberOfLevels = (g_PuzzleModeManager.m_pResources != null) ? g_PuzzleModeManager.m_pResources.nNumberOfLevels : 0U;
			pStream.Write(nNumberOfLevels);
			pStream.Write(g_PuzzleModeManager.m_nNumberUnlocked[0]);
			pStream.Write(g_PuzzleModeManager.m_nNumberUnlocked[1]);
			pStream.Write(g_PuzzleModeManager.m_nNumberUnlocked[2]);
			
			for (uint nLoop = 0 ; nLoop < nNumberOfLevels ; ++nLoop)
			{
				SPuzzleLevelPlayInfo	pInfo		= g_PuzzleModeManager.m_aLevelInfo[nLoop];
					
				pStream.Write(pInfo.nNumberOfMoves);
				pStream.Write(pInfo.fTimeTaken);
				pStream.Write(pInfo.fBestRunTime);
			}
			
			return pData;
		}

		// interface --------------------------------------------------
		public static void ReadSaveGameData(SSaveGameChunkHeader pHeader, object pData)
		{
			BinaryReader				pStream	= (BinaryReader)pData;
			pHeader.nChunkID					= pStream.ReadUInt32();
			pHeader.nLength						= pStream.ReadUInt32();
			pHeader.nVersion					= pStream.ReadUInt32();
			pHeader.nPad						= pStream.ReadUInt32();
			
			// A chunk with a different ID or version leaves its body unread and all progress in
			// memory unchanged. Only the 16 header bytes are consumed.
			if (pHeader.nChunkID == (uint)ESaveGameType.ESAVEGAME_PUZZLEMODE && pHeader.nVersion == PUZZLEMODE_SAVEDATA_VERSION)
			{
				uint nNumberOfLevels			= pStream.ReadUInt32();
				
				// The stored level count is capped at the loaded level count, so the array is
				// never indexed past it. Any extra records in the stream are left unread, and
				// levels beyond the stored count keep their current values.
				if (g_PuzzleModeManager.m_pResources != null && g_PuzzleModeManager.m_pResources.nNumberOfLevels < nNumberOfLevels)
				{
					nNumberOfLevels				= g_PuzzleModeManager.m_pResources.nNumberOfLevels;
				}
				
				// The unlock counts of all three packs are read whatever the current pack is, in
				// the order the writer used.
				g_PuzzleModeManager.m_nNumberUnlocked[0]	= pStream.ReadUInt32();
				g_PuzzleModeManager.m_nNumberUnlocked[1]	= pStream.ReadUInt32();
				g_PuzzleModeManager.m_nNumberUnlocked[2]	= pStream.ReadUInt32();
				
				for (uint nLoop = 0 ; nLoop < nNumberOfLevels ; ++nLoop)
				{
					g_PuzzleModeManager.m_aLevelInfo[nLoop].nNumberOfMoves	= pStream.ReadUInt32();
					g_PuzzleModeManager.m_aLevelInfo[nLoop].fTimeTaken		= pStream.ReadSingle();
					g_PuzzleModeManager.m_aLevelInfo[nLoop].fBestRunTime	= pStream.ReadSingle();
				}
			}
		}

		// interface --------------------------------------------------
		public static void SaveGameSetDescription(char[] pBuffer, uint nBufferSize)
		{
			// Both counts cover only the window of the current pack.
			uint	nCompletedCount		= g_PuzzleModeManager.GetLevelsCompletedCount();
			uint	nStarCount			= g_PuzzleModeManager.GetTotalStarCount();

			string	pDesc				= string.Format("{0}: {1} / 50\n{2}: {3} / 150", 
								"", nCompletedCount, 
								"", nStarCount);

			pBuffer						= pDesc.ToCharArray();
		}

		// utils --------------------------------------------------
		protected void UpdateUnlockCount()
		{
			if (m_aLevelInfo != null && m_pResources != null)
			{
				SPuzzleModeLevelGroupsInfo	pInfo				= m_pResources.pGroupUnlockInfo;
				// Unlocking follows the star total of the current pack. With group thresholds of
				// 0, 10 and 25, five levels per group and 12 stars, the first two groups qualify
				// and the target is 10.
				uint						nStarCount			= GetTotalStarCount();

				uint						nTargetUnlocked		= 0;
				uint						nLoop;
				for (nLoop = 0 ; nLoop < pInfo.nGroupCount ; ++nLoop)
				{
					if (nStarCount >= pInfo.anStarUnlockCount[nLoop])
					{
						nTargetUnlocked	+= pInfo.nLevelsPerGroup;
					}
				}
				
				// The target is capped at the level count of one pack, and the unlock count is
				// only ever raised here, never lowered.
				if (nTargetUnlocked > (m_pResources.nNumberOfLevels / 3))
				{
					nTargetUnlocked = (m_pResources.nNumberOfLevels / 3);
				}
				
				if (nTargetUnlocked > m_nNumberUnlocked[m_nLevelPack])
				{
					m_nNewLevelsUnlocked[m_nLevelPack]	= nTargetUnlocked - m_nNumberUnlocked[m_nLevelPack];
					m_nNumberUnlocked[m_nLevelPack]		= nTargetUnlocked;
					
					// Each increase awards gamer picture 0 and records how many levels were newly
					// opened, for GetNewLevelsUnlockedCount to report.
					CGameManager.g_GameManager.AwardGamerPicture(0);
					
					// check if all the levels are unlocked
					if (nTargetUnlocked == (m_pResources.nNumberOfLevels / 3))
					{
						m_eCompletionType = EPuzzleModeCompletionType.EPMCT_ALL_UNLOCKED;
					}
				}
			}
		}

		public void SetLevelPack(uint nPack)
		{
			// Chooses which third of the levels the completion, star and unlock methods work on,
			// and which entry of the three-entry unlock arrays they use, so it must be 0, 1 or 2.
			m_nLevelPack = nPack;
		}
		
		// const data -------------------------------------------------
		protected const uint						PUZZLEMODE_SAVEDATA_VERSION = 3;
		private const float 						GRADE_TIME_SCALE = 3.5f;				
		
		// variables -------------------------------------------------
		protected SPuzzleModeSettings			m_pResources;
		/// <summary>
		/// One play record per level. Initialise allocates it, and the save chunk stores the
		/// records in index order.
		/// </summary>
		protected SPuzzleLevelPlayInfo[]		m_aLevelInfo;
		
		protected EPuzzleModeCompletionType		m_eCompletionType;
		
		/// <summary>
		/// One unlock count per level pack, chosen by m_nLevelPack.
		/// </summary>
		protected uint[]						m_nNumberUnlocked = new uint[3];
		protected uint[]						m_nNewLevelsUnlocked = new uint[3];

		protected uint							m_nLevelPack;

		// static data ------------------------------------------------
		public static CPuzzleModeManager		g_PuzzleModeManager = new CPuzzleModeManager();
	}
	
	//----------------------------------------------------------------
	public class SGlobalResources
	{
		/// <summary>
		/// Collects the resource sets the game loads for shared use. It holds data only and has no
		/// behaviour.
		/// </summary>
		public SFont								pFont;
		public SGameHUDResources					pHUD;
		public SFrontEndResources					pFrontEnd;
		public SScoreTableResources					pScoreTableResources;
		public SDecalRendererResources				pDecalRendererResources;
		public SGameResources						pGameResources;
		public SEffectManagerResources				pEffectManagerResources;
		public SGlobalGameResources					pGlobalGameData;
		public SPuzzleMapResources					pPuzzleMapResources;
		public SMapScreenResources					pMapScreenResources;
		public SMenuResources						pMenuResources;
		public SHowToPlayResources					pHowToPlayResources;
		public SScreenManagerResources				pScreenResources;
		public Galbenor.SGameStatsResources				pStatResources;
		public object								pAchievementResources;
		public SSaveGameContentData					pSaveGameContentData;
		public SLeaderboardResources				pLeaderboardResources;
		public SChapterCompleteScreenResources		pChapterCompleteResources;
		public SFont								pLargeFont;
		public SGradeStampResources					pGradeStampResources;
		public SGradeStampResources					pGradeStampMediumResources;
		public SGradeStampResources					pGradeStampSmallResources;
		public SHelpBarResources					pHelpBar;
		public STexture								pPS3CircleFontOverrideTexture;
		public SFrontEndMenuSFX						pFEMenuSFX;
		public SNewFEResources						pNewFEResources;
		public STexture								pPS3CircleFontOverrideTexture2;
		public STouchControlResources				pTouchControl;
		public SNewGameHUDResources					pNewHUD;
		public Galbenor.SShape							pMissingShape;
	}

	//----------------------------------------------------------------
	public class SLanguageResources
	{
		/// <summary>
		/// Holds one entry per language as untyped objects.
		/// </summary>
		public object[]								apLanguage;
	}
}
