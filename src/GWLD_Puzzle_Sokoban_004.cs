/*
 * Sets up, once, a grid world with two switch-operated doors, lighting index 1, the INSIDE level
 * style and water level 1. Each SSwitchControlSettings field pairs a door's hash with the hashes
 * of the switches tied to that door. The static constructor places both doors into the public
 * resource alongside the other settings.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
public class GWLD_Puzzle_Sokoban_004
{
    //! Switch Control Settings
    static SSwitchControlSettings Door1 = new SSwitchControlSettings()
    {
	    nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
	    nSwitchCount = 2,
	    anSwitchHashes = new uint[]
	    {
		    (uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
	    },
    };

    //! Switch Control Settings
	    static SSwitchControlSettings Door2 = new SSwitchControlSettings()
    {
	    nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
	    nSwitchCount = 11,
	    anSwitchHashes = new uint[]
	    {
		    (uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 5".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 6".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 7".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 8".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 9".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 10".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 11".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 12".GetHashCode(),
	    },
    };

	//! Grid world Resource Data.
	public static SGridWorldResource resource;

	//! Grid world Resource Data initialization.
	    static GWLD_Puzzle_Sokoban_004()
    {
	    // Door1 and Door2 are already built when this runs, because C# executes static field
	    // initializers in textual order before the static constructor body. The last of the six
	    // entries, with type 0 and null data, is the closing entry that every grid world here ends
	    // with.
	    resource = new SGridWorldResource()
	    {
		    apSettings = new SGridWorldSetting[]
		    {
			    new SGridWorldSetting()
			    {
				    // In both doors nSwitchCount equals the length of anSwitchHashes (2 and 11),
				    // so change them together. The hashes are string.GetHashCode results cast to
				    // uint, and those values are not guaranteed to stay the same across runtimes.
				    pData = Door1,
				    nType = (uint)SGridWorldStyle.SWITCH_CONTROL,
			    },
			    new SGridWorldSetting()
			    {
				    pData = Door2,
				    nType = (uint)SGridWorldStyle.SWITCH_CONTROL,
			    },
			    new SGridWorldSetting()
			    {
				    pData = new SGridWorldLightingSetting()
				    {
				    nLightingIndex = 1,
				    },
				    nType = (uint)SGridWorldStyle.LIGHTING_SETTINGS,
			    },
			    new SGridWorldSetting()
			    {
	
				    pData = new SGridWorldLevelStyleSetting()
				    {
					    nStyle = (uint)SGridWorldLevelStyle.INSIDE,
				    },
				    nType = (uint)SGridWorldStyle.LEVEL_STYLE,
			    },
			    new SGridWorldSetting()
			    {
	
				    pData = new SGridWorldWaterLevelSetting()
				    {
					    nWaterLevel = 1,
				    },
				    nType = (uint)SGridWorldStyle.WATER_LEVEL,
			    },
			    new SGridWorldSetting()
			    {
				    pData = null,
				    nType = 0,
			    },
		    },
	    };
	}
}
} // TelviLin
