/*
 * Extends the basic enemy resource data with flame, pilot-light and backpack particle effects and
 * flame sounds. It also declares an enemy that does nothing beyond forwarding its constructor
 * arguments to CBasicEnemy.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SFlamerEnemyResourceData : SBasicEnemyResourceData
	{
		public SParticleEffect			pFlameMeltEffect;
		public SParticleEffect			pFlameAttackEffect;
		public SSoundEffect				pFlameSFX;
		public SParticleEffect			pPilotLightEffect;
		public SParticleEffect			pBackPackEffect;
		public SSoundEffect				pFlameStartSFX;		//Freeze pressure release start
		public SSoundEffect				pFlameStopSFX;		//Freeze pressure release stop
		
		public SFlamerEnemyResourceData() : base()
		{
		}
	}
	
	public class CFlamerEnemy : CBasicEnemy
	{
		public CFlamerEnemy(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
	}
}
