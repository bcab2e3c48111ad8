/*
 * Plain data containers for level resources, with no behaviour of their own. SLevelsResource
 * gathers the story, puzzle, style and survivor settings. SStoryModeInfo holds the chapters, each
 * chapter has a boss stage plus ordinary stages, and each stage pairs an SLevel with its
 * grid-world settings. Counts such as nNumberOfChapters and nNumberOfStages are stored next to
 * their arrays rather than taken from Length.
 */
using Galbenor;

namespace TelviLin
{
	public class SStoryModeStageSaveData
	{
		public int nHighScore;
		public byte nSnowmenDestroyed;
		public byte nBearsFreed;
		public byte nBestCombo;
		public byte nBuildingsDestroyed;
	};
	
	public class SStoryModeChapterSaveData
	{
		public uint bCompleted;
	};
	
	public class SStoryModeSaveData
	{
		public uint nTotalChapters;
		public uint nTotalStages;
		public uint nDifficultyLevels;
	};
	
	public class SStoryModeStageInfo
	{
		public SLevel pLevelResource;
		public SGridWorldResource pLevelSettings;
		public int[] anScoreGrades;
		/// <summary>
		/// The generator, snowman and cage counts start at 0 unless set.
		/// </summary>
		public int nNumberOfGenerators = 0;
		public int nNumberOfSnowmen = 0;
		public int nNumberOfCages = 0;
	};
	
	public class SStoryModeBossStageInfo
	{
		public char[] pIntroStory;
		public SLevel pLevelResource;
		public SGridWorldResource pLevelSettings;
	};
	
	public class SStoryModeChapterInfo
	{
		public char[] pIntroStory;
		public char[] pOutroStory;
		public STexture pFEPanelTexture;
		public uint nChapterNameID;									// E.g. Factory
		public uint nChapterNumberNameID;							// E.g. Chapter Three
		public SStoryModeBossStageInfo pBossStage;		// "fight the boss
		public uint nNumberOfStages;									// e.g. No. of stages
		public SStoryModeStageInfo[] apStages;			// E.g. CFactory1
	};

	public class SStoryModeInfo
	{
		// Spec...
		public float[] fTimerMultiplier;
		
		public uint nNumberOfChapters;
		public SStoryModeChapterInfo[] apChapters;
	};
 
	public class SLevelList
	{
		public uint nNumberOfLevels;
		public char[] apLevelResources;
	};
	
	public class SLevelStyleSettings
	{
		public int nMusicTrackID;
		public int nAmbientSoundID;
		public STexture pGameOverPic;
		public uint nPuzzleMapStyle;
		public STexture pStoryIcon;
		public STexture pLevelWinIcon;
		public SSoundEffect pFootstepSFX;
	};
	
	public class SLevelStyles
	{
		public uint nNumberOfStyles;
		public SLevelStyleSettings[] apStyles;
	};
	
	public class SLevelsResource
	{
		public SStoryModeInfo pStoryMode;
		public SPuzzleModeSettings pPuzzleMode;
		public SLevelStyles pStyles;
		public SSurvivorModeResources pSurvivorMode;
	};

	public class SLevelsSetResource
	{
		public uint nLevelCount;
		public SLevel[] apLevels;
	};
	
	/// <summary>
	/// Lists its levels as strings, whereas SLevelsSetResource holds SLevel objects directly.
	/// </summary>
	public class SLevelsSetResourceNew
	{
		public uint nLevelCount;
		public string[] apLevels;
	};
}
