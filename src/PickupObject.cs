/*
 * A collectible grid object that spins and bobs, with a particle effect created at its shape
 * position. Each Update advances the spin and bob timers, then checks for a collision on its grid
 * cell. On a hit it plays a sound, destroys the effect, disables itself and adds a star to the HUD
 * at its world position. UpdateShapePosition builds the shape transform from the spin, the bob
 * height and the ground transform.
 */
using System;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class SPickupObjectResourceData
	{
		public Galbenor.SSoundEffect						pPickupSFX;
		public Galbenor.SParticleEffect						pActivePFX;
		public Galbenor.SParticleEffect						pPickupPFX;
	}
}

namespace TelviLin
{
	public class CPickupObject : CGridObject
	{
		#region Members
		protected float							m_fRotation;
		protected float							m_fTimer;
		protected Galbenor.SParticleEffectObject	m_pActiveEffect;

		protected SPickupObjectResourceData		m_pPickupObjectResources;
		#endregion

		#region Constructor/Destructor

		public CPickupObject(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pPickupObjectResources = (SPickupObjectResourceData)pInfo.pData;

			m_pActiveEffect = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pPickupObjectResources.pActivePFX);
			// The effect is placed once, at the shape position as it stands at construction.
			m_pActiveEffect.mPos = m_pShape.GetShapeObject().mPosition;
		}

		~CPickupObject()
		{
			// Destroys the effect only if the pickup did not already destroy it; nulling it there
			// stops a second destroy.
			if(m_pActiveEffect != null)
			{
				Galbenor.LlParticleSystem.DestroyEffect(m_pActiveEffect);
				m_pActiveEffect = null;
			}
		}
		#endregion

		#region Functions
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_PICKUP_OBJECT;
		}

		public override bool IsPickup()
		{
			return true;
		}
		
		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);

			// 2π radians per second, so one full turn each second.
			m_fRotation += fTimeDelta*(float)Math.PI*2.0f;

			m_fTimer += fTimeDelta;

			if(m_pWorld.GetGridCollision(m_anGridPos[0], m_anGridPos[1], 0, 1))
			{
				Galbenor.LlSound.PlayEffect(m_pPickupObjectResources.pPickupSFX, 1.0f, 1.0f, false, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS);

				if(m_pActiveEffect != null)
				{
					Galbenor.LlParticleSystem.DestroyEffect(m_pActiveEffect);
					m_pActiveEffect = null;
				}

				Disable();
                Vector3 vPos;
                GetWorldPosition(out vPos);
                CGameManager.g_GameManager.GetNewHUD().AddStar(ref vPos);
			}
		}
		#endregion

		#region Protected
		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();

			Matrix4 pitemPos;
			Galbenor.LlMath.Matrix4SetIdentity(out pitemPos);
			Galbenor.LlMath.Matrix4SetRotation(ref pitemPos, 0, m_fRotation, 0);

			// sin(πt) lies in -1..1, so the height stays in 0..0.5 and repeats every 2 s; at t =
			// 0.5 it is (1 + 1) × 0.25 = 0.5.
			float fYTrans = (Galbenor.LlMath.Sin(m_fTimer * (float)Math.PI) + 1.0f) * 0.25f;

			Galbenor.LlMath.Matrix4SetTranslation(ref pitemPos, 0, fYTrans, 0);

			// The local spin and bob are applied first, then the ground transform places the
			// result on the cell's surface.
			Galbenor.LlMath.Matrix4Multiply(out pitemPos, ref pitemPos, ref m_mRenderGroundPos);

			m_pShape.SetPosition(ref pitemPos);
		}
		#endregion
	}
}
