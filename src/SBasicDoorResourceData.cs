/*
 * Holds the sound effects a basic door plays when it opens and when it closes.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	//--------------------------------------------------------------
	// SBasicDoorResourceData
	//--------------------------------------------------------------
	public class SBasicDoorResourceData
	{
		public Galbenor.SSoundEffect		pOpenSFX;
		public Galbenor.SSoundEffect		pCloseSFX;
	}
}
