/*
 * Front-end game state derived from CStateGameBase, reached through one static instance created at
 * type initialization.
 */
using Galbenor;

namespace TelviLin
{
	public class CStateFrontEndReturnToArcadeScreen : CStateGameBase
	{
		public void SetNextState(CGameState next)
		{
		}

		// Instance
		static public CStateFrontEndReturnToArcadeScreen g_cStateCStateFrontEndReturnToArcadeScreen = new CStateFrontEndReturnToArcadeScreen();
	};
};
