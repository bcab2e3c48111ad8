/*
 * Holds fixed configuration for a run of grid-world puzzle levels. Each class exposes one static
 * SGridWorldResource whose apSettings array pairs a numeric nType tag with a pData object carrying
 * that setting's values. The pairings used here are consistent: 1 with a background colour, 7 with
 * switch control, 10 with lighting, 12 with level style and 13 with water level. Every array
 * closes with an entry whose pData is null and whose nType is 0. All values are built by static
 * initializers when each class is first used, and no methods are involved.
 */
namespace TelviLin
{
	/// <summary>
	/// Level 125 is the only level here that links doors to switches; its two private static fields
	/// are built first and then referenced from the resource array.
	/// </summary>
	public class GWLD_Puzzle_Level_125
	{
		/// <summary>
		/// Door and switch identifiers are uint casts of string.GetHashCode on block names,
		/// computed at type initialization, so whatever matches them against blocks must hash the
		/// same names the same way within the same process. nSwitchCount is 1, matching the
		/// one-element anSwitchHashes array; keep the count and the array length in step when
		/// adding switches.
		/// </summary>
		static SSwitchControlSettings Door1 = new SSwitchControlSettings(){nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(), nSwitchCount = 1, anSwitchHashes = new uint[]{ (uint)"BLOCK_SWITCHBLOCK 4".GetHashCode() }};
		/// <summary>
		/// Same shape as Door1: one named door block driven by one named switch block.
		/// </summary>
		static SSwitchControlSettings Door2 = new SSwitchControlSettings(){nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(), nSwitchCount = 1, anSwitchHashes = new uint[]{ (uint)"BLOCK_SWITCHBLOCK 14".GetHashCode() }};

	/// <summary>
	/// Static field initializers run in textual order, so Door1 and Door2 are already set when this
	/// array is built; moving them below this field would leave pData null in both type 7 entries.
	/// </summary>
	public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0},nType = 12},
					new SGridWorldSetting(){pData = Door1, nType = 7},
					new SGridWorldSetting(){pData = Door2, nType = 7},
					new SGridWorldSetting(){pData = new SGridWorldWaterLevelSetting(){nWaterLevel = 1}, nType = 13},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_126
	{

		/// <summary>
		/// Carries only style and water level, with no lighting entry.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 6}, nType = 12},
					new SGridWorldSetting(){pData = new SGridWorldWaterLevelSetting(){nWaterLevel = 1}, nType = 13},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_127
	{
		/// <summary>
		/// Water level comes before style here, unlike level 125, so a given setting type does not
		/// sit at the same index in every level.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldWaterLevelSetting(){nWaterLevel = 1}, nType = 13},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_128
	{
		/// <summary>
		/// Lighting index 1 with style 5 and no water level entry, giving three entries including
		/// the closing null one.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 5}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_129
	{
		/// <summary>
		/// Uses lighting index 2 together with style 6.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 2}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 6}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_130
	{
		/// <summary>
		/// Lighting index 2 again, this time with style 4.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 2}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 4}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_131
	{
		/// <summary>
		/// Same lighting as level 128 but with style 4.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 4}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_132
	{
		/// <summary>
		/// Lighting index 1 with style 0, matching the style of level 125.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_133
	{
		/// <summary>
		/// Lighting index 1 with style 3.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 3}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_134
	{
		/// <summary>
		/// From level 134 onward each array opens with a type 1 background colour, given as a
		/// three-element uint array of 0, 0 and 128.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 2}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_135
	{
		/// <summary>
		/// Same background and lighting as level 134, with style 6.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 6}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_136
	{
		/// <summary>
		/// Same values as level 137, yet each class constructs its own setting objects, so changing
		/// one level's settings at runtime leaves the other unchanged.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 4}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_137
	{
		/// <summary>
		/// Duplicate of level 136's settings.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 4}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_138
	{

		/// <summary>
		/// Levels 138 to 140 add a water level entry after the style entry, giving five entries
		/// counting the closing null one.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 5}, nType = 12},
					new SGridWorldSetting(){pData = new SGridWorldWaterLevelSetting(){nWaterLevel = 1}, nType = 13},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_139
	{

		/// <summary>
		/// Identical content to level 140, again with separately constructed objects.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0}, nType = 12},
					new SGridWorldSetting(){pData = new SGridWorldWaterLevelSetting(){nWaterLevel = 1}, nType = 13},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_140
	{

		/// <summary>
		/// Identical content to level 139.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0}, nType = 12},
					new SGridWorldSetting(){pData = new SGridWorldWaterLevelSetting(){nWaterLevel = 1}, nType = 13},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_141
	{
		/// <summary>
		/// Drops the water level entry again: background, lighting, style and the closing entry.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}

	public class GWLD_Puzzle_Level_142
	{
		/// <summary>
		/// Same four entries as level 141, ending with the null pData and type 0 entry like every
		/// other array here.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource() { apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting(){pData = new SGridWorldBackGroundColour(){anColourRGB = new uint[]{0,0,128}}, nType = 1},
					new SGridWorldSetting(){pData = new SGridWorldLightingSetting(){nLightingIndex = 1}, nType = 10},
					new SGridWorldSetting(){pData = new SGridWorldLevelStyleSetting(){nStyle = 0}, nType = 12},
					new SGridWorldSetting(){pData = null, nType = 0}
				} };
	}
}
