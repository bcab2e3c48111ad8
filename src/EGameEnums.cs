/*
 * Enumerations shared by gameplay, the HUD, language and mode selection, and the front end. Most
 * of them end with an EMAX_ or _COUNT member whose value equals the number of members before it.
 * EGameCompleteFlags is the only set built from distinct bits, so its values can be combined.
 */
namespace TelviLin
{
	// Player Controls
	public enum EControls
	{
		ELE_EXIT  = 0,

		/// <summary>
		/// Each player block holds nine controls in the same order, so a player's control is P1's
		/// value plus 9 × (player − 1); for example, P3 left is 2 + 9 × 2 = 20.
		/// </summary>
		ELE_P1_START  = 1, 
		ELE_P1_LEFT = 2,
		ELE_P1_RIGHT = 3,
		ELE_P1_UP = 4,
		ELE_P1_DOWN = 5,
		ELE_P1_PUSH = 6,
		ELE_P1_LR_ANALOG = 7,
		ELE_P1_UD_ANALOG = 8,     
		ELE_P1_BACK = 9,

		ELE_P2_START  = 10, 
		ELE_P2_LEFT = 11,
		ELE_P2_RIGHT = 12,
		ELE_P2_UP = 13,
		ELE_P2_DOWN = 14,
		ELE_P2_PUSH = 15,
		ELE_P2_LR_ANALOG = 16,
		ELE_P2_UD_ANALOG = 17,     
		ELE_P2_BACK = 18,

		ELE_P3_START  = 19, 
		ELE_P3_LEFT = 20,
		ELE_P3_RIGHT = 21,
		ELE_P3_UP = 22,
		ELE_P3_DOWN = 23,
		ELE_P3_PUSH = 24,
		ELE_P3_LR_ANALOG = 25,
		ELE_P3_UD_ANALOG = 26,     
		ELE_P3_BACK = 27,

		ELE_P4_START  = 28, 
		ELE_P4_LEFT = 29,
		ELE_P4_RIGHT = 30,
		ELE_P4_UP = 31,
		ELE_P4_DOWN = 32,
		ELE_P4_PUSH = 33,
		ELE_P4_LR_ANALOG = 34,
		ELE_P4_UD_ANALOG = 35,     
		ELE_P4_BACK = 36,
		
		/// <summary>
		/// Members without values count on from the last explicit one, so ELE_MENU_LEFT is 37 and
		/// ELE_MENU_RIGHT is 38.
		/// </summary>
		ELE_MENU_LEFT,
		ELE_MENU_RIGHT,
		ELE_MENU_UP,
		ELE_MENU_DOWN,
		ELE_MENU_SELECT,
		ELE_MENU_BACK,
		ELE_MENU_SWITCH,
		ELE_MENU_LEADERBOARD,
		ELE_HOW_TO_NEXT,
		ELE_HOW_TO_PREV,
		ELE_PAUSE_GAME,
		ELE_UNDO,
		ELE_DEBUG_MENU,
		ELE_LEVEL_SELECT,
	   
		/// <summary>
		/// The P2 to P4 menu blocks have seven entries each, with no select, back or previous-page
		/// members of their own.
		/// </summary>
		ELE_P2_MENU_LEFT,
		ELE_P2_MENU_RIGHT,
		ELE_P2_MENU_UP,
		ELE_P2_MENU_DOWN,
		ELE_P2_HOW_TO_NEXT,
		ELE_P2_MENU_SWITCH,
		ELE_P2_MENU_LEADERBOARD,
		
		ELE_P3_MENU_LEFT,
		ELE_P3_MENU_RIGHT,
		ELE_P3_MENU_UP,
		ELE_P3_MENU_DOWN,
		ELE_P3_HOW_TO_NEXT,
		ELE_P3_MENU_SWITCH,
		ELE_P3_MENU_LEADERBOARD,
		
		ELE_P4_MENU_LEFT,
		ELE_P4_MENU_RIGHT,
		ELE_P4_MENU_UP,
		ELE_P4_MENU_DOWN,
		ELE_P4_HOW_TO_NEXT,
		ELE_P4_MENU_SWITCH,
		ELE_P4_MENU_LEADERBOARD,
		
		ELE_MOUSE_BUTTON,
		ELE_MOUSE_X,
		ELE_MOUSE_Y,
		
		/// <summary>
		/// Equals 75, the number of controls before it.
		/// </summary>
		ELE_COUNT
	};      
	                      
	//Decal Enumerations
	public enum EDecalTypes
	{
		EDECAL_SCORCH_MARK = 0,
		EDECAL_DROP_SHADOW,
		EDECAL_BLOCK_SHADOW,
		EDECAL_BLOCK_GLOW,
		EDECAL_DYNO_TARGET,
		EDECAL_ICE_BLOCK_GLOW,
		EDECAL_PAW,
		/// <summary>
		/// Equals 7, the number of decal types.
		/// </summary>
		EMAX_DECAL_TYPES
	};
	//difficulty levels 
	public enum EDifficultyLevel
	{ 
		EDL_EASY = 0,
		EDL_NORMAL,
		EDL_HARD,
		EDL_VERY_HARD,
		EMAX_DIFFICULTY_LEVELS
	};

    public enum EFootSwitchType
    {
        EFST_ONE_TIME=0,
        EFST_HOLD_DOWN,
        EFST_TOGGLE,
        EFST_TIMED
    };
	
	//chapter complete flags
	public enum EGameCompleteFlags
	{
		/// <summary>
		/// Each flag is its own bit, so one result can hold several; complete for the first time
		/// with the next chapter unlocked is 1 | 2 | 4 = 7.
		/// </summary>
		EGCF_CHAPTER_COMPLETE = 1 << 0,
		EGCF_CHAPTER_COMPLETE_FIRST_TIME = 1 << 1,
		EGCF_NEXT_CHAPTER_UNLOCKED = 1 << 2,
		EGCF_NEW_CHAPTER_HIGHSCORE = 1 << 3,
		EGCF_STORY_COMPLETE = 1 << 4,
		EGCF_INSANE_UNLOCKED = 1 << 5
	}	

	public enum EGameHUDParticles
	{
		EGH_PFX_POINTS_GREEN,
		EGH_PFX_POINTS_YELLOW,
		EGH_PFX_POINTS_RED,
		EMAX_GAMEHUD_PFX
	};

	public enum EGameHUDSFX
	{
		EGH_SFX_SCORE_X1,
		EGH_SFX_SCORE_X2,
		EGH_SFX_SCORE_X3,
		EGH_SFX_SCORE_X4,
		EGH_SFX_SCORE_X5,
		EGH_SFX_POINTS_ADD,
		EGH_SFX_CONTINUE,
		EGH_SFX_GAME_OVER,
		EGH_SFX_PLAYER_DIES,
		EGH_SFX_PLAYER_RESPAWN,
		EGH_SFX_EXIT_APPEARS,
		EGH_SFX_BLOCKS_FALL,
		EGH_SFX_CELEBRATE,
		EGH_SFX_FREEZE_START,
		EGH_SFX_FREEZE_LOOP,
		EGH_SFX_FREEZE_END,
		EMAX_GAMEHUD_SFX
	};	

	public enum EGameHUDTextures
	{ 
		EGH_TEX_SCORE_PANEL,
		EGH_TEX_TIME_PANEL,
		EGH_TEX_ARROW,
		EGH_TEX_SNOWMAN,
		EGH_TEX_CAGE,
		EGH_TEX_IGLOO,
		EMAX_GAMEHUD_TEXTURES
	}

	public enum EGameHUDCountItems
	{ 
		EGHCI_SNOWMAN,
		EGHCI_IGLOO,
		EGHCI_CAGE,
		EMAX_GAMEHUD_COUNT_ITEMS
	}

	public enum EGameLanguage
	{ 
		ELANG_ENGLISH = 0,
		ELANG_AMERICAN,
		ELANG_FRENCH,
		ELANG_ITALIAN,
		ELANG_GERMAN,
		ELANG_SPANISH,
		ELANG_COUNT
	}

	public enum EGameMode
	{ 
		EGAMEMODE_STORY = 0,
		EGAMEMODE_SINGLE_LEVEL,
		EGAMEMODE_MULTIPLAYER,
		EGAMEMODE_PUZZLE,
		EGAMEMODE_SURVIVAL
	}

	public enum EGradeStampType
	{ 
		EGST_A = 0,
		EGST_B,
		EGST_C,
		EMAX_GRADE_STAMP_TYPES
	}

	// Front-end sounds, in the order of SFrontEndResources.apSounds
	public enum EFrontEndSFX
	{
		EFE_SWIPE = 0,
		EFE_SELECT,
		EFE_BACK,
		EFE_CROWD_POS
	}

    public enum EBackgroundPropType
    {
        EBPT_NORMAL,
        EBPT_CAMPFIRE,
        EBPT_ICETRUCK,
        EBPT_SCROLLING_BACKGROUND,
        EBPT_ANIMATED,
        EBPT_DAMAGEABLE
    }
}
