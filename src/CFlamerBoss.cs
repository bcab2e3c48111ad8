/*
 * A boss grid object with no behaviour of its own, forwarding every constructor argument to CBoss.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CFlamerBoss : CBoss
	{
		public CFlamerBoss(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
	}
}
