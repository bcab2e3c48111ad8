using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
	public class GWLD_Puzzle_Sokoban_003
	{
		//! Grid world Resource Data.
		public static SGridWorldResource resource;

		//! Grid world Resource Data initialization.
		static GWLD_Puzzle_Sokoban_003()
		{
            SGridWorldResource gResource = new SGridWorldResource();
		    // The array holds exactly one real setting plus the terminator, so adding a setting
		    // means growing this length by one.
		    gResource.apSettings = new SGridWorldSetting[2];
		SGridWorldSetting setting;

		gResource.apSettings[0] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LEVEL_STYLE;
		// The style object is built separately and then attached, which gives the same result as
		// an inline initializer.
		SGridWorldLevelStyleSetting localResource = new SGridWorldLevelStyleSetting();
		localResource.nStyle = (uint)SGridWorldLevelStyle.INSIDE;
		setting.pData = localResource;
		    gResource.apSettings[1] = setting = new SGridWorldSetting();
		setting.nType = 0;
		// A null entry with type zero ends the settings list; it must stay last.
		setting.pData = null;
		        resource = gResource;
		}
	}
} // TelviLin
