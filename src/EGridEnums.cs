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
		EGOF_NONBLOCKING	= 1 << 9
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
	};
}
