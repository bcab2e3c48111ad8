/*
 * Defines the resource data and a collectable block derived from the ice block. The block counts
 * as a pickup, and stops colliding, only while m_nState equals the ready state. Update, Hit,
 * UpdateShapePosition and OnShattered are overridden with empty bodies, and Shatter always returns
 * false, so the base ice behaviour for these never runs. The pickup type comes from the resource
 * data cast in the constructor.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class SPickupBlockResourceData : SIceBlockResourceData
	{
		public SShape pBlockShape;
		public UInt32 ePickupType;
		public SSoundEffect pPickupSFX;
		public SParticleEffect pActivePFX;
		public SParticleEffect pPickupPFX;
	};

	public class CPickupBlock : CIceBlock
	{
		public CPickupBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, UInt32 nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			// The cast throws if the type info carries data of a different class.
			m_pPickupBlockResources = (SPickupBlockResourceData)pInfo.pData;
		}

		~CPickupBlock()
		{
		}

		public override void Update(float fTimeDelta)
		{
		}

		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_PICKUP_BLOCK;
		}

		public override bool IsPickup()
		{
			return m_nState == (UInt32)EPickupBlockState.EPBS_READY_TO_PICK_UP;
		}

		public override void Hit(CGridObject pHitBy, EGridDir eDir, UInt32 nFlags)
		{
		}

		public override bool IsCollidable()
		{ 
			return m_nState != (UInt32)EPickupBlockState.EPBS_READY_TO_PICK_UP;
		}

		public UInt32 GetPickupType()
		{
			return m_pPickupBlockResources.ePickupType;
		}

		public override void Freeze(float fFrozenTime)
		{
			// Freeze only records the duration and a snapshot of the state timer. It does not call
			// the base Freeze.
			m_fFreezeTime = fFrozenTime;
			m_fFrozenStateTimer = m_fStateTimer;
		}

		protected override void UpdateShapePosition()
		{
		}

		protected override bool Shatter(UInt32 nFlags)
		{
			return false;
		}

		protected override void OnShattered()
		{
		}

		protected CShapeObject m_pPickupShape;
		protected SRenderSceneNode m_pPickupShapeSceneNode;
		protected SParticleEffectObject m_pActiveEffect;
		protected float m_fFreezeTime;
		protected float m_fFrozenStateTimer;
		protected bool m_bPickUpOnBreak;
		protected SPickupBlockResourceData m_pPickupBlockResources;

		protected enum EPickupBlockState
		{
			/// <summary>
			/// The ready state is stored in the shared m_nState as value 8.
			/// </summary>
			EPBS_READY_TO_PICK_UP = 8,

		};
	}
}
