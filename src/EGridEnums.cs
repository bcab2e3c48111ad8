namespace TelviLin
{
	// Grid specific enumerations
	public enum EGridDir
	{
		/// <summary>
		/// Powers of two, so directions combine as a mask, e.g. LEFT | UP = 5.
		/// </summary>
		EGD_NONE = 0,	    
		EGD_LEFT = 1,
		EGD_RIGHT = 2,
		EGD_UP = 4,
		EGD_DOWN = 8
	};
	
	public enum EGridObjectFilter
	{
		/// <summary>
		/// Bit filter; combine kinds to match several, e.g. BLOCK | WALL = 9.
		/// </summary>
		EGOF_BLOCK 			= 1 << 0,
		EGOF_ENEMY 			= 1 << 1,
		EGOF_PLAYER 		= 1 << 2 ,
		EGOF_WALL 			= 1 << 3,
		EGOF_TALL   		= 1 << 4,
		EGOF_OUTOFBOUNDS	= 1 << 5,
		EGOF_HARMFUL		= 1 << 6,
		EGOF_BOSS			= 1 << 7,
		EGOF_PUSHABLE		= 1 << 8,
		EGOF_NONBLOCKING	= 1 << 9,

		// Names the player code uses for the same bits
		EFILT_CAN_PUSH			= EGOF_PLAYER,
		EFILT_CAN_BE_PUSHED		= EGOF_PUSHABLE,
		EFILT_SLIDING_BLOCK		= EGOF_BLOCK,
		EFILT_COLLISION_MASK	= EGOF_NONBLOCKING,
		EFILT_CAN_HIT_PLAYER	= EGOF_ENEMY,
		EFILT_DEADLY_OBJECT		= EGOF_HARMFUL
	};

	// Object collision flags, tested against a grid object's filter (EGridObjectFilter bits)
	public enum EGridObjectCollisionFlags
	{
		EGOCF_WALL			= (int)EGridObjectFilter.EGOF_WALL,
		EGOCF_GAP			= (int)EGridObjectFilter.EGOF_OUTOFBOUNDS,
		EGOCF_SPAWN			= (int)EGridObjectFilter.EGOF_ENEMY,			// Spawned enemy
		EGOCF_BOSS			= (int)EGridObjectFilter.EGOF_BOSS,
		EGOCF_FOOTSWITCH	= (int)EGridObjectFilter.EGOF_NONBLOCKING,	// On a square without blocking it
		EGOCF_NOKILL		= (int)(EGridObjectFilter.EGOF_BLOCK | EGridObjectFilter.EGOF_WALL | EGridObjectFilter.EGOF_BOSS)	// Not removed by a spawning player
	};

	public enum EGridObjectHitFlags
	{
		/// <summary>
		/// Hit flags are bits and can be set together on one hit.
		/// </summary>
		EGOHF_NO_POINTS= 1 << 0,
		EGOHF_FLAME= 1 << 1,
		EGOHF_EXPLOSION= 1 << 2,
		EGOHF_ICE= 1 << 3,
		EGOHF_SQUASHED = 1 << 4,
		EGOHF_BARREL = 1 << 5,
		EGOHF_EXPANDING_TERRAIN = EGOHF_EXPLOSION,
	};

	// Hit flags under the names the player code uses (EGridObjectHitFlags bits)
	public enum EGridHitFlags
	{
		EGHF_SILENT				= (int)EGridObjectHitFlags.EGOHF_NO_POINTS,
		EGHF_KILL_FIRE			= (int)EGridObjectHitFlags.EGOHF_FLAME,
		EGHF_KILL_BURN			= (int)EGridObjectHitFlags.EGOHF_EXPLOSION,
		EGHF_KILL_ENEMY			= (int)EGridObjectHitFlags.EGOHF_ICE,
		EGHF_NO_DEATH_EFFECT	= (int)EGridObjectHitFlags.EGOHF_SQUASHED
	};

	// Index of a grid axis in m_anGridPos / m_afLocalOffset
	public enum EGridDim
	{
		EGRIDDIM_X = 0,
		EGRIDDIM_Z = 1
	};

	// Direction flags of the grid look-ups (nDirFlags), as EGridDir gives them
	public enum EGridCollisionFlags
	{
		EGCF_DIR_LEFT	= (int)EGridDir.EGD_LEFT,
		EGCF_DIR_RIGHT	= (int)EGridDir.EGD_RIGHT,
		EGCF_DIR_UP		= (int)EGridDir.EGD_UP,
		EGCF_DIR_DOWN	= (int)EGridDir.EGD_DOWN
	};

	// Distance argument of the grid look-ups: the next square
	public enum EGetGridFlag
	{
		ENOCREATE_NONULL = 1
	};

	// Light group a grid object's shape is drawn in (EGridWorldLightGroup bits)
	public enum EGridObjectDrawChannel
	{
		EGODC_DEFAULT		= (int)EGridWorldLightGroup.EGWLG_DEFAULT,
		EGODC_DROP_SHADOW	= (int)EGridWorldLightGroup.EGWLG_SHADOW,
		EGODC_IN_ICE_BLOCK	= (int)EGridWorldLightGroup.EGWLG_FROZEN
	};

	// Tile marker types of CFG_TileMarkerInfo, in its order: the ETileType each marker sets
	public enum ETileMarkerType
	{
		MARKER_NONE				= (int)ETileType.ETT_NORMAL,			// End of list
		MARKER_IGLOO			= (int)ETileType.ETT_WALL,
		MARKER_TRUCK			= (int)ETileType.ETT_WATER,
		MARKER_CAMPSITE			= (int)ETileType.ETT_WATER_EDGE,
		MARKER_ICELIFTHANDLES	= (int)ETileType.ETT_WATER_BRIDGE,
		MARKER_MAMMOTHHEAD		= (int)ETileType.ETT_DEATH,
		MARKER_ICECAVEHOLE		= (int)ETileType.ETT_HELP,
		MARKER_ROCK				= (int)ETileType.ETT_EXIT,
		MARKER_DOOR				= (int)ETileType.ETT_DEEP_SNOW,
		MARKER_DROPSHIP			= (int)ETileType.ETT_NOT_USED		// Grid extents and camera markers
	};

	// Grid object types of CFG_GridObject_Puzzles (uint eType): the EGridObjectType each creates
	public static class SGridObjectType
	{
		public const uint PUZZLE_TILEBASIC					= (uint)EGridObjectType.EGOT_SOLID_BLOCK;
		public const uint PUZZLE_PLAYER						= (uint)EGridObjectType.EGOT_PLAYER;
		public const uint PUZZLE_BLOCK_SOLID_STD			= (uint)EGridObjectType.EGOT_ICE_BLOCK;
		public const uint PUZZLE_BLOCK_SOLID_SNOW			= (uint)EGridObjectType.EGOT_SNOW_BLOCK;
		public const uint PUZZLE_BLOCK_ROLLING				= (uint)EGridObjectType.EGOT_ROLLING_BLOCK;
		public const uint PUZZLE_BLOCK_DYNAMITE				= (uint)EGridObjectType.EGOT_DYNAMITE_BLOCK;
		public const uint PUZZLE_PICKUP_STANDARD			= (uint)EGridObjectType.EGOT_PICKUP_OBJECT;
		public const uint PUZZLE_BLOCK_SOLID_BREAKABLE		= (uint)EGridObjectType.EGOT_EXPLODABLE_BLOCK;
		public const uint PUZZLE_BLOCK_HINT					= (uint)EGridObjectType.EGOT_HINT_BLOCK;
		public const uint PUZZLE_FIXTURE_BASIC_DOOR			= (uint)EGridObjectType.EGOT_BASIC_DOOR;
		public const uint PUZZLE_FIXTURE_PRESSUREPAD		= (uint)EGridObjectType.EGOT_FOOT_SWITCH;
		public const uint PUZZLE_BLOCK_SLIDING				= (uint)EGridObjectType.EGOT_METAL_BLOCK;
		public const uint PUZZLE_BLOCK_SLIDING_FLATBED		= (uint)EGridObjectType.EGOT_METAL_BLOCK;
		public const uint PUZZLE_BLOCK_SLIDING_FLATBED_EXIT	= (uint)EGridObjectType.EGOT_METAL_BLOCK;
	}
}
