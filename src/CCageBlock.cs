/*
 * Cage block that breaks open once, when it is pushed or hit by anything other than a freeze beam.
 * Breaking plays its break and emote sounds, starts the explode animation, clears its pushable
 * filter flag and tells the level manager a bear was freed. The constructor takes its shape and
 * footprint from the type info's resource data and marks the block pushable, tall and wall. The
 * footprint then answers which squares the block occupies.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	/// <summary>
	/// Per-type resources, read from SGridObjectTypeInfo.pData by the cage block constructor.
	/// </summary>
	public class SCageBlockResourceData
	{
		public Galbenor.SShape					pCageShape;
		public SSoundEffect					pBreakSFX;
		public SSoundEffect					pEmoteSFX;
		public SParticleEffect				pBreakPFX;
		public SParticleEffect				pOpenedPFX;
		public SParticleEffect				pSparklePFX;
		public SGridFootprintData			sFootprint;
		
		public SCageBlockResourceData()
		{
		}
	}
	
	public class CCageBlock : CGridObject
	{
		public CCageBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :  
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			// pData must be an SCageBlockResourceData. Any other type makes the cast throw
			// InvalidCastException. A null pData gives a null m_pResources, and the next
			// dereference then fails.
			m_pResources = (SCageBlockResourceData)pInfo.pData;
			
			m_bShattered = false;

			SwitchShape(m_pResources.pCageShape);
			
			m_nCurrentAnim = HASH_IDLE;
			m_nAnimChannel = 0;
			
			m_fAnimTime = 0.0f;
			
			if (m_pResources.pSparklePFX != null)
				m_pSparkleEffect = null;
			else
				m_pSparkleEffect = null;
			
			//These blocks can't be killed by anything normally except (1) undoing (2) picking up with hands
			m_nFilter |= (uint)EGridObjectFilter.EGOF_PUSHABLE | (uint)EGridObjectFilter.EGOF_TALL | (uint)EGridObjectFilter.EGOF_WALL;
			
			// Anchored at the spawn square. GetNumberOfSquaresOccupied and GetOccupiedSquare both
			// delegate to this footprint.
			m_pFootprint = new CGridFootprint(m_pResources.sFootprint, nGridPosX, nGridPosZ, 0.0f);
			
			// Runs after SwitchShape, so the position is applied with the cage shape in place.
			UpdateShapePosition();
		}
		
		~CCageBlock()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_CAGE_BLOCK;
		}
		
		public override void Update (float fTimeDelta)
		{
			base.Update(fTimeDelta);
			
			// Animation time runs in both states. Push resets it to 0, so the explode animation's
			// time counts from the moment of breaking.
			m_fAnimTime += fTimeDelta;
			
			if (m_bShattered)
			{
				m_fShatterTimer += fTimeDelta;
				
				if ((m_fAnimTime > 1.0f) && (m_nCurrentAnim != HASH_IDLE))
				{
					m_nCurrentAnim = HASH_IDLE;
					m_fAnimTime = 0.0f;
				}
			}
			else
			{
				if ( m_fAnimTime > 1.0f )
				{
					// Only player 0 is checked. A null player leaves bNearby false.
					CPlayer pPlayer = m_pWorld.GetPlayer(0);
					
					bool bNearby = false;
					if ( pPlayer != null )
					{
						Vector3 vGridPos;
						pPlayer.GetWorldPosition(out vGridPos);
						
						Vector3 vThisPos;
						GetWorldPosition(out vThisPos);
						
						// The difference of the two positions is written back into vThisPos, so
						// its length is the straight-line distance. For example, an offset of
						// (3,0,4) gives 5, which is under 6 and counts as nearby.
						LlMath.Vector3Subtract(out vThisPos, ref vGridPos, ref vThisPos);
						
						float fDistance = LlMath.Vector3Length(ref vThisPos);
						
						if (fDistance < 6.0f)
						{
							bNearby = true;
						}
					}
					
					if ( bNearby )
					{
						if ( m_nCurrentAnim != HASH_IDLE )
						{
							m_nCurrentAnim = HASH_IDLE;
							m_fAnimTime = 0.0f;
						}
					}
					else
					{
						if (m_nCurrentAnim != HASH_IDLE)
						{
							m_nCurrentAnim = HASH_IDLE;
							m_fAnimTime = 0.0f;
						}
					}
				}
			}
			
			if (m_pSparkleEffect != null)
			{
				if ( !m_bShattered )
				{
				}
			}
		}
		
		/// <summary>
		/// Only the first call breaks the cage and returns true; later calls change nothing and
		/// return false. The direction is not used.
		/// </summary>
		public override bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			if (!m_bShattered)
			{
				m_eUser = eUser;
				m_bShattered = true;
				m_fShatterTimer = 0.0f;
				
				PlaySoundEffect3D(m_pResources.pBreakSFX);
				PlaySoundEffect3D(m_pResources.pEmoteSFX);
				
				m_nCurrentAnim = HASH_EXPLODE;
				m_fAnimTime = 0.0f;
				
				//We can shatter only once, so remove the filter flag
				m_nFilter &= ~(uint)EGridObjectFilter.EGOF_PUSHABLE;
				
				// Runs at most once per cage, because m_bShattered is set above and nothing in
				// this class clears it.
				m_pWorld.GetLevelManager().BearFreed();
				
				return true;
			}
			
			return false;
		}
		
		public override void Hit(CGridObject pHitBy, EGridDir eDir, uint nFlags)
		{
			// If hit by freeze beam, don't care
			if ((nFlags & 4u) == 0)
			{
				// Any other hit counts as a push from the hitter's user, so hitting a broken cage
				// does nothing. pHitBy must be non-null.
				Push (eDir, pHitBy.GetUser());
			}
		}
		
		public override void Render ()
		{
			Vector3 vPos;
			GetRenderPosition(out vPos);
			vPos.X += 0.5f;
			vPos.Z += 0.5f;
		}
		
		public override uint GetNumberOfSquaresOccupied()
		{
			return m_pFootprint.GetNumberOfSquares();
		}
		
		public override void GetOccupiedSquare(out int pnPosXOut, out int pnPosZOut, uint nIndex)
		{
			m_pFootprint.GetSquareInfo(out pnPosXOut, out pnPosZOut, nIndex);
		}
		
		/// <summary>
		/// Every square is reported as primary, whatever the coordinates, direction flags or
		/// distance.
		/// </summary>
		public override bool IsPrimaryOccupiedSquare(int nPosX, int nPosZ, uint nDirFlags = 0, int nDist = 1)
		{
			return true;
		}
		
		/// <summary>
		/// Stays true after breaking; Push itself refuses the repeat.
		/// </summary>
		public override bool IsPushable()
		{
			return true;
		}
		
		// state machine
		public const uint					HASH_IDLE			=	0;
		public const uint					HASH_HAPPYDANCE		=	0;
		public const uint					HASH_IDLE02			=	0;
		public const uint					HASH_EXPLODE		=	0;
		
		/// <summary>
		/// Set by Push. It gates both the Update branch and further pushes.
		/// </summary>
		protected bool						m_bShattered;
		protected float						m_fShatterTimer;
		protected uint						m_nAnimChannel;
		protected uint						m_nCurrentAnim;
		protected float						m_fAnimTime;
		
		protected SParticleEffectObject m_pSparkleEffect;
		
		protected CGridFootprint			m_pFootprint;
		
		// resources
		protected SCageBlockResourceData	m_pResources;
	}
}
