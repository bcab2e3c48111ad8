/*
 * A moveable grid object that reports EGOT_TRANQUILISER_DART, neither collides nor obstructs, and
 * answers false from CheckCollision. It reports the origin as its world position. Its fields cover
 * the firing direction and firer, a block-ignoring flag, flight, freeze and fly-sound timing, and
 * trail, light and sound resources.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CTranquiliserDart : CMoveableGridObject
	{
		public CTranquiliserDart(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		~CTranquiliserDart()
		{
		}
		
		public override void Update (float fTimeDelta)
		{
		}
		
		public override void Render()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_TRANQUILISER_DART;
		}
		
		public override bool IsCollidable()
		{
			return false;
		}
		
		public override bool IsObstruction()
		{
			return false;
		}
		
		public void Fire(ref Vector3 pvPosFrom, EGridDir eDirection, CGridObject pFiredBy, bool bGoOverBlocks)
		{
		}
		
		public override void GetWorldPosition(out Vector3 pvPosOut)
		{
			// Any caller asking for this dart's world position receives the world origin.
			pvPosOut = Vector3.Zero;
		}
		
		public override void Freeze(float fFrozenTime)
		{
		}
		
		public override CBasicEnemy GetBasicEnemy()
		{
			// Casts the firer to CBasicEnemy. A null firer returns null, and a firer of another
			// type throws InvalidCastException.
			return (CBasicEnemy)m_pFiredBy;
		}
		
		protected override void UpdateShapePosition()
		{
		}
		
		protected override bool CheckCollision(uint nDirFlags)
		{
			// Returns false for every direction mask.
			return false;
		}
		
		protected EGridDir						m_eFireDirection;
		protected float							m_fTimer;
		protected CGridObject					m_pFiredBy;
		protected bool							m_bIgnoreBlocks;
		protected float							m_fFreezeTimer;
		
		protected SParticleEffectObject			m_pTrail;
		
		protected SLightPoint					m_pLight;
		protected SRenderSceneNode				m_pLightNode;
		
		protected float							m_fFlySoundTimer;
		protected uint							m_nFlySFXChannel;
		protected Vector3						m_vSoundPos;
		
		protected STranquiliserDartResourceData	m_pResources;
	  
		/// <summary>
		/// Each dart allocates its own two-element array.
		/// </summary>
		protected float[]						m_afRenderOffset = new float[2];
	}
}
