/*
 * Declares the survivor-mode resource layout and a manager singleton reached through
 * g_SurvivorModeManager; the manager keeps no state of its own.
 */
using TelviLin;

namespace TelviLin
{	//-------------------------------------------------------------------------------------------------------
	// CLASSES AND STRUCTURES
	//-------------------------------------------------------------------------------------------------------
	
	public class SSurvivorModeLevelSet {
	}

	public class SSurvivorModeResources 
    {
		public uint nSinglePlayerLevels;
		public uint nMultiplayerLevels;
		/// <summary>
		/// Every instance allocates four wave-count entries.
		/// </summary>
		public uint[] anWaveCounts = new uint[4];
		
		public SSurvivorModeLevelSet[] asLevelInfo = null;
	}

	//-------------------------------------------------------------------------------------------------------
	// MANAGER CLASS
	//-------------------------------------------------------------------------------------------------------
	public class CSurvivorModeManager
    {
        /// <summary>
        /// Always reports one player, and Initialise stores nothing that could change that.
        /// </summary>
        public uint GetNumberOfPlayers()
        {
			return 1;
        }

        public void Initialise(SSurvivorModeResources pResources)
        {
        }

	//-------------------------------------------------------------------------------------------------------
	// GLOBAL VARIABLES
	//-------------------------------------------------------------------------------------------------------
		public static CSurvivorModeManager g_SurvivorModeManager = new CSurvivorModeManager();
	}
}
