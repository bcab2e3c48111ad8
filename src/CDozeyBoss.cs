/*
 * A boss grid object that reports itself as EGOT_BOSS_DOZEY and forwards its construction
 * unchanged to CBoss.
 */
using Galbenor;

namespace TelviLin
{
	public class CDozeyBoss : CBoss
	{
		public CDozeyBoss(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_BOSS_DOZEY;
		}
		
		protected virtual void OnBossDamaged()
		{
		}
	}
}
