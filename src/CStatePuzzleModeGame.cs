/*
 * Puzzle-mode gameplay state built on CStateGameBase and driven by the uint m_nSubState. While
 * playing, UpdateGame watches for a solved level, a failure, a tutorial marker and the rewind
 * input. A solved level goes through GoToResultsPage, which grades the run against saved bests,
 * saves it and opens the solved dialog; a failure opens the failed dialog instead.
 * UpdateResultsPage then steps through a timed stage sequence, and RenderResultsPage feeds the
 * current stage's labels and stars into the dialog each frame. A quit, restart or next choice asks
 * CGameManager for the following state and fades the screen out.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	//--------------------------------------------------------------
	public class CStatePuzzleModeGame : CStateGameBase
	{
		//--------------------------------------------------------------
		private enum EPuzzleResultsRenderPriorities
		{
			/// <summary>
			/// Layer priorities for results-page elements; the stamps are created with EPRRP_STAMP.
			/// </summary>
			EPRRP_PANEL							= 240,
			EPRRP_TEXT							= 245,
			EPRRP_STAMP_DUST					= 248,
			EPRRP_STAMP							= 250,
			EPRRP_STAMP_SPARKLE					= 252,
			EPRRP_UNLOCK_PANEL					= 255,
		}

		//--------------------------------------------------------------
		protected enum EPuzzleGameSubstate
		{
			/// <summary>
			/// These values share m_nSubState with the base EGameSubState values; in UpdateGame's
			/// switch, a clash with EGAME_PLAYING would be a duplicate case label.
			/// </summary>
			EPGSS_RESULT_PAGE			= 4,
			EPGSS_FAILED				= 5
		}

		//--------------------------------------------------------------
		// PuzzleSolvedDialog m_nDone values (DONE_MENU, DONE_REPLAY, DONE_NEXT)
		protected enum EPuzzleLevelCompleteDialogComponetReturns
		{
			/// <summary>
			/// Zero is not a member: UpdateResultsPage returns 0 while no choice has been made, and
			/// UpdateGame then does nothing.
			/// </summary>
			EPLCDCR_QUIT				= 1,
			EPLCDCR_RESTART				= 2,
			EPLCDCR_NEXT				= 3
		}

		//--------------------------------------------------------------
		// PuzzleFailedDialog m_nDone values (DONE_MENU, DONE_REPLAY)
		protected enum EPuzzleFailedDialogComponetReturns
		{
			/// <summary>
			/// Compared directly with m_failedDialog.m_nDone; any other value leaves the failed
			/// dialog waiting.
			/// </summary>
			EPFDCR_QUIT					= 1,
			EPFDCR_RESTART				= 2
		}

		//--------------------------------------------------------------
		protected enum EResultsPageState
		{
			/// <summary>
			/// Declaration order matters: RenderResultsPage tests stages with &gt;=, so every item
			/// revealed by an earlier stage stays visible in later ones, and reordering the members
			/// changes what is drawn.
			/// </summary>
			ERPS_INITIAL,
			ERPS_PUZZLE_STAMP,
			ERPS_MOVES_TAKEN,
			ERPS_MOVES_NEW_RECORD,
			ERPS_MOVES_STAMP,
			ERPS_TIME_TAKEN,
			ERPS_TIME_NEW_RECORD,
			ERPS_TIME_STAMP,
			ERPS_NEW_BEST_RUN,
			ERPS_PUZZLE_UNLOCKED,
			ERPS_DONE
		}

		//--------------------------------------------------------------
		protected enum EResultsPageEffects
		{
			ERPE_MOVES_STAMP_SPARKLES,
			ERPE_TIME_STAMP_SPARKLES,
			ERPE_MOVES_RECORD_SPARKLES,
			ERPE_TIME_RECORD_SPARKLES,
			ERPE_BEST_RUN_SPARKLES,
			EMAX_RESULTS_PAGE_EFFECTS
		}

		/// <summary>
		/// Current stage of the results sequence, reset to ERPS_INITIAL by GoToResultsPage.
		/// </summary>
		protected EResultsPageState					m_eResultsStage;
		protected bool								m_bMovesNewRecord;
		protected bool								m_bTimeNewRecord;
		protected bool								m_bNewBestRun;

		/// <summary>
		/// The moves and time stamps exist only when that grade came out as 0, so they may be null.
		/// The level stamp is always created by GoToResultsPage and is updated without a null
		/// check.
		/// </summary>
		protected CGradeStamp						m_pMovesStamp;
		protected CGradeStamp						m_pTimeStamp;
		protected CGradeStamp						m_pLevelStamp;

		/// <summary>
		/// Set to 0.5 each time a new star is counted, and counted down while positive in
		/// UpdateResultsPage.
		/// </summary>
		protected float								m_fStarsTimer;
		protected bool								m_bNewLevelStar;
		protected bool								m_bNewMovesStar;
		protected bool								m_bNewTimeStar;
		/// <summary>
		/// Starts at the saved total in GoToResultsPage and rises by one as each new star's stamp
		/// starts, so the label counts up during the sequence.
		/// </summary>
		protected uint								m_nTotalStars;
		/// <summary>
		/// 0 for none; otherwise 1, 2 or 3 for the level, moves or time stamp whose start switches
		/// the picture to the all-stars version.
		/// </summary>
		protected uint								m_nUpdatePolarHead;

		//--------------------------------------------------------------
		protected Galbenor.SParticleEffectObject[]		m_apResultsPageEffects;

		/// <summary>
		/// Dialog scenes are fetched from AppMain's named scene registry and created only if
		/// missing, so one instance is reused across plays.
		/// </summary>
		StatePuzzleModeGame m_scene;
		PuzzleSolvedDialog m_solvedDialog;
		PuzzleFailedDialog m_failedDialog;
		
		//--------------------------------------------------------------
		public static CStatePuzzleModeGame			g_cStateCStatePuzzleModeGame = new CStatePuzzleModeGame();
		//--------------------------------------------------------------
		public					CStatePuzzleModeGame()
		{
		}

		//--------------------------------------------------------------
		protected override bool 	OnBegin()
		{
			// Stamps from a previous play are dropped here; GoToResultsPage creates new ones.
			base.OnBegin();

			m_pMovesStamp = null;
			m_pTimeStamp = null;
			m_pLevelStamp = null;

			// ui
			m_scene = AppMain.GetUIScene("puzzlehud") as StatePuzzleModeGame;
			// The HUD scene is registered once under "puzzlehud" and reused; the debug hide-HUD
			// setting only controls its visibility.
			if( m_scene == null ){
				m_scene = new StatePuzzleModeGame();
				AppMain.AddUIScene("puzzlehud", m_scene);
			}
			m_scene.Visible = ! CDebugSettings.g_DebugSettings.m_bHideHUD;
			UISystem.SetScene(m_scene);

			return true;
		}

		//--------------------------------------------------------------
		protected override void 	OnEnd()
		{
			// The UI scene is detached before the reference is dropped, and the help bar is turned
			// off on every exit.
			UISystem.SetScene(null);
			m_scene = null;

			CPolarPanicHelpBar.g_HelpBar.Enable(false);

			if(m_pMovesStamp != null)
			{
				m_pMovesStamp = null;
			}

			if(m_pTimeStamp != null)
			{
				m_pTimeStamp = null;
			}

			if(m_pLevelStamp != null)
			{
				m_pLevelStamp = null;
			}

			base.OnEnd();
		}

		//--------------------------------------------------------------
		public bool					CanRewind()
		{
			return m_pWorld.CanUndo();
		}
		//--------------------------------------------------------------
		public void					DoRewind()
		{
			// The freeze effect plays only when an action was actually undone.
			if(m_pWorld.UndoLastAction())
			{
				CEffectManager.g_EffectManager.StartFreezeEffect(0.5f);
			}
		}

		//--------------------------------------------------------------
		protected override bool		UpdateGame(float fTimeDelta)
		{
			// Pausing and HUD drawing stay off unless the playing case turns them back on; rtn is
			// true only there or when the base class returns true.
			m_bCanPause = false;
			m_bRenderHUD = false;
			bool rtn = false;
				
			switch(m_nSubState)
			{
				case (uint)EPuzzleGameSubstate.EPGSS_RESULT_PAGE:
				{
					m_fBlurFadeTarget = 1.0f;
					// A non-zero choice hides the solved dialog and clears the reference, which
					// makes RenderResultsPage skip drawing. The game manager supplies the next
					// state and the screen fades out over 0.5 s.
					uint nPageChoice = UpdateResultsPage(fTimeDelta);
					switch(nPageChoice)
					{
						case (uint)EPuzzleLevelCompleteDialogComponetReturns.EPLCDCR_QUIT:
							m_solvedDialog.Hide();
							m_solvedDialog = null;
							m_pNextState = CGameManager.g_GameManager.QuitLevel();
							CPolarPanicHelpBar.g_HelpBar.Enable(false);
							CScreenFade.g_ScreenFade.FadeOut( 0.5f);
							break;
						case (uint)EPuzzleLevelCompleteDialogComponetReturns.EPLCDCR_RESTART:
							m_solvedDialog.Hide();
							m_solvedDialog = null;
							m_pNextState = CGameManager.g_GameManager.RestartLevel();
							CPolarPanicHelpBar.g_HelpBar.Enable(false);
							CScreenFade.g_ScreenFade.FadeOut( 0.5f);
							break;
						case (uint)EPuzzleLevelCompleteDialogComponetReturns.EPLCDCR_NEXT:
							m_solvedDialog.Hide();
							m_solvedDialog = null;
							m_pNextState = CGameManager.g_GameManager.InitForNextLevel();
							CPolarPanicHelpBar.g_HelpBar.Enable(false);
							CScreenFade.g_ScreenFade.FadeOut( 0.5f);
							break;
					}
					
				}
				break;

				case (uint)EPuzzleGameSubstate.EPGSS_FAILED:
				{
					m_fBlurFadeTarget = 1.0f;
					// m_fSubStateTimer was zeroed on entering this substate, so dialog choices are
					// ignored for the first second; unlike the solved path, the failed dialog
					// reference is kept.
					if(m_fSubStateTimer > 1.0f)
					{
						if(m_failedDialog.m_nDone == (uint)EPuzzleFailedDialogComponetReturns.EPFDCR_QUIT)
						{
							{
								m_failedDialog.Hide();
								m_pNextState = CGameManager.g_GameManager.QuitLevel();
								CPolarPanicHelpBar.g_HelpBar.Enable(false);
								CScreenFade.g_ScreenFade.FadeOut( 0.5f);
							}
						}
						else if(m_failedDialog.m_nDone == (uint)EPuzzleFailedDialogComponetReturns.EPFDCR_RESTART)
						{
							{
								m_failedDialog.Hide();
								m_pNextState = CGameManager.g_GameManager.RestartLevel();
								CPolarPanicHelpBar.g_HelpBar.Enable(false);
								CScreenFade.g_ScreenFade.FadeOut( 0.5f);
							}
						}
					}
				}
				break;
				
				//--------------------------------------------------------------------
				// playfield stuff
				
				case (uint)EGameSubState.EGAME_PLAYING:
				{
					// The checks run in priority order and only one acts per frame: solved, then
					// failed (life lost or at least one metal block lost), then tutorial marker,
					// then rewind.
					rtn = true;
					m_bCanPause = true;
					m_bRenderHUD = true;
						
					if(CGameManager.g_GameManager.GetLevelManager().IsLevelComplete())
					{
						// The timer is stopped before GoToResultsPage reads the HUD time, so the
						// graded time is the final one.
						CGameManager.g_GameManager.GetHUD(false).StopTimer();
						m_scene.Visible = false;
						GoToResultsPage();
					}
					else if(CGameManager.g_GameManager.GetPlayerManager().IsLifeLost(0, true) || CGameManager.g_GameManager.GetLevelManager().GetMetalBlocksLost() > 0)
					{
						m_scene.Visible = false;
						m_nSubState = (uint)EPuzzleGameSubstate.EPGSS_FAILED;
						m_fSubStateTimer = 0.0f;
				
						// Rendering animation and sound-effect channels are paused while the
						// failed dialog is up.
						Galbenor.LlScene.LlRenderPauseAnimation();
						Galbenor.LlSound.PauseChannels(Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, true);
						
						UpdatePictureSprite(EPanelPictureSpriteType.EPPST_LIFE_LOST);

						m_failedDialog = AppMain.GetUIScene("puzzlefailed") as PuzzleFailedDialog;
						if(m_failedDialog == null)
						{
							m_failedDialog = new PuzzleFailedDialog();
							AppMain.AddUIScene("puzzlefailed", m_failedDialog);
						}
						m_failedDialog.Reset();
						m_failedDialog.SetSize(UISystem.FramebufferWidth, UISystem.FramebufferHeight);
						m_failedDialog.Show();
					}
					else if(CGameManager.g_GameManager.GetPlayerManager().IsOnTutorialMarker(0) == true)
					{
						// Pushed rather than changed to, so this state stays on the stack beneath
						// the tutorial.
						Galbenor.CGameState.LlStateMachinePushState(CStateTutorial.g_cStateCStateTutorial);
					}
					else if(CGameManager.g_GameManager.GetPlayerManager().IsPlayerActive(0) == true && Galbenor.LlInput.IsLogicalElementPressed(48, false) == true)
					{
						// DoRewind itself checks that there is something to undo.
						DoRewind();
					}
				}
				break;

				default:
				{
					// All other substates are handled by the base class.
					rtn = base.UpdateGame(fTimeDelta);
				}
				break;
			}

			return rtn;
		}

		//--------------------------------------------------------------
		public void			RestartLevel()
		{
			// Public route to the same restart steps the dialogs use.
			m_pNextState = CGameManager.g_GameManager.RestartLevel();
			CPolarPanicHelpBar.g_HelpBar.Enable(false);
			CScreenFade.g_ScreenFade.FadeOut( 0.5f);
		}
		
		//--------------------------------------------------------------
		protected override void 	RenderGame()
		{
			switch(m_nSubState)
			{
				// The failed substate draws none of the game behind the dialog.
				case (uint)EPuzzleGameSubstate.EPGSS_FAILED:
				{
					// dont render game
				}
				break;

				case (uint)EPuzzleGameSubstate.EPGSS_RESULT_PAGE:
				{
					RenderResultsPage();
				}
				break;

				default:
				{
					base.RenderGame();
				}
				break;
			}
		}

		//--------------------------------------------------------------
		protected void		GoToResultsPage()
		{
			// Entered once per solved level from the playing case; it must run before
			// UpdateResultsPage, which needs the level stamp and solved dialog created here.
			m_eResultsStage = EResultsPageState.ERPS_INITIAL;

			UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_SOLVED);

			Galbenor.LlScene.LlRenderPauseAnimation();
			Galbenor.LlSound.PauseChannels(Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, true);
			//set up
			uint nCurrentPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			uint nLevel = CGameManager.g_GameManager.GetCurrentStage(nCurrentPack);
			// Saved bests are read before UpdateLevelPlayInfo stores this run, so the comparisons
			// below are against the previous records.
			uint nBestMoves = CPuzzleModeManager.g_PuzzleModeManager.GetLevelFewestMoves(nLevel);
			float fBestTime = CPuzzleModeManager.g_PuzzleModeManager.GetLevelFastestTime(nLevel);
			float fBestRunTime = CPuzzleModeManager.g_PuzzleModeManager.GetLevelBestRunTime(nLevel);
			m_nTotalStars = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount();
			
			uint nPlayerMoves = CGameManager.g_GameManager.GetPlayerManager().GetPlayerMoves(0);
			float fPlayerTime = CGameManager.g_GameManager.GetHUD(false).GetTime();

			//set bools
			if(nBestMoves == uint.MaxValue)
			{
				m_bMovesNewRecord = true;
				m_bTimeNewRecord = true;
				m_bNewBestRun = true;
			}
			else
			{
				m_bMovesNewRecord = (nPlayerMoves < nBestMoves);
				m_bTimeNewRecord = (fPlayerTime < fBestTime);
				// A best run needs fewer moves, or equal moves in less time. For example, with a
				// best of 20 moves in 35.0 s, a run of 20 moves in 30.5 s gives moves record
				// false, time record true, best run true. A run of 18 moves in 40 s gives moves
				// record true, time record false, best run true.
				m_bNewBestRun = ((nPlayerMoves == nBestMoves && m_bTimeNewRecord) || m_bMovesNewRecord); 
			}
			
			//update them
			CPuzzleModeManager.g_PuzzleModeManager.UpdateLevelPlayInfo(nLevel, nPlayerMoves, fPlayerTime);

			//fonts
			SFrontEndResources pFrontEndResources = CResourceManager.g_ResourceManager.GetGlobalResources().pFrontEnd;

			m_bNewLevelStar = false;
			m_bNewMovesStar = false;
			m_bNewTimeStar = false;

			// nInvisible counts created stamps, starting at 1 for the level stamp; it reaches 3
			// only when the moves and time grades are both 0.
			uint nInvisible = 1;
			m_nUpdatePolarHead = 0;

			// Used as the scale for all three stamps.
			float fLevelShootPoint = 0.4f;
			m_pLevelStamp = new CGradeStamp(CResourceManager.g_ResourceManager.GetGlobalResources().pGradeStampMediumResources);
			m_pLevelStamp.SetGrade(EGradeStampType.EGST_A);
			m_pLevelStamp.SetScale(fLevelShootPoint);
			m_pLevelStamp.SetPriority((uint)EPuzzleResultsRenderPriorities.EPRRP_STAMP);
			// The level star is new only on a first completion; an already-earned star is drawn at
			// 0.7 alpha.
			if(nBestMoves == uint.MaxValue)
			{
				m_bNewLevelStar = true;
			}
			else
			{
				m_pLevelStamp.SetAlpha(0.7f);
			}

			//stars
			uint nGrade = CPuzzleModeManager.g_PuzzleModeManager.GetLevelMovesGrade(nLevel, nPlayerMoves);

			// Only grade 0 earns the moves stamp.
			if(nGrade == 0)
			{
				m_pMovesStamp = new CGradeStamp(CResourceManager.g_ResourceManager.GetGlobalResources().pGradeStampMediumResources);
				m_pMovesStamp.SetGrade((EGradeStampType)nGrade);

				float fMaxXOffset = 0.0f;
				string pszLabelAndMoves = string.Format("{0}: {1}", "", (uint)CGameManager.g_GameManager.GetPlayerManager().GetPlayerMoves(0));

				uint nLabelLength = 0;
				float fXOffset = 240.0f + (float)nLabelLength * 0.5f;
				if(m_bMovesNewRecord){
					float fTXOffset = 240.0f + (float)nLabelLength * 0.5f * 0.6f;
					if (fTXOffset > fXOffset){
						fXOffset = fTXOffset;
					}
				}
				fXOffset += 32.0f;
				if (fXOffset > fMaxXOffset){
					fMaxXOffset = fXOffset;
				}
				
				m_pMovesStamp.SetScale(fLevelShootPoint);
				m_pMovesStamp.SetPriority((uint)EPuzzleResultsRenderPriorities.EPRRP_STAMP);
				// If the previous best moves already graded 0, the star was owned and the stamp is
				// faded; otherwise, including a first completion, it counts as a new star.
				if(nBestMoves != uint.MaxValue && CPuzzleModeManager.g_PuzzleModeManager.GetLevelMovesGrade(nLevel, nBestMoves) == 0)
				{
					m_pMovesStamp.SetAlpha(0.7f);
				}
				else
				{
					m_bNewMovesStar = true;
				}
				nInvisible++;
			}

			nGrade = CPuzzleModeManager.g_PuzzleModeManager.GetLevelTimeGrade(nLevel, fPlayerTime);
			if (nGrade == 0)
			{
				m_pTimeStamp = new CGradeStamp(CResourceManager.g_ResourceManager.GetGlobalResources().pGradeStampMediumResources);
				m_pTimeStamp.SetGrade((EGradeStampType)nGrade);
				
				m_pTimeStamp.SetScale(fLevelShootPoint);
				m_pTimeStamp.SetPriority((uint)EPuzzleResultsRenderPriorities.EPRRP_STAMP);
				// As for moves, nBestMoves is the first-play test here too, and the previous
				// fastest time decides whether the time star was already owned.
				if (nBestMoves != uint.MaxValue && CPuzzleModeManager.g_PuzzleModeManager.GetLevelTimeGrade(nLevel, fBestTime) == 0)
				{
					m_pTimeStamp.SetAlpha(0.7f);
				}
				else
				{
					m_bNewTimeStar = true;
				}
				nInvisible++;
			}

			// With all three stamps, m_nUpdatePolarHead ends at the last new star in level, moves,
			// time order. For example, an old level star, new moves star and old time star give 2,
			// so the all-stars picture appears when the moves stamp starts; if none is new, the
			// picture is switched now.
			if(nInvisible == 3)
			{
				if(m_bNewLevelStar)
				{
					m_nUpdatePolarHead = 1;
				}
				if(m_bNewMovesStar)
				{
					m_nUpdatePolarHead = 2;
				}
				if(m_bNewTimeStar)
				{
					m_nUpdatePolarHead = 3;
				}
				if(m_nUpdatePolarHead == 0)
				{
					UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_ALL_STARS);
				}
			}

			//next level panel
			if(CPuzzleModeManager.g_PuzzleModeManager.GetNewLevelsUnlockedCount(false) != 0u)
			{
			}
			
			//save
			CGameManager.g_GameManager.GamerPictureAwarded(true);
			
			//generics
			m_nSubState = (uint)EPuzzleGameSubstate.EPGSS_RESULT_PAGE;
			// The timer restarts at 0, so the initial results stage waits its 2 s from here.
			m_fSubStateTimer = 0.0f;

			Galbenor.LlSound.PlayEffect(CResourceManager.g_ResourceManager.GetGlobalResources().pGameResources.pPuzzleLevelCompleteSFX, 1.0f, 1.0f, false, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);

			// The autosave starts after UpdateLevelPlayInfo has recorded this run.
			Galbenor.LlSaveGame.StartAutoSave();
			
			float fBestRun = CPuzzleModeManager.g_PuzzleModeManager.GetLevelBestRunTime(nLevel);
			uint nMovesRun = (m_bMovesNewRecord) ? nPlayerMoves : nBestMoves;

			CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.SetLastLevelCompleted();

		// The solved dialog is reused from the registry, reset and shown full-screen; its m_nDone
		// is read once the sequence reaches ERPS_DONE.
		m_solvedDialog = AppMain.GetUIScene("puzzlesolved") as PuzzleSolvedDialog;
		if(m_solvedDialog == null)
		{
			m_solvedDialog = new PuzzleSolvedDialog();
			AppMain.AddUIScene("puzzlesolved", m_solvedDialog);
		}
		m_solvedDialog.Reset();
		m_solvedDialog.SetSize(UISystem.FramebufferWidth, UISystem.FramebufferHeight);
		m_solvedDialog.Show();
		}

		//--------------------------------------------------------
		// returns 0 for do nothing
		// 1 means quit to menu
		// 2 means restart
		// 3 means next level
		protected uint		UpdateResultsPage(float fTimeDelta)
		{
			// Each stage waits until m_fSubStateTimer passes its delay (2 s for the first, 1 s for
			// the rest), then zeroes it and moves on. This method reads and resets the timer but
			// does not advance it.
			uint nPageChoice = 0;
			float fTimer = m_fSubStateTimer - fTimeDelta;

			if(m_pMovesStamp != null)
			{
				m_pMovesStamp.Update(fTimeDelta);
			}
			if(m_pTimeStamp != null)
			{
				m_pTimeStamp.Update(fTimeDelta);
			}
			// No null check here: GoToResultsPage must have created the level stamp.
			m_pLevelStamp.Update(fTimeDelta);
			
			if(m_fStarsTimer > 0.0f)
			{
				m_fStarsTimer -= fTimeDelta;
			}

			switch( m_eResultsStage )
			{
				case EResultsPageState.ERPS_INITIAL:
				{
					if(m_fSubStateTimer > 2.0f)
					{
						m_fSubStateTimer = 0.0f;
						m_eResultsStage = EResultsPageState.ERPS_PUZZLE_STAMP;
						// Starting a stamp plays its sound; a new star also raises the total and
						// restarts the stars timer.
						m_pLevelStamp.StartAnim();
						if(m_nUpdatePolarHead == 1)
						{
							UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_ALL_STARS);
						}
						if(m_bNewLevelStar)
						{
							m_nTotalStars++;
							m_fStarsTimer = 0.5f;
						}
					}
				}
				break;
				
				case EResultsPageState.ERPS_PUZZLE_STAMP:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						m_fSubStateTimer = 0.0f;
						m_eResultsStage = EResultsPageState.ERPS_MOVES_TAKEN;
					}
				}
				break;

				case EResultsPageState.ERPS_MOVES_TAKEN:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						m_fSubStateTimer = 0.0f;
						// A new moves record gets its own blinking stage with a sound before the
						// stamp; otherwise the stamp stage begins at once.
						if(m_bMovesNewRecord)
						{
							m_eResultsStage = EResultsPageState.ERPS_MOVES_NEW_RECORD;
							Galbenor.LlSound.PlayEffect(CResourceManager.g_ResourceManager.GetGlobalResources().pGameResources.pPuzzleMovesRecordSFX, 1.0f, 1.0f, false, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
						}
						else
						{
							m_eResultsStage = EResultsPageState.ERPS_MOVES_STAMP;
							if(m_pMovesStamp != null)
							{
								m_pMovesStamp.StartAnim();
								if(m_bNewMovesStar)
								{
									m_nTotalStars++;
									m_fStarsTimer = 0.5f;
								}
								if(m_nUpdatePolarHead == 2)
								{
									UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_ALL_STARS);
								}
							}
							else
							{
								// With no moves stamp the timer is set to 1.0, so ERPS_MOVES_STAMP
								// passes its > 1.0 test as soon as the timer advances, skipping
								// that stage's pause.
								m_fSubStateTimer = 1.0f;
							}
						}
					}
				}
				break;

				case EResultsPageState.ERPS_MOVES_NEW_RECORD:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						// If there is no moves stamp the timer is not zeroed; it is already over
						// 1.0, so ERPS_MOVES_STAMP moves on at its next check.
						m_eResultsStage = EResultsPageState.ERPS_MOVES_STAMP;
						if(m_pMovesStamp != null)
						{
							m_fSubStateTimer = 0.0f;
							m_pMovesStamp.StartAnim();
							if(m_bNewMovesStar)
							{
								m_nTotalStars++;
								m_fStarsTimer = 0.5f;
							}
							if(m_nUpdatePolarHead == 2)
							{
								UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_ALL_STARS);
							}
						}
					}
				}
				break;

				case EResultsPageState.ERPS_MOVES_STAMP:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						m_fSubStateTimer = 0.0f;
						m_eResultsStage = EResultsPageState.ERPS_TIME_TAKEN;
					}
				}
				break;

				case EResultsPageState.ERPS_TIME_TAKEN:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						m_fSubStateTimer = 0.0f;
						// The time steps mirror the moves steps above, including the skip when no
						// time stamp exists.
						if(m_bTimeNewRecord)
						{
							m_eResultsStage = EResultsPageState.ERPS_TIME_NEW_RECORD;
							Galbenor.LlSound.PlayEffect(CResourceManager.g_ResourceManager.GetGlobalResources().pGameResources.pPuzzleTimeRecordSFX, 1.0f, 1.0f, false, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
						}
						else
						{
							m_eResultsStage = EResultsPageState.ERPS_TIME_STAMP;
							if(m_pTimeStamp != null)
							{
								m_pTimeStamp.StartAnim();
								if(m_bNewTimeStar)
								{
									m_nTotalStars++;
									m_fStarsTimer = 0.5f;
								}
								if(m_nUpdatePolarHead == 3)
								{
									UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_ALL_STARS);
								}
							}
							else
							{
								m_fSubStateTimer = 1.0f;
							}
						}
					}
				}
				break;

				case EResultsPageState.ERPS_TIME_NEW_RECORD:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						m_eResultsStage = EResultsPageState.ERPS_TIME_STAMP;
						if(m_pTimeStamp != null)
						{
							m_fSubStateTimer = 0.0f;
							m_pTimeStamp.StartAnim();
							if(m_bNewTimeStar)
							{
								m_nTotalStars++;
								m_fStarsTimer = 0.5f;
							}
							if(m_nUpdatePolarHead == 3)
							{
								UpdatePictureSprite(EPanelPictureSpriteType.EPPST_PUZZLE_ALL_STARS);
							}
						}
					}
				}
				break;

				case EResultsPageState.ERPS_TIME_STAMP:
				{
					if(m_fSubStateTimer > 1.0f)
					{
						m_fSubStateTimer = 0.0f;
						// A new best run reuses the time-record sound for its own stage.
						if(m_bNewBestRun)
						{
							m_eResultsStage = EResultsPageState.ERPS_NEW_BEST_RUN;
							Galbenor.LlSound.PlayEffect(CResourceManager.g_ResourceManager.GetGlobalResources().pGameResources.pPuzzleTimeRecordSFX, 1.0f, 1.0f, false, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
						}
						else
						{
							m_eResultsStage = EResultsPageState.ERPS_DONE;
						}
					}
				}
				break;

				case EResultsPageState.ERPS_NEW_BEST_RUN:
				{
						if(m_fSubStateTimer > 1.0f)
						{
							m_fSubStateTimer = 0.0f;
							m_eResultsStage = EResultsPageState.ERPS_DONE;
					}
				}
				break;

				case EResultsPageState.ERPS_PUZZLE_UNLOCKED:
				{
						if(m_fSubStateTimer > 1.0f)
						{
							m_fSubStateTimer = 0.0f;
							m_eResultsStage = EResultsPageState.ERPS_DONE;
						}
				}
				break;

				case EResultsPageState.ERPS_DONE:
				{
					// With completion type EPMCT_NONE the choice comes from the dialog's buttons;
					// otherwise the page returns 1 (quit) by itself after 1 s in this stage.
					if(CPuzzleModeManager.g_PuzzleModeManager.GetCompletionType(false) == EPuzzleModeCompletionType.EPMCT_NONE)
					{
						nPageChoice = m_solvedDialog.m_nDone;
					}
						else
						{
							if(m_fSubStateTimer > 1.0f)
							{
								nPageChoice = 1;
							}
						}
					if(nPageChoice != 0)
					{
						// On the frame a choice is made, the same AA grade count is stored under
						// two stat keys, each being the string's hash code cast to uint.
						uint nACount = CPuzzleModeManager.g_PuzzleModeManager.GetAAGradeCount();
						CPolarPanicStats.g_GameStats.SetItem( (uint)"PuzzleModeTimeGradeA".GetHashCode(), nACount );
						CPolarPanicStats.g_GameStats.SetItem( (uint)"PuzzleModeMovesGradeA".GetHashCode(), nACount );
					}
				}
				break;
			}

			return nPageChoice;
		}

		//--------------------------------------------------------
		protected void		RenderResultsPage()
		{
			// Nothing is drawn once UpdateGame has cleared the dialog reference after a choice.
			if(m_solvedDialog == null){
				return;
			}
			{
					// Each item is shown from its stage onward; record and best-run items also
					// need their flag.
					bool bShowStar = m_eResultsStage >= EResultsPageState.ERPS_PUZZLE_STAMP;
					bool bShowMoves = m_eResultsStage >= EResultsPageState.ERPS_MOVES_TAKEN;
					bool bShowMoveRecord = m_bMovesNewRecord && (m_eResultsStage >= EResultsPageState.ERPS_MOVES_NEW_RECORD);
					bool bShowMoveStar = m_eResultsStage >= EResultsPageState.ERPS_MOVES_STAMP;
					bool bShowTimes = m_eResultsStage >= EResultsPageState.ERPS_TIME_TAKEN;
					bool bShowTimeRecord = m_bTimeNewRecord && (m_eResultsStage >= EResultsPageState.ERPS_TIME_NEW_RECORD);
					bool bShowTimeStar = m_eResultsStage >= EResultsPageState.ERPS_TIME_STAMP;
					bool bShowBestRun = m_bNewBestRun && (m_eResultsStage >= EResultsPageState.ERPS_NEW_BEST_RUN);
					bool bShowNextLevel = (m_eResultsStage >= EResultsPageState.ERPS_PUZZLE_UNLOCKED) && (CPuzzleModeManager.g_PuzzleModeManager.GetNewLevelsUnlockedCount(false) != 0);
					bool bShowContinue = (m_eResultsStage >= EResultsPageState.ERPS_DONE) && (!CScreenFade.g_ScreenFade.IsFadingOut());
					switch ( m_eResultsStage )
					{
						case EResultsPageState.ERPS_INITIAL:
						{
						}
						break;
						case EResultsPageState.ERPS_MOVES_TAKEN:
						{
						}
						break;
						case EResultsPageState.ERPS_MOVES_NEW_RECORD:
						{
							// While its stage runs the record blinks every 1/12 s. At timer 0.10,
							// 0.10 * 12 = 1.2 truncates to 1, which is odd, so it is shown; at
							// 0.17 the result is 2, even, so it is hidden.
							bShowMoveRecord = (int)(m_fSubStateTimer * 12.0f)%2 > 0;
						}
						break;
						case EResultsPageState.ERPS_MOVES_STAMP:
						{
						}
						break;
						case EResultsPageState.ERPS_TIME_TAKEN:
						{
						}
						break;
						case EResultsPageState.ERPS_TIME_NEW_RECORD:
						{
							bShowTimeRecord = ((int)(m_fSubStateTimer*12.0f))%2 > 0;
						}
						break;
						case EResultsPageState.ERPS_TIME_STAMP:
						{
						}
						break;
						case EResultsPageState.ERPS_NEW_BEST_RUN:
						{
							bShowBestRun = ((int)(m_fSubStateTimer * 12.0f))%2 > 0;
						}
						break;
						case EResultsPageState.ERPS_DONE:
						{
						}
						break;
					}

					uint nCurrentPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
					uint nLevel = CGameManager.g_GameManager.GetCurrentStage(nCurrentPack);
					// The dialog's labels are refreshed every frame from current game data.
					m_solvedDialog.SetLevelLabel(nLevel);

					if(bShowStar)
					{
						m_solvedDialog.ShowStarLevel();
				// The star's alpha follows its stamp, so an already-owned star shows faded at 0.7.
				m_solvedDialog.SetLevelStarAlpha(m_pLevelStamp.GetAlpha());
					}

					if(bShowMoves)
					{
						uint nPlayerMoves = CGameManager.g_GameManager.GetPlayerManager().GetPlayerMoves(0);
						m_solvedDialog.SetMovesLabel(nPlayerMoves);
					}
					
					if(bShowMoveRecord)
					{
						m_solvedDialog.ShowMovesRecord();
					}
					if(bShowMoveStar)
					{
						if(m_pMovesStamp != null)
						{
						m_solvedDialog.ShowStarMoves();
						m_solvedDialog.SetMovesStarAlpha(m_pMovesStamp.GetAlpha());
						}
					}
					
					if(bShowTimes)
					{
						float fPlayerTime = CGameManager.g_GameManager.GetHUD(false).GetTime();
						// Truncates to hundredths: 12.3456 s becomes 1234 * 0.01 = 12.34.
						fPlayerTime = (int)(fPlayerTime*100) * 0.01f;
						m_solvedDialog.SetTimeLabel(fPlayerTime);
					}

					if(bShowTimeRecord)
					{
						m_solvedDialog.ShowTimeRecord();
					}
					
					if(bShowTimeStar && m_pTimeStamp != null)
					{
					m_solvedDialog.ShowStarTime();
						m_solvedDialog.SetTimeStarAlpha(m_pTimeStamp.GetAlpha());
					}

					if(bShowBestRun)
					{
						m_solvedDialog.ShowBestOveralRecord();
					}

					if(bShowContinue)
					{
						if(CPuzzleModeManager.g_PuzzleModeManager.GetCompletionType(false) == EPuzzleModeCompletionType.EPMCT_NONE)
						{
							// The next level wraps modulo 50: stage 7 gives 8 and stage 50 gives
							// 1. A next level of 50 always passes false to ShowButtons, so stage
							// 49 never gets true.
							uint nNextLevel = CGameManager.g_GameManager.GetCurrentStage(nCurrentPack) % 50 + 1;
							bool bNextUnlocked = CPuzzleModeManager.g_PuzzleModeManager.GetLevelUnlocked(nNextLevel) && nNextLevel != 50;
							m_solvedDialog.ShowButtons(bNextUnlocked);
						}
					}

					// Set every frame so the count-up done by UpdateResultsPage shows at once.
					m_solvedDialog.SetTotalStarsLabel(m_nTotalStars);
			}
		}
	}
}
