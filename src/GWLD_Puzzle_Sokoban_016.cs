/*
 * Sets up, once, a grid world with a zeroed background colour, lighting index 0, the
 * OUTSIDE_RIGHTTOP level style and two switch-operated doors. Door1 ties the first door's hash to
 * thirteen switch-block hashes, and Door2 ties the second door to one toggle switch and five more
 * switch blocks. The static constructor wraps both in SWITCH_CONTROL entries of the public
 * resource.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
public class GWLD_Puzzle_Sokoban_016
{
    //! Switch Control Settings
    static SSwitchControlSettings Door1 = new SSwitchControlSettings()
    {
	    nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
	    nSwitchCount = 13,
	    anSwitchHashes = new uint[]
	    {
		    (uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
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

    //! Switch Control Settings
	    static SSwitchControlSettings Door2 = new SSwitchControlSettings()
    {
	    nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
	    nSwitchCount = 6,
	    anSwitchHashes = new uint[]
	    {
		    (uint)"BLOCK_SWITCHTOGGLE".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 13".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 14".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 15".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 16".GetHashCode(),
		    (uint)"BLOCK_SWITCHBLOCK 17".GetHashCode(),
	    },
    };

	//! Grid world Resource Data.
	public static SGridWorldResource resource;

	//! Grid world Resource Data initialization.
	    static GWLD_Puzzle_Sokoban_016()
    {
	    // Door1 and Door2 are already set here, because C# runs static field initializers in
	    // textual order before the static constructor body. In each door nSwitchCount matches the
	    // hash array length (13 and 6), so change both together. The hashes come from
	    // string.GetHashCode, whose values are not guaranteed stable across runtimes. The six
	    // entries end with the usual closing entry of type 0 with null data.
	    resource = new SGridWorldResource()
	    {
		    apSettings = new SGridWorldSetting[]
		    {
			    new SGridWorldSetting()
			    {
				    // A new uint[3] is filled with zeros, so all three colour components are 0.
				    pData = new SGridWorldBackGroundColour()
				    {
				    anColourRGB = new uint[3],
				    },
				    nType = (uint)SGridWorldStyle.BACKGROUND_COLOUR,
			    },
			    new SGridWorldSetting()
			    {
				    pData = new SGridWorldLightingSetting()
				    {
				    nLightingIndex = 0,
				    },
				    nType = (uint)SGridWorldStyle.LIGHTING_SETTINGS,
			    },
			    new SGridWorldSetting()
			    {
	
				    pData = new SGridWorldLevelStyleSetting()
				    {
					    nStyle = (uint)SGridWorldLevelStyle.OUTSIDE_RIGHTTOP,
				    },
				    nType = (uint)SGridWorldStyle.LEVEL_STYLE,
			    },
			    new SGridWorldSetting()
			    {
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
				    pData = null,
				    nType = 0,
			    },
		    },
	    };
	}
}
} // TelviLin
