/*
 * A moveable grid object that reports EGOT_THROWN_DYNAMITE, neither collides nor obstructs, and
 * answers true from CheckCollision. Its fields cover the thrower, the target square, the throw's
 * position, velocity and acceleration vectors and timings, and the fuse, shadow and
 * explosion-light resources.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CThrownDynamite : CMoveableGridObject
	{
		public CThrownDynamite(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		~CThrownDynamite()
		{
		}
		
		public override void Update (float fTimeDelta)
		{
		}
		
		public override void Render()
		{
		}
		
		/// <summary>
		/// CExplodableBlock.Hit checks for this type value, which lets a thrown dynamite shatter
		/// explodable blocks.
		/// </summary>
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_THROWN_DYNAMITE;
		}
		
		public override bool IsCollidable()
		{
			return false;
		}
		
		public override bool IsObstruction()
		{
			return false;
		}
		
		public void  Throw(CGridObject pThrownBy, ref Vector3 pvPosFrom, int nTargetX, int nTargetZ)
		{
		}
		
		public override void Freeze(float fFrozenTime)
		{
		}
		
		/// <summary>
		/// Casts the thrower to CBasicEnemy. A null thrower returns null, and a thrower of another
		/// type throws InvalidCastException.
		/// </summary>
		public override CBasicEnemy GetBasicEnemy()
		{
			return (CBasicEnemy)m_pThrownBy;
		}
		
		protected override void UpdateShapePosition()
		{
		}
		
		/// <summary>
		/// Returns true for every direction mask.
		/// </summary>
		protected override bool CheckCollision(uint nDirFlags)
		{
			return true;
		}
		
		protected void Explode()
		{
		}
		
		protected float					m_fTimer;
		/// <summary>
		/// Target square, on the same grid axes as the constructor's position.
		/// </summary>
		protected int					m_nTargetX;
		protected int					m_nTargetZ;
		protected Vector3				m_vInitialPos;
		protected Vector3				m_vInitialVel;
		protected Vector3				m_vCurrentPos;
		protected Vector3				m_vDirXZ;
		protected Vector3				m_vAccel;
		protected float					m_fThrowDirAngle;
		protected float					m_fTotalTime;
		
		protected float					m_fFreezeTime;
		
		protected SParticleEffectObject	m_pFuse;
		protected SThrownDynamiteResourceData	m_pResources;
		
		protected SMaterial m_pShadowMaterial;
		protected SRenderBlit3DBuffer	m_p3DTriBuffer;
		
		protected SLightPoint			m_pExplodeLight;
		protected SRenderSceneNode		m_pExplodeLightNode;
		
		protected CGridObject			m_pThrownBy;
	}
}
