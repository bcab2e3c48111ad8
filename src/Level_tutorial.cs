/*
 * Declares fixed configuration tables for a series of puzzle levels. Each class has one public
 * static resource whose apSettings array pairs a payload object (pData) with a
 * GGridWorldSettingType tag (nType) that names the kind of payload. The payloads cover
 * door-to-switch links, lighting index, level style, surface shape, object set, background colour
 * and water level. Door links store object and switch names as numbers, hashed with
 * string.GetHashCode when the class is initialized. Every list ends with a NO_MORE_SETTINGS entry
 * whose pData is null, and each private door field is used only by the resource in its own class.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D.Animator;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace TelviLin
{
    /// <summary>
    /// This level has one door worked by a single switch, plus lighting and style, so its list
    /// holds four entries including the terminator.
    /// </summary>
    public class GWLD_Puzzle_Level_002
    {
		/// <summary>
		/// Ties the object whose name hashes from "BLOCK_DOOR" to the switch names in
		/// anSwitchHashes. In every door setting in this file nSwitchCount equals the array length
		/// (here 1 and 1), so adding a switch to the array means raising the count as well. The
		/// (uint) cast keeps the bits of a negative int hash instead of throwing, because casts are
		/// unchecked by default. A name compared against these values has to be hashed the same way
		/// to match.
		/// </summary>
		private static SSwitchControlSettings Door1 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 1,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBEAR".GetHashCode(),
			},
		};

        /// <summary>
        /// Static field initializers run in textual order, so Door1, declared above, is already
        /// built when this array is filled. If resource were moved above Door1, the first entry's
        /// pData would be captured as null.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {   
                new SGridWorldSetting
                {
					// The payload's type follows nType: a DESTRUCTABLE_DOOR entry carries an
					// SSwitchControlSettings, while the LIGHTING_TYPE and LEVEL_STYLE entries
					// below carry their own setting objects.
					pData = Door1,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 2},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	/// <summary>
	/// Keeps the same door name as the previous level, but the door now lists two switches, and the
	/// list has no lighting entry.
	/// </summary>
	public class GWLD_Puzzle_Level_003
    {
		/// <summary>
		/// The whole string is hashed, so "BLOCK_SWITCHBEAR" and "BLOCK_SWITCHBEAR 1" give separate
		/// values even though they differ only by the " 1" suffix. Two hashes means nSwitchCount is
		/// 2.
		/// </summary>
		private static SSwitchControlSettings Door1 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 2,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBEAR".GetHashCode(),
				(uint)"BLOCK_SWITCHBEAR 1".GetHashCode(),
			},
		};

        /// <summary>
        /// The null-payload NO_MORE_SETTINGS entry comes last here, as in every list in this file,
        /// so new settings belong above it.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {   
                new SGridWorldSetting
                {
					// This Door1 is this class's own private static field. It is separate from the
					// field of the same name in the other level classes.
					pData = Door1,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_UNDERWATER},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_004
    {
		/// <summary>
		/// The two switch hashes come from different names, "BLOCK_SWITCHBEAR" and
		/// "BLOCK_SWITCHTOGGLE", so one door can list switches of different names. nSwitchCount 2
		/// matches the two array elements.
		/// </summary>
		private static SSwitchControlSettings Door1 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 2,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBEAR".GetHashCode(),
				(uint)"BLOCK_SWITCHTOGGLE".GetHashCode(),
			},
		};

        /// <summary>
        /// Same layout as the second-level class (door, lighting, big style, terminator), but with
        /// lighting index 1 instead of 2.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {   
                new SGridWorldSetting
                {
					// In these first door levels the door entry leads the list, while the
					// ninth-level class puts its doors after lighting and style. The position of a
					// door in the array therefore differs between levels.
					pData = Door1,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_005
    {
		/// <summary>
		/// A single switch, named "BLOCK_SWITCHBLOCK", so nSwitchCount is 1.
		/// </summary>
		private static SSwitchControlSettings Door1 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 1,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
			},
		};

        /// <summary>
        /// Apart from the door's switch, this list matches the previous class entry for entry:
        /// lighting index 1, big style, then the terminator.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {   
                new SGridWorldSetting
                {
					pData = Door1,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	/// <summary>
	/// Levels without doors declare no private SSwitchControlSettings field. Their resource depends
	/// on nothing else in the class, so field order is not a concern.
	/// </summary>
	public class GWLD_Puzzle_Level_006
    {
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {
                new SGridWorldSetting() 
                { 
                    // Each payload here is created inline, so every resource gets its own instance
                    // rather than sharing one with another level.
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_UNDERWATER},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_007
    {
        /// <summary>
        /// The shortest list in the file has two entries: a style setting and the terminator, with
        /// no lighting entry.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_UNDERWATER},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_008
    {
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
                new SGridWorldSetting() 
                { 
                    // Lighting index 1, as in most levels, combined with the sparse snow style
                    // below.
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_SNOW_SPARSE},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	/// <summary>
	/// Four separate doors, each with its own switch settings, all placed in one resource list.
	/// </summary>
	public class GWLD_Puzzle_Level_009
    {
		/// <summary>
		/// The pairing follows the strings, not the field numbers. Door1 links "BLOCK_DOOR" to
		/// "BLOCK_SWITCHBLOCK 1", while Door3 links "BLOCK_DOOR 1" to "BLOCK_SWITCHBLOCK".
		/// </summary>
		private static SSwitchControlSettings Door1 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 1,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
			},
		};

		/// <summary>
		/// Links "BLOCK_DOOR 2" to "BLOCK_SWITCHBLOCK 2", with a count of 1 for its one-element
		/// array.
		/// </summary>
		private static SSwitchControlSettings Door2 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR 2".GetHashCode(),
			nSwitchCount = 1,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(),
			},
		};

		/// <summary>
		/// This field holds "BLOCK_DOOR 1", so field names and name suffixes do not line up. Go by
		/// the strings when changing which switch opens which door.
		/// </summary>
		private static SSwitchControlSettings Door3 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
			nSwitchCount = 1,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
			},
		};

		/// <summary>
		/// This door lists three switch names, "BLOCK_SWITCHBLOCK 3" to "5", so nSwitchCount is 3.
		/// Across the four doors all six switch names are distinct, so no switch name appears under
		/// two doors.
		/// </summary>
		private static SSwitchControlSettings Door4 = new SSwitchControlSettings
		{ 
			nObjectHash = (uint)"BLOCK_DOOR 3".GetHashCode(),
			nSwitchCount = 3,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 5".GetHashCode(),
			},
		};

        /// <summary>
        /// All four door fields are declared above, so they are already built when this seven-entry
        /// list, terminator included, is filled.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {   
                new SGridWorldSetting() 
                { 
                    // Here lighting and style come before the four door entries, the opposite
                    // order from the earlier door levels.
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_UNDERWATER },
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting()
                { 
					pData = Door1,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting()
                { 
					pData = Door2,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting()
                { 
					pData = Door3,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
				new SGridWorldSetting()
                { 
					pData = Door4,
					nType = GGridWorldSettingType.DESTRUCTABLE_DOOR,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }
    
	public class GWLD_Puzzle_Level_010
    {
        /// <summary>
        /// The same lighting index 1 and big style as the fourth-level class, without its door
        /// entry.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex=1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_011
    {
        /// <summary>
        /// The literal 0 for nStyle compiles even if the field is an enum, because C# converts the
        /// constant 0 to any enum type. The other levels name a GGridWorldStyleType member instead.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
                new SGridWorldSetting() 
                { 
                    // Lighting index 1 with a style given by number, as set below.
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = 0},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }
	
	public class GWLD_Puzzle_Level_012
    {
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
                new SGridWorldSetting() 
                { 
                    // Lighting index 1 combined with the water style.
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_WATER},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	/// <summary>
	/// Adds a surface shape and an object set to the usual lighting and style settings.
	/// </summary>
	public class GWLD_Puzzle_Level_013
    {
        /// <summary>
        /// Five entries: surface, object set, lighting, grass style and the terminator.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
				new SGridWorldSetting() 
                { 
                    // The shape is chosen by nShapeHash while pShape is left null. The inner nType
                    // is an ESurfaceObjectType value describing the object, separate from the outer
                    // setting's nType.
                    pData = new SSurfaceObjectInfo()
					{ 
						pShape = null,
						nShapeHash = GGridWorldShapes.LEVEL_SURFACE_SLOPE_FORWARD,
						nType = (uint)ESurfaceObjectType.ESOT_ANIMATED,
						nSizeX = 18,
						nSizeZ = 10,
						vModelOffset = new Vector3(0.0f, 0.0f, 0.0f),
					},
                    nType = GGridWorldSettingType.LEVEL_SURFACE,
                },
				new SGridWorldSetting() 
                { 
                    pData = new SGridWorldObjectSet() { nObjectSet = 1},
                    nType = GGridWorldSettingType.LEVEL_OBJECT_SET,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_GRASS},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_014
    {
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
				new SGridWorldSetting() 
                { 
                    // Takes the same form as the surface in the thirteenth-level class, with a
                    // null pShape and a shape chosen by hash. Here the backward slope is used and
                    // nSizeX is 11 instead of 18, while nSizeZ stays 10.
                    pData = new SSurfaceObjectInfo()
					{ 
						pShape = null,
						nShapeHash = GGridWorldShapes.LEVEL_SURFACE_SLOPE_BACKWARD,
						nType = (uint)ESurfaceObjectType.ESOT_ANIMATED,
						nSizeX = 11,
						nSizeZ = 10,
						vModelOffset = new Vector3(0.0f, 0.0f, 0.0f),
					},
                    nType = GGridWorldSettingType.LEVEL_SURFACE,
                },
				new SGridWorldSetting() 
                { 
                    pData = new SGridWorldObjectSet() { nObjectSet = 1},
                    nType = GGridWorldSettingType.LEVEL_OBJECT_SET,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_GRASS},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_015
    {
        /// <summary>
        /// The same settings as the second-level class without its door: lighting index 2 and big
        /// style.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 2},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_016
    {
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
				new SGridWorldSetting() 
                { 
                    // Field for field this matches the surface in the thirteenth-level class:
                    // forward slope, animated, 18 by 10, zero offset.
                    pData = new SSurfaceObjectInfo()
					{ 
						pShape = null,
						nShapeHash = GGridWorldShapes.LEVEL_SURFACE_SLOPE_FORWARD,
						nType = (uint)ESurfaceObjectType.ESOT_ANIMATED,
						nSizeX = 18,
						nSizeZ = 10,
						vModelOffset = new Vector3(0.0f, 0.0f, 0.0f),
					},
                    nType = GGridWorldSettingType.LEVEL_SURFACE,
                },
				new SGridWorldSetting() 
                { 
                    pData = new SGridWorldObjectSet() { nObjectSet = 1},
                    nType = GGridWorldSettingType.LEVEL_OBJECT_SET,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_GRASS},
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_017
    {
        /// <summary>
        /// Five entries, and the only list in the file with a WATER_LEVEL setting (value 1), placed
        /// after lighting and style.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
				new SGridWorldSetting() 
                { 
                    // The colour is an array of three uint components, all 128 here. Its length of
                    // three follows the RGB in the field name.
                    pData = new SGridWorldBackGroundColour() 
					{
						anColourRGB = new uint[] {128,128,128},
					},
                    nType = GGridWorldSettingType.BACKGROUND_COLOUR,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG },
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldWaterLevelSetting()
					{
						nWaterLevel = 1,
					},
                    nType = GGridWorldSettingType.WATER_LEVEL,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }

	public class GWLD_Puzzle_Level_018
    {
        /// <summary>
        /// The same background colour, lighting and big style as the seventeenth-level class, but
        /// without the water level entry, so the list has four entries.
        /// </summary>
        public static SGridWorldResource resource = new SGridWorldResource
        {
            apSettings = new SGridWorldSetting[]
            {  
                new SGridWorldSetting() 
                { 
                    // A separate array instance with the same three values of 128. It is not
                    // shared with the previous level's colour array.
                    pData = new SGridWorldBackGroundColour() 
					{
						anColourRGB = new uint[] {128,128,128},
					},
                    nType = GGridWorldSettingType.BACKGROUND_COLOUR,
                },
                new SGridWorldSetting() 
                { 
                    pData = new SGridWorldLightingSetting() {nLightingIndex = 1},
                    nType = GGridWorldSettingType.LIGHTING_TYPE,
                },
                new SGridWorldSetting()
                { 
                    pData = new SGridWorldLevelStyleSetting(){ nStyle = GGridWorldStyleType.LEVEL_STYLE_BIG },
                    nType = GGridWorldSettingType.LEVEL_STYLE,
                },
                new SGridWorldSetting() 
                { 
                    pData = null,
                    nType = GGridWorldSettingType.NO_MORE_SETTINGS,
                },
            },
        };
    }
	
}
