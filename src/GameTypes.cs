using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	// Program icons and costants for TelviLin

	public enum ETileType
		{
		/// <summary>
		/// Values run in sequence from zero, so a new tile type added anywhere but the end shifts
		/// the number of every type after it.
		/// </summary>
		ETT_NORMAL = 0,
		ETT_WALL,
		ETT_WATER,					// Flat water
		ETT_WATER_EDGE,				// Wavy water
		ETT_WATER_BRIDGE,			// Wooden bridge over water
		ETT_DEATH,
		ETT_HELP,
		ETT_EXIT,
		ETT_DEEP_SNOW,
		/// <summary>
		/// Keeps slot 9 taken, so ETT_SWITCH stays 10 and the later types keep their numbers.
		/// </summary>
		ETT_NOT_USED,
		ETT_SWITCH,					// Foot switch
		ETT_WALL_NO_SHADOW,			// Wall without wall shadow
		ETT_PICKUP,					// Pickup tile for collecting items
		}

	/// <summary>
	/// Every value is set by hand and the numbers do not follow the listed order. Reordering lines
	/// changes nothing, but a new type must take an unused number.
	/// </summary>
	public enum EGridObjectType
		{
		EGOT_NONE = 0,

		// Environmental Objects

		EGOT_SOLID_BLOCK = 1,			// Solid block
		EGOT_SHAPED_BLOCK = 35,			// Solid block in an irregular shape
		EGOT_METAL_BLOCK = 22,			// Metal block, impervious to fires
		EGOT_ICE_BLOCK = 3,				// Standard ice block
		EGOT_SNOW_BLOCK = 4,			// Standard snow block
		EGOT_ROLLING_BLOCK = 6,			// Special rolling block
		EGOT_DYNAMITE_BLOCK = 7,		// Rolling block with dynamite added
		EGOT_EXPLODABLE_BLOCK = 18,		// Exploadable block, destroyed by monster dynamite
		EGOT_SNOWMAN_BLOCK = 17,		// Snowman, smashable during thaw sequence
		EGOT_HINT_BLOCK = 19,			// Hint sign that explains basic gameplay
		EGOT_BASIC_DOOR = 20,			// A door
		EGOT_FOOT_SWITCH = 21,			// Floor button to switch something
		EGOT_BOUNCY_BLOCK = 23,			// Block with a springy surface
		EGOT_CAGE_BLOCK = 24,			// Cage containing an humanoid friend
		EGOT_PICKUP_BLOCK = 13,			// Immovable block with collectable items
		EGOT_PICKUP_OBJECT = 37,		// Collectable objects that can be picked up
		EGOT_PRESENT_BLOCK = 38,		// Christmas presents that can be moved
		EGOT_EXTRALIFE_BLOCK = 25,		// Extra life block (hidden in snow)

		// Characters

		EGOT_PLAYER = 2,				// Player character
		EGOT_ICE_VENT = 28,				// Grid-attached ice vent pointed in a chosen direction
		EGOT_BASIC_ENEMY = 5,			// Basic enemy character
		EGOT_SHOOTER_ENEMY = 8,			// Enemy character that fires tranq darts from afar
		EGOT_DYNO_ENEMY = 10,			// Enemy character that can throw dynamite at the player
		EGOT_FLAMER_ENEMY = 12,			// Enemy characer that can set things on fire
		EGOT_ICEMAN_ENEMY = 16,			// Enemy characer that can freeze things
		EGOT_FROZEN_CHARACTER_BLOCK = 14,// Player or enemy inside an ice block

		// General Projectiles

		EGOT_TRANQUILISER_DART = 9,		// Shot of tranq thrown by Shooter enemy
		EGOT_ICE_BALL = 32,				// Non-targeting iceball, ice-vent projectile
		EGOT_THROWN_DYNAMITE = 11,		// Dynamite thrown by an Dyno enemy

		// Boss Entities

		EGOT_BOSS_DOZEY = 26,			// Boss character Dozey
		EGOT_BOSS_FLAMER = 27,			// Boss character Flamer
		EGOT_BOSS_THRASHER = 29,		// Boss character Thrasher
		EGOT_BOSS_ICEY = 30,			// Boss character Icey
		EGOT_FIRE_VENT = 31,			// Grid-attached fire vent pointed in a chosen direction
		EGOT_BOSS_FINAL = 33,			// Final Boss character (Real Identity)
		EGOT_BOSS_THROWN_DYNAMITE = 34,	// Multi-explosion dynamite thrown by Thrasher Boss

		// Puzzle Mode Items

		EGOT_MULTIPLIER_BLOCK = 15,		// Puzzle-mode block that multiplies things
		EGOT_SHAPE_PUZZLE_BLOCK = 36,	// Puzzle-mode block with irregular shape

		// Setting types under the names some level files give them (not object types)

		End = (int)EGridWorldSettingType.EGWS_NONE, BackGroundColour = (int)EGridWorldSettingType.EGWS_BACKGROUND_COLOUR,
		SwitchControl = (int)EGridWorldSettingType.EGWS_DOOR, Lighting = (int)EGridWorldSettingType.EGWS_LIGHTING,
		LevelStyle = (int)EGridWorldSettingType.EGWS_LEVEL_STYLE, WaterLevel = (int)EGridWorldSettingType.EGWS_WATER_LEVEL,
		
		/// <summary>
		/// One past the highest value in use (38, EGOT_PRESENT_BLOCK). A new type should take 39
		/// and this should become 40, so arrays sized by it still cover every type.
		/// </summary>
		EMAX_GRID_OBJECT_TYPES = 39
		}

	/// <summary>
	/// Bit flags, so groups combine with bitwise OR and are tested with AND.
	/// </summary>
	public enum EGridWorldParticleGroup	// Particle group types
		{
		EGWPG_NONE			= 0,
		EGWPG_DEFAULT		= 1 << 0,
		EGWPG_FREEZABLE		= 1 << 1,
		EGWPG_HUD			= 1 << 2,
		/// <summary>
		/// Sets all 31 low bits. This covers every group flag while staying a positive int, because
		/// the sign bit is left clear.
		/// </summary>
		EGWPG_ALL			= 0x7FFFFFFF
		}

	/// <summary>
	/// Bit flags like the particle groups, so one light can belong to several groups.
	/// </summary>
	public enum EGridWorldLightGroup	// Light group types
		{
		EGWLG_NONE		= 0,
		EGWLG_DEFAULT	= 1 << 0,
		EGWLG_SHADOW	= 1 << 1,
		EGWLG_FROZEN	= 1 << 2
		}

	public enum EGridWorldSettingType
		{
		EGWS_NONE = 0,				// None
		EGWS_BACKGROUND_COLOUR,		// Colour of the grid background
		EGWS_SURFACE_OBJECT,		// Surface object
		EGWS_CAMERA,				// Standard camera
		EGWS_LEVEL_MANAGER,			// Level manager data
		EGWS_SPAWN_POINT,			// Player character spawning location
		EGWS_AMBIENT_SOUND,			// Ambient sound effect and its parameters
		EGWS_DOOR,					// Door setting
		EGWS_LEVEL_SIZE,			// Size of the level in tiles
		EGWS_OBJECT_SET,			// Set of objects to use
		EGWS_LIGHTING,				// Background colour and fog level
		EGWS_MUSIC,					// Background music track
		EGWS_LEVEL_STYLE,			// Level style parameters
		EGWS_WATER_LEVEL,
		EGWS_OBJECT					// Grid object
		}
		
	/// <summary>
	/// Non-negative values match a zero-based player index from 0 to 3. Any negative value means
	/// the user is not a player.
	/// </summary>
	public enum EGridObjectUser						// The user of a grid object via ray cast
		{
		EGOU_NONE			= -2,					// None
		EGOU_ENEMY			= -1,					// Enemy
		EGOU_PLAYER_1		= 0,					// Player 1
		EGOU_PLAYER_2		= 1,					// Player 2
		EGOU_PLAYER_3		= 2,					// Player 3
		EGOU_PLAYER_4		= 3,					// Player 4
		EGOU_MAX									// Number of players
		}

	public enum ELevelPack
		{
		ARTIC_ADVENTURES = 0,
		POLARS_MELTDOWN
		}

	public enum ELifeLostIcon
		{
		ELLI_STANDARD = 0,
		ELLI_BOSS_BATTLE,
		EMAX_LIFE_LOST_ICONS
		}

	public enum ELightAnimationType
		{
		ELAT_NONE = 0,
		ELAT_FLICKER
		}

	public enum EMusicTrack
		{
		/// <summary>
		/// EMAX_MUSIC_TRACKS follows this -1, so it comes out as 0.
		/// </summary>
		EMUSIC_NONE = -1,
		EMAX_MUSIC_TRACKS
		}

	public enum EStageGrades
		{
		/// <summary>
		/// With NONE at -1, the real grades A, B and C take 0, 1 and 2, and EMAX_GRADES is 3.
		/// </summary>
		EGRADE_NONE = -1,
		EGRADE_A,
		EGRADE_B,
		EGRADE_C,
		EMAX_GRADES
		}

	public enum ESurfaceObjectType
		{
		ESOT_STATIC = 0,
		ESOT_FLOATING,
		ESOT_ANIMATED,
		ESOT_MANUAL
		}

	public enum EResourcePool										// Resource Pools Types
		{
		ERESPOOL_GLOBAL	= 0,									// Global pool (all non-asset)
		ERESPOOL_INSTR	= 1,									// Pool for memory instrumentation
		ERESPOOL_MAIN	= 2										// Main pool (level etc.)
		,EMAX_RESOURCE_POOLS
		};

	public enum EResourceBlockState			// Resource Block Load State
		{
		ERBS_NOT_LOADED,	// Not loaded at all
		ERBS_LOADING,		// In the process of loading
		ERBS_LOADED,		// Loaded all ok
		ERBS_FILE_NOT_FOUND	// File was not found on disk
		};

	public enum EResourcesBlockID			// Resource Block Type
		{
		/// <summary>
		/// With NONE at -1, the real blocks count from 0, and the final entry gives their count.
		/// </summary>
		ERES_NONE = -1,
		ERES_GLOBAL	= 0,
		ERES_LEVEL,
		ERES_LEVEL_SETTINGS,
		ERES_LANGUAGE,
		ERES_LEVELS,
		ERES_TUTORIALS,
		ERES_STORY,
		ERES_SPLASH_SCREENS,
		ERES_CONCEPTART,
		ERES_MUSIC,
		ERES_LEVELS_SET,
		ERES_LEVEL_PICS,

		// Keep this entry last
		EMAX_RESOURCE_BLOCKS,

		// No front-end blocks in this game, so CStateBasicLoading's EU front-end step never applies
		ERBID_EU_FRONT_END = ERES_NONE,
		ERBID_FRONT_END = ERES_NONE
		};

	public enum UILanguage
	{
		English = 0,
		French,
		German,
		Italian,
		Spanish,
		American,
		Japanese,
		Korean
	}

	public enum UIStringID
	{
		RESID1 = 0,
		RESID2,
		RESID3,
		RESID4,
		RESID5,
		RESID6,
		RESID7,
		RESID8,
		RESID9,
		RESID10,
		RESID11,
		RESID12,
		RESID13,
		RESID14,
		RESID15,
		RESID16,
		RESID17,
		RESID18,
		RESID19,
		RESID20,
		RESID21,
		RESID22,
		RESID23,
		RESID24,
		RESID25,
		RESID26,
		RESID27,
		RESID28,
		RESID29,
		RESID30,
		RESID31,
		RESID32,
		RESID33,
		RESID34,
		RESID35,
		RESID36,
		RESID37,
		RESID38,
		RESID39,
		RESID40,
		RESID41,
		RESID42,
		RESID43,
		RESID44,
		RESID45,
		RESID46,
		RESID47,
		RESID48,
		RESID49,
		RESID50,
		RESID51,
		RESID52,
		RESID53,
		RESID54,
		RESID55,
		RESID56,
		RESID57,
		RESID58,
		RESID59,
		RESID60,
		RESID61,
		RESID62,
		RESID63,
		RESID64,
		RESID65,
		RESID66,
		RESID67 = 67,
		RESID68,
		RESID69 = 70,
		RESID70,
		RESID71,
		RESID72,
		RESID73,
		RESID74,
		RESID75,
		RESID76
	}

	public enum ETouchIcons
	{
		ETI_ARROW_LEFT = 0,
		ETI_ARROW_RIGHT,
		ETI_ARROW_UP,
		ETI_ARROW_DOWN,
		ETI_CANCEL,
		ETI_ICE_BREAK,
		ETI_DYNAMITE,

		// Keep this entry last
		EMAX_TOUCH_ICONS,
		/// <summary>
		/// Set explicitly after the count, so it does not change EMAX_TOUCH_ICONS, which stays 7.
		/// </summary>
		ETI_NONE = -1	// Used when initialising the hilite
	}

	internal enum ELogicalInputMapping
	{
	// Keep this aligned to PSM, System Event, Menu Input. Used for fast lookup.

		ELCE_SYSTEM_CONTINUE = 0,	// Select Button = EBB_SYSTEM_CONTINUE
		ELCE_SYSTEM_BACK,			// Cancel Button = EBB_SYSTEM_BACK
		ELCE_MENU_NEXT,				// Right Stick OR Right D-Pad OR L Trigger = EBB_MENU_NEXT
		ELCE_MENU_PREV,				// Left Stick OR Left D-Pad OR R Trigger = EBB_MENU_PREV
		ELCE_MENU_BACK,				// Cancel Button = EBB_MENU_BACK
		ELCE_MENU_INCREASE,			// Up Stick OR Up D-Pad = Menu - EBB_MENU_INCREASE
		ELCE_MENU_DECREASE,		// Down Stick OR Down D-Pad = Menu - EBB_MENU_DECREASE
		ELCE_LSTICK_Y,			// Left Stick UP & Down - EBB_LSTICK_Y

		/// <summary>
		/// Equals the number of mappings above, 8. It stays correct only while new entries go
		/// before it.
		/// </summary>
		ELCE_COUNT

	}

	public struct SPlayerControlMap
	{
		public uint nInputAnalogUpDown;
		public uint nInputAnalogLeftRight;
		public uint nInputDPadUp;
		public uint nInputDPadDown;
		public uint nInputDPadLeft;
		public uint nInputDPadRight;
		public uint nInputButtonPush;
	}

	//
	// *** Puzzle Mode Data Structures ***
	//

	public enum EPuzzleMapFloorStyles
	{
		EPMFS_STANDARD = 0,			// Standard floor, grey/white
		EPMFS_BOAT,					// Boat
		EPMFS_DOCKS,				// Wooden docks
		EPMFS_OILRIG,				// Oil platform
		EMAX_FLOOR_STYLES
	}

	// *** Puzzle Mode Structures ***
	// This is database for puzzle free play high scores
	// what to store for each puzzle level

	public struct SPuzzleLevelPlayInfo
	{
		public uint nNumberOfMoves;	// number of moves made
		public float fTimeTaken;	// Time taken
		public float fBestRunTime;	// Best time taken/fastest
	}

	//
	// *** Collectable Enums ***
	//

	public enum EPickupType
	{
		EPT_FREEZE = 0,
		EPT_TIME_PLUS,
		EPT_X2,
		EPT_FISH
	}

	//
	// *** Player State ***
	//

	public enum EPlayerState
	{
		EPS_ACTIVE = 0,
		EPS_AVAILABLE,
		EPS_UNAVAILABLE,
		EPS_DEAD
	}

	//
	// Save game infomation
	//

	public enum ESaveGameType
	{
		ESAVEGAME_OPTIONS	= 0,		// Global options
		ESAVEGAME_STORYMODE,			// Story mode progress
		ESAVEGAME_PUZZLEMODE,			// Puzzle mode progress
		ESAVEGAME_STATS,				// Stat mags progress
		ESAVEGAME_SURVIVORMODE,			// Survior mode progress
		ESAVEGAME_TUTORIALS,			// Tutorials viewed
		ESAVEGAME_PURCHASES,			// Purchased items

		/// <summary>
		/// Fixed at 4 rather than counted from the list. Adding or removing entries above does not
		/// change it.
		/// </summary>
		EMAX_SAVEGAME_TYPES = 4 // NOTE. Defined like this as save chunk count isn't affected by other chunks
	}

	public enum EPuzzleModeCompletionType
	{
		/// <summary>
		/// Starts at 0 by default, so a zero-initialised value means nothing to display.
		/// </summary>
		EPMCT_NONE,					// There isn't any puzzle mode completion to display
		EPMCT_ALL_UNLOCKED,			// All puzzle are unlocked
		EPMCT_ALL_COMPLETED,		// All puzzle completed
		EPMCT_ALL_STARS,			// All stars awarded for all puzzles

		EMAX_COMPLETION_TYPES
	}

	public enum EPanelPictureSpriteType
	{
		EPPST_STORY_STAGE_CLEAR = 0,
		EPPST_TIME_UP,
		EPPST_LIFE_LOST,
		EPPST_PUZZLE_SOLVED,
		EPPST_SURVIVOR_FINISHED,
		EPPST_PUZZLE_ALL_STARS
	}

	public struct SCollision
	{
		public Vector3 vIntersection;
		public Vector3 vNormal;
		public float fDistance;
		public uint nFaceDataId;
		public uint nSubObject;
	}

	public struct SObjectFootprintInfo
	{
		public uint nShapeHash;
		public SGridFootprintData pData;
	}

	public struct SHelpBarProfileItem
	{
		public uint		m_nButtonID;
		public uint		m_nTextID;
	}

	// Particle groups, and information for cleaning up ready for new stage load

	public struct SLevelParticleInstance
	{
		public uint nHash;
		public SParticleEffect pEffect;
		public Matrix4 mPos;
	}

	//
	// Structures used for resource loading at contruction
	//

	public struct STranquiliserDartResourceData
	{
		public SParticleEffect	pTrailPFX;			// Tranq dart trail particle effect
		public SParticleEffect	pExplodePFX;		// Tranq dart explode particle effect
		public SSoundEffect		pFireSFX;			// Tranq dart fires sound effect
		public SSoundEffect		pFlySFX;			// Tranq dart fles sound effect
		public SSoundEffect		pHitSFX;			// Tranq dart hits something sound effect
	}

	public struct SThrownDynamiteResourceData
	{
		public SParticleEffect	pFusePFX;			// Thrown Dynamite Fuse particle effect, lit
		public SParticleEffect	pExplodePFX;		// Thrown Dynamite explode particle effect
		public STexture			pShadowTexture;		// Thrown Dynamite shadow texture
		public SSoundEffect		pThrownSFX;			// Thrown Dynamite Ball thrown sound effect
		public SSoundEffect		pExplodeSFX;		// Thrown Dynamite explode sound effect
	}

	public struct SSnowmanBlockResourceData
	{
		public SSoundEffect		pBreakSFX;			// Snowman break sound effect
		public SParticleEffect	pBreakPFX;			// Snowman break particle effect
		public SParticleEffect	pSparklePFX;		// Snowman block sparkle particle effect
	}

	public struct SFootSwitchResourceData
	{
		public uint				nType;				// Type of switch
		public int				nTime;				// How long until it switches back
		public SSoundEffect		pDownSFX;			// Foot switch down sound effect
		public SSoundEffect		pUpSFX;				// Foot switch up sound effect
		public SSoundEffect		pTimerSFX;			// Foot switch timer sound effect
	}

	public struct SRollingBlockResourceData
	{
		public SSoundEffect		pRollSFX;			// Rolling block roll sound effect
		public SParticleEffect	pRollPFX;			// Rolling block roll particles
		public SSoundEffect		pRollStopSFX;		// Block Spins to a stop sound effect
		public SSoundEffect		pRollStartSFX;		// Block Pushed sound effect
	}

	public struct SGridWorldAction
	{
		/// <summary>
		/// The action position uses polar coordinates, while the object position below uses world
		/// coordinates. The two pairs must not be mixed.
		/// </summary>
		public int				nPolarPosX;			// Position of action in polar cs
		public int				nPolarPosZ;
		public CGridObject		pObject;			// Object performing the action
		public int				nObjectPosX;		// Position of object in world cs
		public int				nObjectPosZ;
	}

}
