/*
 * Declares a grid object type that adds nothing of its own and forwards every constructor argument
 * unchanged to CGridObject.
 */
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CBouncyBlock : CGridObject
	{
		public CBouncyBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
	}
}
