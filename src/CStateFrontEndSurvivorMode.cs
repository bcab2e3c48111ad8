/*
 * Front-end game state derived from CStateGameBase, reached through one static instance built at
 * type initialization.
 */
using Galbenor;

namespace TelviLin
{
    public class CStateFrontEndSurvivorMode : CStateGameBase
    {
        // Instance
        static public CStateFrontEndSurvivorMode g_cStateCStateFrontEndSurvivorMode = new CStateFrontEndSurvivorMode();

        // Construction
        public CStateFrontEndSurvivorMode()
        {
        }
    }
}
