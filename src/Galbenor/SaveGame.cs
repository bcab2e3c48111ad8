using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;

namespace Galbenor
{
	/// <summary>
	/// Empty description placeholder used by the save globals.
	/// </summary>
	public class SSaveGameDescription
	{
	}

	/// <summary>
	/// Global save state: auto-save and data-file descriptions, a saving switch, header data and
	/// the stream and writer used when writing files.
	/// </summary>
	public class SSaveGameGlobal
	{
		//Structs
		public SSaveGameDescription 	pAutoSaveDesc;	// Auto Save Description

		//Description Data for different files
		public SSaveGameDescription sDataFileDesc;

		//Bool Defs
		public bool						bSavingDisabled;
		
		//Data Pointers
		public SSaveGameHeader			pSaveGameData;

		//Stream pointer
        public System.IO.MemoryStream   m_memoryStream;

		// For saved files
        public System.IO.BinaryWriter m_bw;

		// game data
        public string m_szTitleID;
        public string m_szTitleName;
	}
}
