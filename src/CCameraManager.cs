/*
 * Drives a game camera: it frames the player from a fixed elevation and distance taken from
 * SCameraSettings, can first pan across up to five marker points found in the level, and adds a
 * fading shake on request. Initialise must run before anything else, because it stores the
 * settings, world and world centre that GetTargetCameraState reads, and it picks the starting
 * state. Update runs once per frame. It rebuilds a target view, eases the smoothed player view
 * toward it, and lets the state machine (intro pan, pan skip, active) decide what m_CamState
 * holds. It then moves the sound listener to match. GetCameraState hands out m_CamState with any
 * shake rotation applied on top.
 */
using System;
using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Framing parameters read by GetTargetCameraState; the angles are in degrees and are converted
	/// to radians on each use.
	/// </summary>
	public class SCameraSettings
	{
		public Vector3 vTargetOffset;
		public float fElevationDegrees;
		public float fDistance;
		public float fFOV;
	};
	
	public class CCameraManager
	{
		/// <summary>
		/// The intro pan runs through the marker points. Skip pan blends from wherever the pan was
		/// to the player view over about four seconds. Active simply follows the player view.
		/// </summary>
		protected enum ECameraManagerState
		{
			ECMS_INITIAL_PAN = 0,
			ECMS_SKIP_PAN,
			ECMS_ACTIVE,
		};
		
		/// <summary>
		/// One slot per entry in c_anCameraLookAtHashes, and the two counts have to match.
		/// </summary>
		public const uint MAX_CAMERA_LOOKAT_POINTS = 5;
		
		protected ECameraManagerState m_eState;
		protected SCameraSettings m_pSettings;
		protected Vector3 m_vWorldCentre;
		protected float m_fCameraShakeMagnitude = 0.0f;
		protected float m_fCameraShakeTime = 0.0f;
		protected float m_fCameraShakeTimer = 0.0f;
		protected CGridWorld m_pWorld;
		protected uint m_nNumberOfLookAtPoints;
		protected uint m_nCurrentLookAtPoint;
		/// <summary>
		/// Seconds into the current pan step; in SKIP_PAN it holds the blend factor from 0 to 1
		/// instead.
		/// </summary>
		protected float m_fLookAtTimer;
		protected Vector3[] m_avLookAtPoints;
		protected bool[] m_abValidLookAtPoint;
		/// <summary>
		/// m_CamState is what gets shown; m_PlayerCamState is the smoothed player-following view
		/// that the pan ends on and that ACTIVE copies.
		/// </summary>
		protected SCameraState m_CamState = new SCameraState();
		protected SCameraState m_PlayerCamState = new SCameraState();
		
		/// <summary>
		/// Seconds for each eased move between look-at points, followed by a further 0.5 s hold
		/// before the next point.
		/// </summary>
		protected float c_fCameraPanTime = 5.0f;
		
		/// <summary>
		/// Slot j of the look-at arrays takes shapes whose nHash equals entry j. These values come
		/// from string.GetHashCode, so level shape hashes have to be produced by the same hashing
		/// to match.
		/// </summary>
		protected uint[] c_anCameraLookAtHashes = new uint[] { (uint)"MARKER_LOOKAT".GetHashCode(),
				(uint)"MARKER_LOOKAT 1".GetHashCode(), (uint)"MARKER_LOOKAT 2".GetHashCode(), (uint)"MARKER_LOOKAT 3".GetHashCode(), (uint)"MARKER_LOOKAT 4".GetHashCode() };

		public CCameraManager()
		{
			m_pSettings = null;
		}
		
		/// <summary>
		/// pSettings must be non-null, because GetTargetCameraState dereferences it on every call,
		/// including the calls made at the end of this method.
		/// </summary>
		public void Initialise(SCameraSettings pSettings, ref Vector3 pvWorldCentre, CGridWorld pWorld)
		{
			m_pSettings = pSettings;
			m_vWorldCentre = pvWorldCentre;
			m_pWorld = pWorld;
			
			m_fCameraShakeMagnitude = 0.0f;
			m_fCameraShakeTime = 0.0f;
			m_fCameraShakeTimer = 0.0f;
			
			m_eState = ECameraManagerState.ECMS_ACTIVE;
			
			// Identify all the available look-at points
			m_abValidLookAtPoint = new bool[MAX_CAMERA_LOOKAT_POINTS];
			m_avLookAtPoints = new Vector3[MAX_CAMERA_LOOKAT_POINTS];
			for (uint i = 0; i < MAX_CAMERA_LOOKAT_POINTS; ++i)
			{
				m_abValidLookAtPoint[i] = false;
			}
			m_nNumberOfLookAtPoints = 0;
			m_nCurrentLookAtPoint = 0;
			m_fLookAtTimer = 0.0f;
			
			// A later shape with the same marker hash overwrites the stored position, because the
			// translation is written before the duplicate check.
			SLevel pLevel = m_pWorld.GetLevelData();
			if (pLevel != null)
			{
				for(uint i = 0; i < pLevel.nShapeCount; ++i)
				{
					SLevelShapeInstance pInstance = pLevel.apShapeInstances[i];
					
					for (uint j = 0; j < MAX_CAMERA_LOOKAT_POINTS; ++j)
					{
						if (pInstance.nHash == c_anCameraLookAtHashes[j])
						{
							Matrix4 mTrans = pInstance.mPos;
							LlMath.Matrix4GetTranslation(out m_avLookAtPoints[j], ref mTrans);
							// Each marker slot adds to the count once, even when two shapes
							// share a marker hash.
							if (!m_abValidLookAtPoint[j])
							{
								m_abValidLookAtPoint[j] = true;
								m_nNumberOfLookAtPoints++;
							}
						}
					}
				}
			}
			
			// Determine the current camera state...
			Vector3 vTempZero = Vector3.Zero;
			// The pan walks slots 0 to count minus one in order. Starting the camera at slot 0
			// here means the first frame already matches the first pan step.
			if (m_nNumberOfLookAtPoints != 0)
			{
				m_eState = ECameraManagerState.ECMS_INITIAL_PAN;
				GetTargetCameraState(m_CamState, true, ref m_avLookAtPoints[0], 1.0f, 0.0f);
			}
			else
			{
				// Set it up to render the centre of the world!?!?!?
				GetTargetCameraState(m_CamState, false, ref vTempZero, 0.0f, 0.0f);
			}
			// Gives the smoothed player view a defined starting point, the default world-centre
			// view, before Update starts blending into it.
			GetTargetCameraState(m_PlayerCamState, false, ref vTempZero, 0.0f, 0.0f);
		}
	
		/// <summary>
		/// Snaps straight to the player framing with no smoothing, overwriting m_CamState whatever
		/// the current state is.
		/// </summary>
		public void TestSettingState()
		{	
			Vector3 vPlayerPos;
			float fMaxPlayerDistance;
			float fTargetWeight = GetPlayerPosition(out vPlayerPos, out fMaxPlayerDistance);
			
			GetTargetCameraState(m_PlayerCamState, true, ref vPlayerPos, fTargetWeight, fMaxPlayerDistance);

			m_CamState = m_PlayerCamState;
	
		}
		
		/// <summary>
		/// Without an active shake the caller gets m_CamState itself. The shake path instead writes
		/// into a separate state, so m_CamState's rotation is left untouched.
		/// </summary>
		public void GetCameraState(out SCameraState pCamStateOut)
		{
			pCamStateOut = m_CamState;
			
			// Camera shake?
			if (m_fCameraShakeTimer < m_fCameraShakeTime)
			{
				// A shake runs only while the timer is below a positive duration; a duration of 0
				// never starts one.
				float fShake = m_fCameraShakeMagnitude;
				// The envelope sin(pi * timer / time) rises from 0 to full magnitude halfway
				// through and falls back to 0; for example, time 1 and timer 0.5 give sin(pi/2) =
				// 1.
				fShake *= LlMath.Sin(m_fCameraShakeTimer / m_fCameraShakeTime * (float)Math.PI);
				Quaternion q;
				// Each axis oscillates at 8 cycles per second (the sine of timer * 16pi), and the
				// 1.2 and 2.7 second offsets put the three axes out of phase.
				float fX = LlMath.Sin(m_fCameraShakeTimer * (float)Math.PI * 16.0f) * fShake;
 				float fY = LlMath.Sin((m_fCameraShakeTimer + 1.2f) * (float)Math.PI * 16.0f) * fShake;
				float fZ = LlMath.Sin((m_fCameraShakeTimer + 2.7f) * (float)Math.PI * 16.0f) * fShake;
				LlMath.QuaternionSetRotation(out q, fX, fY, fZ);
				pCamStateOut = new SCameraState();
				// Blending m_CamState with itself at 0 fills the new state with a copy, so the
				// multiply below changes only the copy.
				LlCameraState.Interpolate(pCamStateOut, m_CamState, m_CamState, 0.0f);
				LlMath.QuaternionMultiply(out pCamStateOut.qRotation, ref pCamStateOut.qRotation, ref q);
			}
		}
		
		public void Update(float fTimeDelta)
		{
			// Start by recalculating where the camera state ideally wants to be
			SCameraState pTargetState = new SCameraState();
			
			Vector3 vPlayerPos;
			float fMaxPlayerDistance = 0.0f;
			float fTargetWeight = 0.0f;
			// With touch controls off, the target follows the player with weight 1. Otherwise the
			// touch control supplies the target while weight and spread stay 0, so only the target
			// point is replaced.
			if (CGameOptions.g_GameOptions.GetTouchControls() == 0)
			{
				fTargetWeight = GetPlayerPosition(out vPlayerPos, out fMaxPlayerDistance);
			}
			else
			{
				// Stick...
				vPlayerPos = m_pWorld.GetTouchControl().GetCameraTarget();
			}
			
			// The blend below uses factor 0.95, so the smoothed view keeps 95% of its previous
			// value and moves 5% toward the new target on each call, regardless of fTimeDelta.
			GetTargetCameraState(pTargetState, true, ref vPlayerPos, fTargetWeight, fMaxPlayerDistance);
			
			// Mix it into our temporary player state..
			LlCameraState.Interpolate(m_PlayerCamState, pTargetState, m_PlayerCamState, 0.95f);
			
			switch (m_eState)
			{
				case ECameraManagerState.ECMS_ACTIVE:
	
					// We are in normal mode. just use the stored state..						
					m_CamState = m_PlayerCamState;
	
					break;
				
				case ECameraManagerState.ECMS_SKIP_PAN:
	
					// We are skipping the intro pan. We need to smoothly transition to
					// the normal camera mode.
					
					m_fLookAtTimer += fTimeDelta * 0.25f;
					// At 0.25 per second the blend takes about 4 seconds. Each frame blends the
					// already blended state again, so it closes on the player view faster than
					// linearly.
					if (m_fLookAtTimer < 1.0f)
					{
						// Interpolate from the state we were going to show (the look at state) to the normal state...
						LlCameraState.Interpolate(m_CamState, m_CamState, m_PlayerCamState, m_fLookAtTimer);
					}
					else
					{
						// We're done...
						m_eState = ECameraManagerState.ECMS_ACTIVE;
					}
					
					break;
														
				case ECameraManagerState.ECMS_INITIAL_PAN:
	
					// We are doing an initial pan. Get the Look-At camera state for the current point...
					SCameraState pLookAtState = new SCameraState();
					// m_nCurrentLookAtPoint is below the count here, because reaching the count
					// switches to ACTIVE below.
					GetTargetCameraState(pLookAtState, true, ref m_avLookAtPoints[m_nCurrentLookAtPoint], 1.0f, 0.0f);		
					
					// Get the next state (or representative - the target state - if we are at the end)
					SCameraState pNextLookAtState = new SCameraState();
					// The last step eases into the live player view, so handing over to ACTIVE
					// afterwards causes no jump.
					if (m_nCurrentLookAtPoint + 1 < m_nNumberOfLookAtPoints)
					{
						GetTargetCameraState(pNextLookAtState, true, ref m_avLookAtPoints[m_nCurrentLookAtPoint+1], 1.0f, 0.0f);		
					}
					else
					{
						pNextLookAtState = m_PlayerCamState;
					}
					
					// Interpolate between states...
					float fTime = m_fLookAtTimer / c_fCameraPanTime;
					// Maps step time to a sine ease: clamp to 0..1, then compute (sin((t - 0.5)pi)
					// + 1) / 2. For example, 1.25 s of 5 gives 0.25, which becomes 0.146; 2.5 s
					// gives exactly 0.5; 5 s gives 1.
					fTime = LlMath.ClampFloat(fTime, 0.0f, 1.0f);
					fTime = (fTime - 0.5f) * (float)Math.PI;
					fTime = LlMath.Sin(fTime);
					fTime = (fTime + 1.0f) * 0.5f;
					// The timer advances only after this blend, so the first frame of each step
					// shows the look-at point exactly.
					LlCameraState.Interpolate(m_CamState, pLookAtState, pNextLookAtState, fTime);
					
					// Update timer...
					m_fLookAtTimer += fTimeDelta;
					
					// Time to move to the next lookat state...
					if (m_fLookAtTimer > c_fCameraPanTime + 0.5f)
					{
						// The step changes only after 5.5 s, so each point is held for 0.5 s once
						// the ease has finished.
						m_nCurrentLookAtPoint++;
						m_fLookAtTimer = 0.0f;
						
						if (m_nCurrentLookAtPoint >= m_nNumberOfLookAtPoints)
						{
							m_eState = ECameraManagerState.ECMS_ACTIVE;
						}
					}
					
					// Keys...
					if (LlInput.IsLogicalElementPressed((uint)EControls.ELE_P1_START, false))
					{
						// This check comes last, so a Start press wins over a step advance in the
						// same frame, and the skip blend starts from the current m_CamState.
						m_eState = ECameraManagerState.ECMS_SKIP_PAN;
						m_fLookAtTimer = 0.0f;
					}
					
					break;
					
				default:
					break;			
			}
			
			Matrix4 mCamPos;
			// The sound listener follows the shown camera without the shake applied.
			LlCameraState.GetPosition(out mCamPos, m_CamState);
			LlSound.SetListenerPosition(ref mCamPos);
			
			// Update shake timer...
			if (m_fCameraShakeTimer < m_fCameraShakeTime)
			{
				// The timer advances only while a shake is running, so it stops at or just past
				// the duration.
				m_fCameraShakeTimer += fTimeDelta;
			}
		}
		
		/// <summary>
		/// A new call restarts the shake from zero, replacing any shake in progress.
		/// </summary>
		public void ShakeCamera(float fTime, float fMagnitude)
		{
			m_fCameraShakeMagnitude = fMagnitude;
			m_fCameraShakeTime = fTime;
			m_fCameraShakeTimer = 0.0f;
		}
		
		public bool IsDoingInitialPan()
		{
			return (m_eState == ECameraManagerState.ECMS_INITIAL_PAN);
		}
		
		// Utils...
		protected void GetTargetCameraState(SCameraState pCamState, bool useTarget, ref Vector3 pvTarget, float fTargetWeight, float fTargetMaxDistance = 0.0f)
		{
			// The target defaults to the world centre plus the settings offset, and useTarget
			// replaces it with pvTarget.
			Vector3 vPos;
			Vector3 vTarget;
			LlMath.Vector3Add(out vTarget, ref m_vWorldCentre, ref m_pSettings.vTargetOffset);
			if (useTarget) vTarget = pvTarget;
			
			float fFOV = LlMath.DegreesToRadians(m_pSettings.fFOV);
			
			float fElevation = LlMath.DegreesToRadians(m_pSettings.fElevationDegrees);
			// The camera sits fDist from the target at fElevation: up by the cosine, back along -Z
			// by the sine. For example, fDistance 20 and spread 0 give 13, and at 60 degrees that
			// puts the camera 6.5 up and about 11.26 back.
			float fDist = m_pSettings.fDistance * 0.65f + fTargetMaxDistance;		// Zoom out by the spacing between players to frame them
			vPos.X = vTarget.X;
			vPos.Y = vTarget.Y + fDist * LlMath.Cos(fElevation);
			vPos.Z = vTarget.Z - fDist * LlMath.Sin(fElevation);
			
			if (useTarget && (fTargetWeight > 0.0f))
			{
				LlMath.Vector3Lerp(out vTarget, ref vTarget, ref pvTarget, fTargetWeight);
				Vector3 vTempPos = vPos;
				vTempPos.X = pvTarget.X;
				LlMath.Vector3Lerp(out vPos, ref vPos, ref vTempPos, fTargetWeight * 0.8f);
			}
						
			LlCameraState.SetLookAt(pCamState, vPos, vTarget, fFOV, 0.0f);
		}
		
		/// <summary>
		/// Reads only player index 0, so the centre is that player's position and the returned
		/// spread is 0. It returns weight 1 when that player exists, and otherwise returns the zero
		/// vector, spread 0 and weight 0.
		/// </summary>
		protected float GetPlayerPosition(out Vector3 pvPos, out float pfMaxPlayerDistance)
		{
			uint nPlayers = 0;
			Vector3 vCentre;
			LlMath.Vector3Zero(out vCentre);
			SAABB CentreAABB;
			CentreAABB.vMax = Vector3.Zero;
			CentreAABB.vMin = Vector3.Zero;
			uint nPlayer = 0;
			CPlayer pPlayer = m_pWorld.GetPlayer(nPlayer);
			Vector3 perPlayerPos;
			SAABB PlayerAABB;
			if (pPlayer != null)
			{
				pPlayer.GetWorldPosition(out perPlayerPos);
				PlayerAABB.vMin = PlayerAABB.vMax = perPlayerPos;
				if (nPlayers == 0)
				{
					CentreAABB = PlayerAABB;
				}
				else
				{
					LlMath.CombineAABBs(out CentreAABB, ref CentreAABB, ref PlayerAABB);
				}		
				nPlayers++;
			}

			if (nPlayers != 0)
			{
				LlMath.Vector3Add(out vCentre, ref CentreAABB.vMin, ref CentreAABB.vMax);
				LlMath.Vector3Scale(out vCentre, ref vCentre, 0.5f);
			}
	
			// Dynamic camera target (centre on active players)
			float fMaxPlayerDistance = 0.0f;
			if (nPlayers != 0)
			{
				pPlayer = m_pWorld.GetPlayer(nPlayer);
				if (pPlayer != null)
				{
					pPlayer.GetWorldPosition(out perPlayerPos);
					LlMath.Vector3Subtract(out perPlayerPos, ref perPlayerPos, ref vCentre);
					float fPlayerDistance = LlMath.Vector3Length(ref perPlayerPos);
					if (fPlayerDistance > fMaxPlayerDistance)
					{
						fMaxPlayerDistance = fPlayerDistance;
					}
				}
				pvPos = vCentre;
				pfMaxPlayerDistance = fMaxPlayerDistance;
				return (nPlayers > 1 ? 1.0f : 1.0f);
			}
			else
			{
				pvPos = Vector3.Zero;
				pfMaxPlayerDistance = 0.0f;
				return 0.0f;
			}
		}
	}
}
