/*
 * Runs one level. OnBegin builds the render scene and grid world, starts the level, resets the HUD
 * and begins a screen fade-in. OnUpdate steps a sub-state machine (fade-in, camera pan, count-in,
 * playing) through UpdateGame, and advances the world, particles, scene and decals only while that
 * returns true; HUDs, managers and effects update on every frame that is not fading out. Once the
 * screen has fully faded out, it switches to m_pNextState. OnRender sets camera and GPU state and
 * draws the scene, world and overlays, with RenderGame driving the countdown and start text on a
 * shared label, and OnEnd tears all of this down.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Galbenor;

namespace TelviLin
{
	/// <summary>
	/// Global textures and sounds for end screens, HUD and results, reached through the resource
	/// manager's global resources; the count-in in UpdateGame plays its four countdown sounds from
	/// here.
	/// </summary>
	public class	SGameResources
	{
		// generic resources for end
		public	STexture			pGameOverScreen;
		public	STexture			pTimeUpScreen;
		public	STexture			pBlankPanel;
		public	STexture			pStageClearScreen;
		public	SSoundEffect		pSFXCountdown3;
		public	SSoundEffect		pSFXCountdown2;
		public	SSoundEffect		pSFXCountdown1;
		public	SSoundEffect		pSFXCountdownGo;
		
		// generic resources for hud
		public	STexture[]			apLifeLostIcons;
		public	SParticleEffect		pExplodePFX;
		
		// generic resuources for result screeen
		public	STexture			pPuzzleCompleteIcon;
		public	STexture			pSurvivorIcon;
		public	STexture			pPuzzleAllStarsIcon;
		public	SSoundEffect		pStoryLevelCompleteSFX;
		public	SSoundEffect		pPuzzleLevelCompleteSFX;
		public	SSoundEffect		pPuzzleMovesRecordSFX;
		public	SSoundEffect		pPuzzleTimeRecordSFX;
		public	SSoundEffect		pStoryLifeCountDownSFX;
		public	SSoundEffect		pStoryContinueCountSFX;
	}
	
	public class CStateGameBase : CGameState
	{
		/// <summary>
		/// Sub-states in the order UpdateGame advances through them; m_nSubState stores them cast
		/// to uint.
		/// </summary>
		protected enum	EGameSubState
		{
			EGAME_FADE_IN,
			EGAME_CAMERA_PAN,
			EGAME_COUNT_IN,	
			EGAME_PLAYING,
			EGAME_SUBSTATE_END,
		}
		
		protected	SRenderSceneGraph				m_pScene;
		
		protected	CGridWorld						m_pWorld;
		protected	SRenderBlit2DBuffer				m_p2DTriBuffer;
		/// <summary>
		/// The amount is reset to zero in OnBegin, and OnUpdate sets the target back to zero on
		/// every frame that gets past the fade checks.
		/// </summary>
		protected	float							m_fBlurFadeAmount;
		protected	float							m_fBlurFadeTarget;
		
		/// <summary>
		/// Set true by OnUpdate each frame, then cleared by UpdateGame except in the camera-pan and
		/// count-in sub-states, so the pause input is read only when UpdateGame leaves it set.
		/// </summary>
		protected	bool							m_bCanPause;
		protected	bool							m_bRenderHUD;
		
		protected	uint							m_nPausePlayers;
		protected	uint							m_nSubState;
		/// <summary>
		/// Seconds spent in the current sub-state: OnUpdate adds the frame delta before calling
		/// UpdateGame, and every transition resets it to zero.
		/// </summary>
		protected	float							m_fSubStateTimer;
		protected	CGameState						m_pNextState;
		
		private			bool							m_bWriteLoadTime = false;
	
		
		/// <summary>
		/// Shared on-screen text label: created hidden in OnBegin, shown by RenderGame during the
		/// count-in, then removed and set to null either by RenderGame after the start text or by
		/// OnEnd.
		/// </summary>
		public Sce.PlayStation.HighLevel.GameEngine2D.Label theLabel;
		protected const uint							eStringTableStart = 95;		// Game string of the start text ("GO!")
		
		public	CStateGameBase ()
		{
		}
		
		protected	override	bool		OnBegin ()
		{
			m_bWriteLoadTime	= true;
			
			object					pLevelResource		= CGameManager.g_GameManager.GetCurrentLevelResource ();
			SGridWorldResource		pSettingsResource	= CGameManager.g_GameManager.GetCurrentLevelSettingsResource ();

			m_pScene	= LlScene.LlRenderSceneCreate (1000);
			m_pWorld	= new CGridWorld (pLevelResource, pSettingsResource, m_pScene, CGameManager.g_GameManager.GetHUD (true), CGameManager.g_GameManager.GetPlayerManager (), CGameManager.g_GameManager.GetLevelManager ());
			
			SLevelLightSettings	sSettings	= CGlobalGameDataManager.g_GlobalGameData.GetLightSettings (m_pWorld.GetLightSettingIndex ());
		
			CScreenFade.g_ScreenFade.FadeIn (0.5f);
			
			CGameManager.g_GameManager.GetLevelManager ().StartLevel ();
			CGameManager.g_GameManager.GetHUD (false).ResetLevel ();

			// Every level begins with the fade-in substate.
			m_nSubState			= (uint)EGameSubState.EGAME_FADE_IN;
			m_fSubStateTimer	= 0.0f;
			m_fBlurFadeAmount	= 0.0f;
			
			SGameResources		pGame	= CResourceManager.g_ResourceManager.GetGlobalResources ().pGameResources;
			
			
			m_nPausePlayers		= 1;
			
				// have to do this before first frame's game update sets the ball rolling
			LlSystem.UpdateTime ();
			
			// set up debugging, temporary - maybe move to pause screen
			CStatePauseMenu.g_cStateCStatePauseMenu.SetAllowRestart (true);
			
						// debug hud
			theLabel = new Sce.PlayStation.HighLevel.GameEngine2D.Label("", AppMain.GetFont());
			theLabel.Justify(ELabelJustify.TOP_LEFT);
			// Stays hidden until RenderGame's count-in branch makes it visible.
			theLabel.Visible = false;
			AppMain.Get2DScene().AddChild(theLabel);
			
			return true;
		}
		
		protected	override		void		OnEnd ()
		{
			// Teardown order: end the level, reset decals and effects, stop music, clean up the
			// HUD if one exists, then delete the world and drop the scene before stopping sound
			// and clearing particles.
			CGameManager.g_GameManager.GetLevelManager ().EndLevel ();
			
			CDecalRenderer.g_DecalRenderer.Reset ();
			CEffectManager.g_EffectManager.Reset ();
			
			CMusicManager.g_MusicManager.StopAll ();
			
			CGameHUD	pHUD	= CGameManager.g_GameManager.GetHUD (false);
			if (pHUD != null)
			{
				pHUD.CleanUp ();
			}
	
			m_pWorld.Delete ();
			m_pWorld = null;
			
			m_pScene	= null;
			
			LlSound.StopAllChannels (false);
			LlParticleSystem.Clear (CGameManager.g_GameManager.GetParticleSystem ());
			
			// The label may already be gone, because RenderGame removes it two seconds into play.
			if (theLabel != null)
			{
				AppMain.Get2DScene().RemoveChild(theLabel, true);				
				theLabel = null;	
			}
		}
		
		protected	override		void		OnUpdate ()
		{
			float		fTimeDelta	= LlSystem.GetTimeDelta ();
			
			// Once a fade-out has completed, this frame switches to m_pNextState instead of
			// updating anything.
			if (CScreenFade.g_ScreenFade.IsFadedOut () == true)
			{
				LlStateMachineChangeState (m_pNextState);
			}
			else
			{
				// While still fading out, nothing updates, so the game holds its last state until
				// the fade ends.
				if (CScreenFade.g_ScreenFade.IsFadingOut () == true)
				{
					return;
				}
				
				m_fBlurFadeTarget	= 0.0f;
				
				// Both flags are set before UpdateGame runs, and UpdateGame may clear m_bCanPause
				// for the current sub-state.
				m_bCanPause	= true;
				m_bRenderHUD	= true;
				
				m_fSubStateTimer	+= fTimeDelta;
				
				// The world, particles, scene and decals advance only while UpdateGame returns
				// true. In this class that covers fade-in, camera pan and count-in; playing has no
				// case there and returns false unless a subclass overrides it.
				if (UpdateGame (fTimeDelta) == true)
				{
					m_pWorld.Update (fTimeDelta);
					
					LlParticleSystem.Update (CGameManager.g_GameManager.GetParticleSystem (), fTimeDelta, 0xffffffff);
					
					LlScene.LlRenderSceneUpdate (m_pScene, fTimeDelta);
					
					CDecalRenderer.g_DecalRenderer.Update (fTimeDelta);
				}
				
				// These updates run on every frame that is not fading out, whatever UpdateGame
				// returned.
				CGameManager.g_GameManager.GetHUD (false).Update (fTimeDelta);
				CGameManager.g_GameManager.GetNewHUD ().Update (fTimeDelta);
				CGameManager.g_GameManager.GetLevelManager ().Update (fTimeDelta);
				
				CGameManager.g_GameManager.GetPlayerManager ().Update (fTimeDelta);
				
				CEffectManager.g_EffectManager.Update (fTimeDelta);
				
				// pausing the game
				if (m_bCanPause == true)
				{
					bool	bPause	= false;
					
					if (LlInput.IsLogicalElementPressed ((uint)EControls.ELE_PAUSE_GAME, false) == true)
					{
						bPause	= true;
					}
					
					if (bPause == true)
					{
            this.DoPause();
					}
				}
			}
		}
		
    public void DoPause()
    {
      // Marks player 0 as the pausing player, pushes the pause menu state onto the state machine
      // and tells the HUD the game is paused.
      CStatePauseMenu.g_cStateCStatePauseMenu.SetPausePlayer (0);
			LlStateMachinePushState (CStatePauseMenu.g_cStateCStatePauseMenu);
			CGameManager.g_GameManager.GetHUD (false).GamePaused ();
    }

		
		protected	override		void		OnRender ()
		{
			GraphicsContext	context = AppMain.GetContext();
			BasicProgram		pProgram	= AppMain.GetBasicProgram();
			BasicParameters	pParameters	= pProgram.Parameters;
			SCameraState	pCameraState = new SCameraState ();
			SCamera		sCamera	= new SCamera();
			
			// The world's camera manager supplies the camera state. With an identity world matrix,
			// view and projection are built for the screen's aspect ratio and sent both to the
			// scene renderer and to the BasicProgram parameters.
			m_pWorld.GetCameraManager ().GetCameraState (out pCameraState); 
			
			Matrix4		m4WorldMat	= Matrix4.Identity;
					
			LlCameraState.SetCameraMatrices (sCamera, pCameraState, context.Screen.AspectRatio, m4WorldMat);
				
			// sent to gl
			LlScene.LlRenderSetTransforms (ref sCamera.m4Position, ref sCamera.m4Perspective);

			pParameters.SetProjectionMatrix (ref sCamera.m4Perspective);
			pParameters.SetViewMatrix (ref sCamera.m4Position);
				
				
			// set up the blending for overlay blending
			pParameters.Enable (BasicEnableMode.Lighting, true);
			pParameters.Enable (BasicEnableMode.Fog, false);
			
			context.SetViewport (0, 0, context.Screen.Width, context.Screen.Height);
			context.Enable (EnableMode.Blend);
			// Standard alpha blending is used. Back faces are culled with counter-clockwise
			// winding as the front, and the depth test uses less-or-equal with depth writes on.
			context.SetBlendFunc ( BlendFuncMode.Add, BlendFuncFactor.SrcAlpha,BlendFuncFactor.OneMinusSrcAlpha);
			context.Enable (EnableMode.CullFace);
			context.SetCullFace (CullFaceMode.Back,CullFaceDirection.Ccw);
			
			context.Enable (EnableMode.DepthTest);
			context.SetDepthFunc ( DepthFuncMode.LEqual, true);
			
			// Draw order: 3D scene, world, the sub-state overlay from RenderGame, world 2D, then
			// decals, level manager, particles, HUD and touch controls on top.
			LlScene.LlRenderSceneRender (m_pScene, sCamera);

			m_pWorld.Render ();
			
			RenderGame ();
			
			m_pWorld.Render2D ();
			
			// render the decal effects on their own
			CDecalRenderer.g_DecalRenderer.BeginRender ();
	
			CGameManager.g_GameManager.GetLevelManager ().Render(null, false, null);
			
			LlParticleSystem.Render (CGameManager.g_GameManager.GetParticleSystem ());
			
			CGameManager.g_GameManager.GetHUD (false).Render ();
			
			m_pWorld.GetTouchControl ().Render (m_p2DTriBuffer);
			
			// Culling and depth testing are switched off again, so later drawing does not start
			// with them enabled.
			context.Disable (EnableMode.CullFace);
			context.Disable (EnableMode.DepthTest);
		}
		
		protected	virtual	bool		UpdateGame (float fTimeDelta)
		{
			bool	bIsPlaying	= false;
		
			// Pausing is off unless a sub-state below turns it back on; the return value tells
			// OnUpdate whether to advance the world.
			m_bCanPause	= false;
			
			switch (m_nSubState)
			{
				case (int)EGameSubState.EGAME_FADE_IN:
					
					bIsPlaying	= true;
					
					// Moves on to the camera pan once the fade-in has finished.
					if (CScreenFade.g_ScreenFade.IsFadedIn () == true)
					{
						m_nSubState			= (uint)EGameSubState.EGAME_CAMERA_PAN;
						m_fSubStateTimer	= 0.0f;
					}
					
				break;
				case (int)EGameSubState.EGAME_CAMERA_PAN:
				
					bIsPlaying	= true;
					m_bCanPause	= true;
					
					// The count-in starts once the camera manager reports that its initial pan is
					// over.
					if (m_pWorld.GetCameraManager ().IsDoingInitialPan () == false)
					{
						m_nSubState			= (uint)EGameSubState.EGAME_COUNT_IN;
						m_fSubStateTimer	= 0.0f;
					}
					
				break;
				case (int)EGameSubState.EGAME_COUNT_IN:
				
					bIsPlaying	= true;
					m_bCanPause	= true;
					
					SGameResources		pGame	= CResourceManager.g_ResourceManager.GetGlobalResources ().pGameResources;
					
					// sound stuff
					float		fTimer	= m_fSubStateTimer - fTimeDelta;
					// On the first frame after the reset, the timer equals that frame's delta, so
					// fTimer is 0 and the first sound plays.
					if (fTimer <= 0.0f && m_fSubStateTimer > 0.0f)
					{
						LlSound.PlayEffect (pGame.pSFXCountdown3, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
					}
					else if (fTimer <= 1.0f && m_fSubStateTimer > 1.0f)
					{
						LlSound.PlayEffect (pGame.pSFXCountdown2, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
					}
					else if (fTimer <= 2.0f && m_fSubStateTimer > 2.0f)
					{
						LlSound.PlayEffect (pGame.pSFXCountdown1, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
					}
					
					// After three seconds, play starts: the world is told to begin and the timer
					// restarts, which RenderGame then uses to time the start text.
					if (m_fSubStateTimer > 3.0f)
					{
						m_nSubState			= (uint)EGameSubState.EGAME_PLAYING;
						m_fSubStateTimer	= 0.0f;
						
						m_pWorld.StartPlaying ();
						
						LlSound.PlayEffect (pGame.pSFXCountdownGo, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
					}
	
				break;
			}
			
			return	bIsPlaying;
		}
		
		protected		virtual	void	RenderGame ()
		{
			
			float	fScale;
			string	szText;
			Colour	cTextCol;
			
			switch (m_nSubState)
			{
				case (int)EGameSubState.EGAME_COUNT_IN:
					// The label is left untouched while paused.
					if (m_bPaused == false)
					{
						fScale	= 1.5f;
				
						szText	= "1";
				
						cTextCol	= new Colour(200, 255, 128);
				
						// Shows 3, 2 and 1 for successive seconds of the count-in, shrinking from
						// scale 1.5 to 1.0 within each second. For example, at 1.4 s it shows 2 at
						// scale 1.5 - 0.4 * 0.5 = 1.3.
						if (m_fSubStateTimer < 1.0f)
						{
							szText	= "3";
							fScale	-= m_fSubStateTimer * 0.5f;
					
							cTextCol	= new Colour(255, 128, 128);
						}
						else if (m_fSubStateTimer < 2.0f)
						{
							szText	= "2";
							fScale	-= (m_fSubStateTimer - 1.0f) * 0.5f;
				
							cTextCol	= new Colour(255, 200, 128);
						}
						else
						{
							fScale		-= (m_fSubStateTimer - 2.0f) * 0.5f;
						}
				
						uint	nDisplayWidth, nDisplayHeight;
						LlDisplayPlatformSpecific.LlDisplayGetScreenSize (out nDisplayWidth, out nDisplayHeight);
				
					    if (theLabel != null)
					    {
						    // Centred on the screen; the start text keeps this position, since its
						    // branch does not set one.
						    theLabel.Position = new Vector2(nDisplayWidth * 0.5f,(float)nDisplayHeight * 0.5f);
						    theLabel.Scale = new Vector2 (fScale, fScale);
								theLabel.Text = szText;
								theLabel.Visible = true;
								// Colour channels from 0 to 255 are converted to 0 to 1 floats for
								// the label.
								theLabel.Color = new Vector4(cTextCol.Red() / 255.0f, 
														   cTextCol.Green() / 255.0f,
														   cTextCol.Blue() / 255.0f, 
														   cTextCol.Alpha() / 255.0f);
					    }
			
					}
					
				break;
				case (int)EGameSubState.EGAME_PLAYING:
				
					// overlay start text
					if (m_fSubStateTimer < 2.0f && m_bPaused == false)
					{
						// For two seconds the start text shrinks from scale 1.5 to 1.0 while
						// nAlpha falls from 255 to 0. At 1.0 s the scale is 1.25 and nAlpha is (2
						// - 1) * 0.5 * 255 = 127 after truncation.
						fScale	= 1.5f - m_fSubStateTimer * 0.25f;
	
						int			nAlpha	= (int)((2.0f - m_fSubStateTimer) * 0.5f * 255.0f);
						string		szString	= CResourceManager.GetGameString (eStringTableStart);
		
						cTextCol	= new Colour ((byte)nAlpha, 128, 255, 128);
						
					    if (theLabel != null)
					    {
						    theLabel.Scale = new Vector2 (fScale, fScale);
								theLabel.Text = szString;
								theLabel.Color = new Vector4(cTextCol.Red() / 255.0f, 
														   cTextCol.Green() / 255.0f,
														   cTextCol.Blue() / 255.0f, 
														   cTextCol.Alpha() / 255.0f);
					    }
					
					}
					// After two seconds of play, the label is removed from the 2D scene and
					// nulled, so later frames and OnEnd skip it.
					if (m_fSubStateTimer > 2.0f)
					{
					    if (theLabel != null)
					    {
                AppMain.Get2DScene().RemoveChild(theLabel, true);
								theLabel = null;
					    }					
					}
				break;
			}
		}
		
		protected	void		UpdatePictureSprite (EPanelPictureSpriteType eType)
		{
			
		}
	}
}
