/*
 * A boss grid object with nothing of its own that passes all constructor arguments straight to
 * CBoss.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Galbenor;

namespace TelviLin
{
	public class CIceyBoss : CBoss
	{
		public CIceyBoss(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
	}
}
