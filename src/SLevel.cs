/*
 * Plain data classes for level content and grid-world settings, plus many enums and constant
 * tables. The tables give alternative names for EGridWorldSettingType values and for level style
 * indices, as used by level files. Most members are public fields with no logic, so readers fill
 * and interpret them elsewhere. Several names share one value, for example BACKGROUND_COLOUR,
 * pBackGroundColour and SETTING_BGCOLOUR. Any of them can be compared interchangeably against a
 * stored uint setting type.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// pData is typed as object, so readers must cast it to whatever the entry's type calls for.
	/// </summary>
	public class SGridObjectTypeInfo
	{
	public uint		eType;

	public Galbenor.SShape pShape;
	public object pData;
	};

	public class SGridObjectSettings
	{
	public uint		nObjectHash;
	};

	public class SLevelShapeInstance
	{
	public uint		nHash;
	public Galbenor.SShape	pShape;
	public Matrix4		mPos;
	};

	/// <summary>
	/// Each count is stored beside its array as a separate field.
	/// </summary>
	public class SLevel
	{
	public uint						nShapeCount;
	public SLevelShapeInstance[]	apShapeInstances;
	public uint						nParticleCount;
	public SLevelParticleInstance[]	apParticleInstances;
	};

	public class SGridObjectTypeInfoList
	{
	/// <summary>
	/// Links to another list, so lists can form a chain through pBaseList.
	/// </summary>
	public SGridObjectTypeInfoList	pBaseList;
	public SGridObjectTypeInfo[]           aInfo;
	};

	public class SGridObjectTypeInfoSet
	{
	public uint						nObjectTypeListCount;
	public SGridObjectTypeInfoList[] apTypeInfoLists;
	};

	// ======================================

	public class SGridWorldBackGroundColour
	{
		/// <summary>
		/// Colour components are kept as a uint array rather than a fixed struct.
		/// </summary>
		public uint[] anColourRGB;
	};

	public class SGridWorldAmbientSound
	{
		public uint nAmbientSoundIndex;
	};

	public class SGridWorldLightingSetting
	{
		public uint nLightingIndex;
	};

	public class SGridWorldLevelSize
	{
		public uint nSizeX;
		public uint nSizeZ;
	};

	public class SGridWorldObjectSet
	{
		public uint nObjectSet;

		public const uint PUZZLE_LEVELSET1 = 1;
	};

	public class SGridWorldMusicSetting
	{
		public int nTrackID;
	};

	public class SGridWorldLevelStyleSetting
	{
		public uint nStyle;

		// Level style names used by some level files (indexes into CFG_LevelStyles, see below)
		public const uint STYLE_EMPTY = 0, STYLE_CIRCUIT = 1, STYLE_L2 = 2;
		/// <summary>
		/// LevelStyle_Snow and LevelStyle_Easy both equal 0, so for that value Enum.ToString may
		/// return either name.
		/// </summary>
		public enum ELevelStyle { LevelStyle_Snow = 0, LevelStyle_Easy = 0, LevelStyle_Ocean = 1, LevelStyle_Mechanical = 2 }
	};

	public class SGridWorldWaterLevelSetting
	{
		public uint nWaterLevel;
	};

	public class SGridWorldSetting
	{
	/// <summary>
	/// Kept as a uint, so it compares against the uint constants below after casting the EType
	/// members.
	/// </summary>
	public uint nType;

	public object		pData;

	// Setting type names used by some level files (values of EGridWorldSettingType)
	public enum EType
		{
		/// <summary>
		/// nNONE and END are two names for EGWS_NONE, as are END_OF_SETTINGS and NO_MORE_SETTINGS
		/// further down.
		/// </summary>
		nNONE = (int)EGridWorldSettingType.EGWS_NONE, END = (int)EGridWorldSettingType.EGWS_NONE,
		pBackGroundColour = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR, BACKGROUND_COLOUR = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
		pSwitchControlDoor = (int)EGridWorldSettingType.EGWS_DOOR,
		pLightingIndex = (int)EGridWorldSettingType.EGWS_LIGHTING, LIGHT_SETTINGS_INDEX = (int)EGridWorldSettingType.EGWS_LIGHTING,
		pLevelStyle = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE, LEVEL_STYLE = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE,
		pWaterLevel = (int)EGridWorldSettingType.EGWS_WATER_LEVEL
		}
	};

	public class SGridWorldResource
	{
	public SGridWorldSetting[] apSettings;

	/// <summary>
	/// SETTING_TIME is another name for EGWS_LEVEL_MANAGER.
	/// </summary>
	public const uint SETTING_NULL = (uint)EGridWorldSettingType.EGWS_NONE, SETTING_BGCOLOUR = (uint)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
		SETTING_TIME = (uint)EGridWorldSettingType.EGWS_LEVEL_MANAGER, SETTING_LIGHTING = (uint)EGridWorldSettingType.EGWS_LIGHTING,
		SETTING_LEVELSTYLE = (uint)EGridWorldSettingType.EGWS_LEVEL_STYLE, SETTING_WATERLEVEL = (uint)EGridWorldSettingType.EGWS_WATER_LEVEL;
	};

	// ======================================
	// The names that some level files give setting types and level styles. A setting type is an
	// EGridWorldSettingType value (switch control settings are read under EGWS_DOOR). A level style
	// indexes CFG_LevelStyles: 0 icy wastes (snow, ice), 1 boat (ocean, water; every level with a
	// surface object and object set 1), 2 truck, 3 oil rig, 4 snowy trees, 5 night forest,
	// 6 container port. A style name with no counterpart there takes the default style 0.

	public enum ELevelStyles { styleNone = 0, styleSnow = 0, styleIce = 0, styleJelly = 0, styleCorridors = 0, styleWater = 1 }

	public enum EStyle { SNOW = 0 }

	public class MyLevels { public enum STYLE_TYPE { SNOW = 0 } }

	/// <summary>
	/// Every member is 0, so any two of them compare equal.
	/// </summary>
	public enum SGridWorldLevelStyle { INSIDE = 0, OUTSIDE_LEFT = 0, OUTSIDE_RIGHT = 0, OUTSIDE_TOP = 0, OUTSIDE_LEFTTOP = 0, OUTSIDE_RIGHTTOP = 0 }

	public static class GGridWorldStyleType
	{
		/// <summary>
		/// Every name here resolves to style index 0 or 1.
		/// </summary>
		public const uint LEVEL_STYLE_BIG = 0, LEVEL_STYLE_SNOW_SPARSE = 0, LEVEL_STYLE_UNDERWATER = 1, LEVEL_STYLE_WATER = 1, LEVEL_STYLE_GRASS = 1;
	}

	public enum SGridWorldStyle
		{
		BACKGROUND_COLOUR = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR, SWITCH_CONTROL = (int)EGridWorldSettingType.EGWS_DOOR,
		LIGHTING_SETTINGS = (int)EGridWorldSettingType.EGWS_LIGHTING, LEVEL_STYLE = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE,
		WATER_LEVEL = (int)EGridWorldSettingType.EGWS_WATER_LEVEL
		}

	public enum EGridWorldPropertyID
		{
		NULL_PROPERTY = (int)EGridWorldSettingType.EGWS_NONE, BACKGROUND_COLOUR = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
		LIGHTING_SETTING = (int)EGridWorldSettingType.EGWS_LIGHTING, LEVEL_STYLE = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE
		}

	public class ReadWriteLevelObjData
	{
		public enum SETTING_TYPES
			{
			END_OF_SETTINGS = (int)EGridWorldSettingType.EGWS_NONE, SET_BACKGROUND_COLOUR = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
			SET_LIGHTING_COLOUR = (int)EGridWorldSettingType.EGWS_LIGHTING, SET_LEVEL_STYLE = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE
			}
	}

	public enum GridWorldObjectDefines
		{
		eGWR_GRID_SETTING_BACKGROUND_COLOUR = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
		/// <summary>
		/// USER_DATA names the surface object setting and CUSTOM_DATA names the door setting.
		/// </summary>
		eGWR_GRID_SETTING_USER_DATA = (int)EGridWorldSettingType.EGWS_SURFACE_OBJECT,
		eGWR_GRID_SETTING_LEVEL_SETTINGS = (int)EGridWorldSettingType.EGWS_LEVEL_MANAGER,
		eGWR_GRID_SETTING_CUSTOM_DATA = (int)EGridWorldSettingType.EGWS_DOOR,
		eGWR_GRID_SETTING_OBJECTSET = (int)EGridWorldSettingType.EGWS_OBJECT_SET,
		eGWR_GRID_SETTING_LIGHTING = (int)EGridWorldSettingType.EGWS_LIGHTING,
		eGWR_GRID_SETTING_LEVEL_STYLE = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE,
		/// <summary>
		/// Unlike the other members, these are literal numbers rather than EGridWorldSettingType
		/// values.
		/// </summary>
		eGWR_STYLE_TYPE_1 = 1, eGWR_STYLE_TYPE_3 = 3, eGWR_STYLE_TYPE_6 = 6
		}

	public static class GGridWorldSettingType
	{
		public const uint NO_MORE_SETTINGS = (uint)EGridWorldSettingType.EGWS_NONE, BACKGROUND_COLOUR = (uint)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
			LEVEL_SURFACE = (uint)EGridWorldSettingType.EGWS_SURFACE_OBJECT, DESTRUCTABLE_DOOR = (uint)EGridWorldSettingType.EGWS_DOOR,
			LEVEL_OBJECT_SET = (uint)EGridWorldSettingType.EGWS_OBJECT_SET, LIGHTING_TYPE = (uint)EGridWorldSettingType.EGWS_LIGHTING,
			LEVEL_STYLE = (uint)EGridWorldSettingType.EGWS_LEVEL_STYLE, WATER_LEVEL = (uint)EGridWorldSettingType.EGWS_WATER_LEVEL;
	}

	public static class GWLD_ObjectSetup
	{
		public const uint SETTING_OSET = (uint)EGridWorldSettingType.EGWS_OBJECT_SET;
	}

	// Surface object settings (SSurfaceObjectInfo): nType is an ESurfaceObjectType (2 in every
	// numbered level), nShapeHash the MoaiHash of the surface shape; the slopes are the 18x10 and
	// the second 11x10 surface that the numbered levels use.
	public static class GWLD_SurfaceObject
	{
		/// <summary>
		/// TYPE_STATIC is an ESurfaceObjectType value, for the nType field of the surface settings.
		/// </summary>
		public const uint SETTING_SURFACE_INFO = (uint)EGridWorldSettingType.EGWS_SURFACE_OBJECT, TYPE_STATIC = (uint)ESurfaceObjectType.ESOT_STATIC;
	}

	public static class GGridWorldShapes
	{
		/// <summary>
		/// These are literal uint constants and are not computed from anything here.
		/// </summary>
		public const uint LEVEL_SURFACE_SLOPE_FORWARD = 3244385242, LEVEL_SURFACE_SLOPE_BACKWARD = 2566419501;
	}
}
