/*
 * Shared base for front-end menu states. On entry it fades the screen in, starts the front-end
 * music unless a subclass plays its own, and places a snow particle effect. Each update then steps
 * the particle system and a fade timer. During fade-in m_fFrontEndFadeTimer rises from 0 to
 * m_fFrontEndTotalFadeTime, and FadeOutToState runs it back down, switching state when it reaches
 * zero. When the move leaves the front end, the screen fade decides when to switch instead, the
 * music volume follows that fade, and OnEnd clears all particles and stops the music.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.UI;

using Galbenor;

namespace TelviLin
{
	public class CStateFrontEnd : CGameState
	{
		//=========================================================================================
		// Public functions
		//=========================================================================================

		public CStateFrontEnd()
		{
			m_bHandlesOwnMusic = false;
			m_bDrawBackground = false;
			m_pMenu = null;
			// The string hash is cast to uint, so under the default unchecked context a negative
			// hash becomes a large unsigned value.
			m_nHelpBarProfileID = (uint) "default".GetHashCode();
		}

		//=========================================================================================
		// CGameState Overrides
		//=========================================================================================

		protected override bool OnBegin()
		{
			// Subclasses overwrite this after calling base.OnBegin; the title screen sets 0.5
			// seconds.
			m_fFrontEndTotalFadeTime = FRONTEND_FADE_TIME;

			SGlobalResources pGlobalResources = CResourceManager.g_ResourceManager.GetGlobalResources();
			SFrontEndResources pFrontEndResources = pGlobalResources.pFrontEnd;

			// This only fades in when an earlier screen fade-out left the screen dark, for example
			// after FadeOutToState with bLeavingFrontEnd set.
			if (CScreenFade.g_ScreenFade.IsFadedOut())
			{
				CScreenFade.g_ScreenFade.FadeIn(0.5f);
			}

			// A negative track index means there is no front-end music. States that set
			// m_bHandlesOwnMusic skip this step.
			if (pFrontEndResources.nMusicTrack >= 0 && m_bHandlesOwnMusic == false)
			{
				CMusicManager.g_MusicManager.Play(EMusicChannel.ECHANNEL_MUSIC, pFrontEndResources.nMusicTrack);
			}

			m_pBackgroundSnowEffect = null;
			if (pFrontEndResources.pSnowParticle != null)
			{
				m_pBackgroundSnowEffect = LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), pFrontEndResources.pSnowParticle);
				// The effect is placed by writing the translation (0, 5, 20) into its position
				// matrix.
				Vector3 v3Pos = new Vector3(0, 5, 20);
				LlMath.Matrix4SetTranslation(ref m_pBackgroundSnowEffect.mPos, ref v3Pos);
			}

			// Starting at 0 makes GetFrontEndFadeAlpha climb from 0 to 1 as OnUpdate adds each
			// frame's delta.
			m_fFrontEndFadeTimer = 0.0f;

			// This clears fade-out state left from an earlier visit, because the same instance can
			// be entered again.
			m_bFadingOut = false;
			m_pNextState = null;
			return true;
		}

		protected override void OnEnd()
		{
			if (m_pBackgroundSnowEffect != null)
			{
				LlParticleSystem.DestroyEffect(m_pBackgroundSnowEffect);
				m_pBackgroundSnowEffect = null;
			}

			// Only a move out of the front end stops the music and clears every particle. A move
			// between front-end states keeps both running.
			if (m_bLeavingFrontEnd)
			{
				LlParticleSystem.Clear(CGameManager.g_GameManager.GetParticleSystem());
				CMusicManager.g_MusicManager.StopAll();
			}
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			float fTimeDelta = LlSystem.GetTimeDelta();
			// Particles are stepped every frame, including while fading out.
			LlParticleSystem.Update(CGameManager.g_GameManager.GetParticleSystem(), fTimeDelta, uint.MaxValue);

			if (IsFadingOut())
			{
				if (m_bLeavingFrontEnd)
				{
					// Here the screen fade started in FadeOutToState acts as the timer. The state
					// machine is cleared before the change is made.
					if (CScreenFade.g_ScreenFade.IsFadedOut())
					{
						LlStateMachineClear();
						LlStateMachineChangeState(m_pNextState);
					}
					else
					{
						// The music fades along with the screen, so a fade amount of 0.25 gives a
						// volume of 0.75.
						CMusicManager.g_MusicManager.FadeVolume(1.0f - CScreenFade.g_ScreenFade.GetFadeAmount());
					}
				}
				else
				{
					// Within the front end the local timer counts down from the total. With a
					// total of 0.5 and a delta of 0.2, it passes 0.3, then 0.1, and reaches -0.1
					// on the third frame.
					m_fFrontEndFadeTimer = m_fFrontEndFadeTimer - fTimeDelta;
					if (m_fFrontEndFadeTimer <= 0.0f)
					{
						m_bFadingOut = false;
						// With a null next state the fade simply ends and this state stays active.
						if (m_pNextState != null)
						{
							LlStateMachineChangeState(m_pNextState);
						}
					}
				}
			}
			else
			{
				// Fade-in step: the timer rises to the total and is clamped there. A total of 0.5,
				// a timer of 0.45 and a delta of 0.1 give 0.55, which is clamped to 0.5.
				if (m_fFrontEndFadeTimer < m_fFrontEndTotalFadeTime)
				{
					m_fFrontEndFadeTimer = m_fFrontEndFadeTimer + fTimeDelta;
					if (m_fFrontEndFadeTimer > m_fFrontEndTotalFadeTime)
					{
						m_fFrontEndFadeTimer = m_fFrontEndTotalFadeTime;
					}
				}
			}
		}

		protected override void OnRender()
		{
		}

		/// <summary>
		/// Draws the shared particle system through its own camera at (0, 0, -1), looking at the
		/// origin. Afterwards lighting and blending stay enabled, while face culling and depth
		/// testing are switched off again.
		/// </summary>
		public void RenderParticles()
		{
			GraphicsContext pContext = AppMain.GetContext();
			BasicProgram pProgram = AppMain.GetBasicProgram();
			BasicParameters pParameters = pProgram.Parameters;

			SCamera pOffsetCamera = new SCamera();
			SCameraState camera_mode = new SCameraState();

			Vector3 eye = new Vector3(0, 0.0f, -1);
			Vector3 at = new Vector3(0, 0.0f, 0.0f);
			Matrix4 eye_offset = Matrix4.Identity;
			const float fMinViewDistance = 0.7853982f;
			LlCameraState.SetPositionDirection(camera_mode, eye, at, fMinViewDistance, 0.0f);
			float aspect_ratio = AppMain.GetContext().Screen.AspectRatio;
			LlCameraState.SetCameraMatrices(pOffsetCamera, camera_mode, aspect_ratio, eye_offset);
			// The same view and projection matrices go to the scene renderer and to the
			// BasicProgram parameters.
			LlScene.LlRenderSetTransforms(ref pOffsetCamera.m4Position, ref pOffsetCamera.m4Perspective);

			pParameters.SetProjectionMatrix(ref pOffsetCamera.m4Perspective);
			pParameters.SetViewMatrix(ref pOffsetCamera.m4Position);

			pParameters.Enable(BasicEnableMode.Lighting, true);
			pParameters.Enable(BasicEnableMode.Fog, false);

			pContext.SetViewport(0, 0, pContext.Screen.Width, pContext.Screen.Height);

			pContext.Enable(EnableMode.Blend);
			pContext.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);

			pContext.Enable(EnableMode.CullFace);
			pContext.SetCullFace(CullFaceMode.Back, CullFaceDirection.Ccw);

			pContext.Enable(EnableMode.DepthTest);
			// The depth test passes on greater-or-equal, with depth writes on.
			pContext.SetDepthFunc(DepthFuncMode.GEqual, true);

			LlParticleSystem.Render(CGameManager.g_GameManager.GetParticleSystem());

			pContext.Disable(EnableMode.CullFace);
			pContext.Disable(EnableMode.DepthTest);
		}

		//=========================================================================================
		// Protected functions
		//=========================================================================================

		protected void BeginRender()
		{
		}

		protected void EndRender()
		{
		}

		protected virtual void VStateRender()
		{
		}

		protected virtual void VCreateMenu()
		{
		}

		protected void CreateSeaSparkle()
		{
		}

		protected void DestroySeaSparkle()
		{
		}

		/// <summary>
		/// While a fade-out is already running this returns false and changes nothing, so a second
		/// request cannot replace the target state. The timer starts at the total so the alpha
		/// falls from 1 to 0. With bLeavingFrontEnd set, a 0.5 second screen fade also starts, and
		/// OnUpdate waits on that fade instead of the timer.
		/// </summary>
		protected bool FadeOutToState(CGameState pNextState, bool bLeavingFrontEnd)
		{
			if (!IsFadingOut())
			{
				m_bLeavingFrontEnd = bLeavingFrontEnd;

				m_bFadingOut = true;
				m_pNextState = pNextState;
				m_fFrontEndFadeTimer = m_fFrontEndTotalFadeTime;

				if (m_bLeavingFrontEnd)
				{
					CScreenFade.g_ScreenFade.FadeOut(0.5f);
				}
				return true;
			}
			return false;
		}

		protected Boolean IsFadingOut()
		{
			return m_bFadingOut;
		}

		protected float GetFrontEndFadeAlpha()
		{
			// Returns the ratio of timer to total, clamped to 0..1; a timer of 0.25 with a total
			// of 0.5 gives 0.5.
			return LlMath.ClampFloat(m_fFrontEndFadeTimer / m_fFrontEndTotalFadeTime, 0.0f, 1.0f);
		}

		/// <summary>
		/// This method and the three below it are static, so other states such as the pause state
		/// can call them. Each looks up the front-end sound table and plays one entry, chosen by
		/// its EFrontEndSFX index, in the sound effects volume group.
		/// </summary>
		public static void PlaySelectSound()
		{
			SGlobalResources pGlobalResources = CResourceManager.g_ResourceManager.GetGlobalResources();
			SFrontEndResources pFrontEndResources = pGlobalResources.pFrontEnd;
			LlSound.PlayEffect(pFrontEndResources.apSounds[(int) EFrontEndSFX.EFE_SELECT], 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
		}

		public static void PlayBackSound()
		{
			SGlobalResources pGlobalResources = CResourceManager.g_ResourceManager.GetGlobalResources();
			SFrontEndResources pFrontEndResources = pGlobalResources.pFrontEnd;
			LlSound.PlayEffect(pFrontEndResources.apSounds[(int) EFrontEndSFX.EFE_BACK], 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
		}

		public static void PlaySwipeSound()
		{
			SGlobalResources pGlobalResources = CResourceManager.g_ResourceManager.GetGlobalResources();
			SFrontEndResources pFrontEndResources = pGlobalResources.pFrontEnd;
			LlSound.PlayEffect(pFrontEndResources.apSounds[(int) EFrontEndSFX.EFE_SWIPE], 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
		}

		public static void PlayCrowdPositiveSound()
		{
			SGlobalResources pGlobalResources = CResourceManager.g_ResourceManager.GetGlobalResources();
			SFrontEndResources pFrontEndResources = pGlobalResources.pFrontEnd;
			LlSound.PlayEffect(pFrontEndResources.apSounds[(int)EFrontEndSFX.EFE_CROWD_POS], 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
		}

		protected SRenderBlit2DBuffer	m_p2DTriBufferPreFX;
		protected SRenderBlit2DBuffer	m_p2DTriBuffer;
		protected CSprite m_pBackgroundSprite;
		protected CGameState m_pNextState;
		/// <summary>
		/// OnUpdate uses this to choose whether the screen fade or the local timer ends a fade-out.
		/// OnEnd uses it to decide whether to stop music and particles.
		/// </summary>
		protected Boolean m_bLeavingFrontEnd;
		protected Boolean m_bFadingOut;
		/// <summary>
		/// Stays between 0 and m_fFrontEndTotalFadeTime.
		/// </summary>
		protected float m_fFrontEndFadeTimer;
		protected float m_fFrontEndTotalFadeTime;
		private const float FRONTEND_FADE_TIME = 0.0f;
		protected SParticleEffectObject m_pBackgroundSnowEffect;
		protected Boolean m_bHandlesOwnMusic;
		protected Boolean m_bDrawBackground;

		protected CPolarPanelMenu m_pMenu;

		protected uint						m_nHelpBarProfileID;

	}
}
