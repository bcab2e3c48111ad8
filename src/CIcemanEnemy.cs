using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	/// <summary>
	/// Sounds for the iceman's block throwing, block growth and vanishing when hemmed in.
	/// </summary>
	public class SIcemanEnemyResourceData : SBasicEnemyResourceData
	{
		public SParticleEffect			pIceCreateEffect;
		public SParticleEffect			pIceAttackEffect;
		public SSoundEffect				pIceSFX;
		public SParticleEffect			pBackPackEffect;
		public SSoundEffect				pIceStartSFX;		//Throwing Ice Block - start during Blocking Stage
		public SSoundEffect				pCreateBlockSFX;	//Block finishes growing into full entity
		public SSoundEffect				pIceStopSFX;		//Too many Blocks around the iceman enemy, disappears
		
		public SIcemanEnemyResourceData() : base()
		{
		}
	}
	
	public class CIcemanEnemy : CBasicEnemy
	{
		public CIcemanEnemy(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		~CIcemanEnemy()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_ICEMAN_ENEMY;
		}
		
		public override void Update (float fTimeDelta)
		{
		}
		
		/// <summary>
		/// Blocks can't squash this enemy from any direction.
		/// </summary>
		public override bool IsSquashable(EGridDir eSquashDir)
		{
			return false;
		}
	}
}
