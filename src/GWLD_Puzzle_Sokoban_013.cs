using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
	public class GWLD_Puzzle_Sokoban_013
	{
		//! Grid world Resource Data.
		public static SGridWorldResource resource;

		//! Grid world Resource Data initialization.
		static GWLD_Puzzle_Sokoban_013()
		{
            SGridWorldResource gResource = new SGridWorldResource();
		    // This level sets only its style, so one setting plus the terminator fills the array.
		    gResource.apSettings = new SGridWorldSetting[2];
		SGridWorldSetting setting;

		gResource.apSettings[0] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LEVEL_STYLE;
		SGridWorldLevelStyleSetting localResource = new SGridWorldLevelStyleSetting();
		localResource.nStyle = (uint)SGridWorldLevelStyle.INSIDE;
		setting.pData = localResource;
		    gResource.apSettings[1] = setting = new SGridWorldSetting();
		setting.nType = 0;
		// A null entry with type zero ends the list and must stay last.
		setting.pData = null;
		        resource = gResource;
		}
	}
} // TelviLin
