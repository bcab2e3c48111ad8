/*
 * Builds, once, the single puzzle-mode settings table that other code reads through
 * CFG_PuzzleMode.resource. The table holds a five-entry trial list, eleven star thresholds for
 * unlocking groups of levels, and 150 per-level records. Each record ties a play slot in aLevels
 * to a level-data block name and slot, a picture block name and index, the resource object of one
 * level class, and a pair of move limits and a pair of time limits named grade A and grade B. The
 * static constructor does all the work: it fills a local SPuzzleModeSettings and assigns it to
 * resource as its last step. The class has no methods, and the table is built the first time any
 * static member of CFG_PuzzleMode is used.
 */
namespace TelviLin
{
	// extra level data, such as 'grade' info, and which blocks to load for each level
	public class CFG_PuzzleMode
	{
		/// <summary>
		/// Holds the finished table and stays unset until the static constructor's final
		/// assignment. C# runs the static constructor before the first access to a static member,
		/// so callers in other classes see the table complete. The field is public and writable, so
		/// whatever object it holds when read is what callers get.
		/// </summary>
		public static SPuzzleModeSettings resource;
		
		/// <summary>
		/// Runs at most once, before the first use of any static member of this class. Building the
		/// table reads the resource field of each level class named below, which runs that class's
		/// own initialisation first. If any of that throws, callers get a
		/// TypeInitializationException, and later accesses to CFG_PuzzleMode fail the same way for
		/// the rest of the process.
		/// </summary>
		static CFG_PuzzleMode()
		{
			// Everything is filled into this local and handed to resource only at the end. Other
			// threads wait for a static constructor to finish before they read a static field, so
			// they never see a partial table. Only code run from inside this constructor on the
			// same thread could read resource while it is still unset.
			SPuzzleModeSettings settings = new SPuzzleModeSettings();
			
			// define which levels trial mode uses
			settings.pTrialModeInfo = new SPuzzleModeTrialModeInfo();
			// This count is a separate literal from the array on the next line, so adding or
			// removing a trial level means changing both. Here 5 matches the five values listed.
			settings.pTrialModeInfo.nTrialLevelCount = 5;
			// Five unsigned values in ascending order with no gaps, one per trial level, matching
			// nTrialLevelCount above.
			settings.pTrialModeInfo.anTrialLevels = new uint[]{ 1, 2, 3, 4, 5 };
			
			// define when groups of levels should be unlocked, in increments of stars unlocked
			settings.pGroupUnlockInfo = new SPuzzleModeLevelGroupsInfo();
			// There is one group per threshold in anStarUnlockCount below. That array holds 11
			// values, so the count and the array length agree, and changing one means changing the
			// other.
			settings.pGroupUnlockInfo.nGroupCount = 11;
			// With 5 levels per group and the 11 groups above, the grouping numbers cover 5 × 11 =
			// 55 level slots.
			settings.pGroupUnlockInfo.nLevelsPerGroup = 5;
			// Thresholds rise by 5 per group, so group g, counting from 0, has threshold 5 × g.
			// The first group's threshold is 0, the fourth's (index 3) is 15 and the last (index
			// 10) is 50.
			settings.pGroupUnlockInfo.anStarUnlockCount = new uint[]{ 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
			
			// how many levels to include in Puzzle Mode
			settings.nNumberOfLevels = 150;
			
			// level data
			settings.aLevels = new SPuzzleModeLevelSettings[150];

			/*
				LEVELS - set level resource block names and index - BLOCK 1 - 1,2,3,4,5
			*/

			settings.aLevels[0] = new SPuzzleModeLevelSettings();
			// aLevels is sized 150, the same as nNumberOfLevels, and the records that follow fill
			// indices 0 to 149 in order, so those two literals and the last index move together.
			// Slot 0 takes Levels_11 slot 1. In the Levels_11 to Levels_15 blocks the level class
			// number is 200 + (block − 11) × 10 + slot + 1; here that is 200 + 0 + 1 + 1 = 202.
			settings.aLevels[0].pResourceBlock = "Levels_11";
			settings.aLevels[0].nBlockIndex = 1;
			settings.aLevels[0].pPicBlock = "LevelPics_11";
			settings.aLevels[0].nPicIndex = 1;
			// Reads the static resource field of a separate level class, so that class is
			// initialised before its value is stored in this record.
			settings.aLevels[0].pLevelSettings = GWLD_Puzzle_Level_202.resource;
			// Each record in this table sets pMapData to null, so anything reading pMapData from
			// an entry built here gets null.
			settings.aLevels[0].pMapData = null;
			// Limits come in A and B pairs. In this record both move limits are 10, so the two
			// move grades coincide; in most other records the B limit is a few moves above the A
			// limit.
			settings.aLevels[0].nMovesGradeA = 10;
			settings.aLevels[0].nMovesGradeB = 10;
			// Time limits use the same A-then-B pairing; here A is 30 and B is 40, a gap of 10.
			settings.aLevels[0].fTimeGradeA = 30;
			settings.aLevels[0].fTimeGradeB = 40;

			// Levels_11 slot 2 gives level class 200 + 2 + 1 = 203. The picture index again equals
			// the slot. Move limits 20 and 22 differ by 2; time limits 25 and 30 differ by 5.
			settings.aLevels[1] = new SPuzzleModeLevelSettings();
			settings.aLevels[1].pResourceBlock = "Levels_11";
			settings.aLevels[1].nBlockIndex = 2;
			settings.aLevels[1].pPicBlock = "LevelPics_11";
			settings.aLevels[1].nPicIndex = 2;
			settings.aLevels[1].pLevelSettings = GWLD_Puzzle_Level_203.resource;
			settings.aLevels[1].pMapData = null;
			settings.aLevels[1].nMovesGradeA = 20;
			settings.aLevels[1].nMovesGradeB = 22;
			settings.aLevels[1].fTimeGradeA = 25;
			settings.aLevels[1].fTimeGradeB = 30;

			// Slot 3 gives 200 + 3 + 1 = 204. The moves allow a gap of 2 (10 to 12) and the time
			// limits a gap of 10 (20 to 30).
			settings.aLevels[2] = new SPuzzleModeLevelSettings();
			settings.aLevels[2].pResourceBlock = "Levels_11";
			settings.aLevels[2].nBlockIndex = 3;
			settings.aLevels[2].pPicBlock = "LevelPics_11";
			settings.aLevels[2].nPicIndex = 3;
			settings.aLevels[2].pLevelSettings = GWLD_Puzzle_Level_204.resource;
			settings.aLevels[2].pMapData = null;
			settings.aLevels[2].nMovesGradeA = 10;
			settings.aLevels[2].nMovesGradeB = 12;
			settings.aLevels[2].fTimeGradeA = 20;
			settings.aLevels[2].fTimeGradeB = 30;

			// Slot 4 gives 205. Moves run from 33 to 36 (gap 3) and time from 45 to 50 (gap 5).
			settings.aLevels[3] = new SPuzzleModeLevelSettings();
			settings.aLevels[3].pResourceBlock = "Levels_11";
			settings.aLevels[3].nBlockIndex = 4;
			settings.aLevels[3].pPicBlock = "LevelPics_11";
			settings.aLevels[3].nPicIndex = 4;
			settings.aLevels[3].pLevelSettings = GWLD_Puzzle_Level_205.resource;
			settings.aLevels[3].pMapData = null;
			settings.aLevels[3].nMovesGradeA = 33;
			settings.aLevels[3].nMovesGradeB = 36;
			settings.aLevels[3].fTimeGradeA = 45;
			settings.aLevels[3].fTimeGradeB = 50;


			// aLevels[4] takes Levels_11 slot 0, and 200 + 0 + 1 gives 201, while aLevels[0] to
			// aLevels[3] take slots 1 to 4. Play order in aLevels therefore need not follow slot
			// order within a block. Moves run 10 to 12 and time 30 to 40.
			settings.aLevels[4] = new SPuzzleModeLevelSettings();
			settings.aLevels[4].pResourceBlock = "Levels_11";
			settings.aLevels[4].nBlockIndex = 0;
			settings.aLevels[4].pPicBlock = "LevelPics_11";
			settings.aLevels[4].nPicIndex = 0;
			settings.aLevels[4].pLevelSettings = GWLD_Puzzle_Level_201.resource;
			settings.aLevels[4].pMapData = null;
			settings.aLevels[4].nMovesGradeA = 10;
			settings.aLevels[4].nMovesGradeB = 12;
			settings.aLevels[4].fTimeGradeA = 30;
			settings.aLevels[4].fTimeGradeB = 40;

			// From here the slot equals the aLevels index: slot 5 gives 206. This record has wide
			// limits, with moves 66 to 70 and time 100 to 110.
			settings.aLevels[5] = new SPuzzleModeLevelSettings();
			settings.aLevels[5].pResourceBlock = "Levels_11";
			settings.aLevels[5].nBlockIndex = 5;
			settings.aLevels[5].pPicBlock = "LevelPics_11";
			settings.aLevels[5].nPicIndex = 5;
			settings.aLevels[5].pLevelSettings = GWLD_Puzzle_Level_206.resource;
			settings.aLevels[5].pMapData = null;
			settings.aLevels[5].nMovesGradeA = 66;
			settings.aLevels[5].nMovesGradeB = 70;
			settings.aLevels[5].fTimeGradeA = 100;
			settings.aLevels[5].fTimeGradeB = 110;

			// Slot 6 gives 207. Both move limits are 19, so a single move count decides both
			// grades here; time runs 30 to 35.
			settings.aLevels[6] = new SPuzzleModeLevelSettings();
			settings.aLevels[6].pResourceBlock = "Levels_11";
			settings.aLevels[6].nBlockIndex = 6;
			settings.aLevels[6].pPicBlock = "LevelPics_11";
			settings.aLevels[6].nPicIndex = 6;
			settings.aLevels[6].pLevelSettings = GWLD_Puzzle_Level_207.resource;
			settings.aLevels[6].pMapData = null;
			settings.aLevels[6].nMovesGradeA = 19;
			settings.aLevels[6].nMovesGradeB = 19;
			settings.aLevels[6].fTimeGradeA = 30;
			settings.aLevels[6].fTimeGradeB = 35;

			// Slot 7 gives 208. Moves run 15 to 17; time 60 to 65 is high relative to the move
			// count.
			settings.aLevels[7] = new SPuzzleModeLevelSettings();
			settings.aLevels[7].pResourceBlock = "Levels_11";
			settings.aLevels[7].nBlockIndex = 7;
			settings.aLevels[7].pPicBlock = "LevelPics_11";
			settings.aLevels[7].nPicIndex = 7;
			settings.aLevels[7].pLevelSettings = GWLD_Puzzle_Level_208.resource;
			settings.aLevels[7].pMapData = null;
			settings.aLevels[7].nMovesGradeA = 15;
			settings.aLevels[7].nMovesGradeB = 17;
			settings.aLevels[7].fTimeGradeA = 60;
			settings.aLevels[7].fTimeGradeB = 65;

			// Slot 8 gives 209. Moves run 40 to 42 and time 80 to 90.
			settings.aLevels[8] = new SPuzzleModeLevelSettings();
			settings.aLevels[8].pResourceBlock = "Levels_11";
			settings.aLevels[8].nBlockIndex = 8;
			settings.aLevels[8].pPicBlock = "LevelPics_11";
			settings.aLevels[8].nPicIndex = 8;
			settings.aLevels[8].pLevelSettings = GWLD_Puzzle_Level_209.resource;
			settings.aLevels[8].pMapData = null;
			settings.aLevels[8].nMovesGradeA = 40;
			settings.aLevels[8].nMovesGradeB = 42;
			settings.aLevels[8].fTimeGradeA = 80;
			settings.aLevels[8].fTimeGradeB = 90;

			// Slot 9 gives 210 and completes Levels_11: aLevels[0] to aLevels[9] use each of its
			// slots 0 to 9 once. Moves run 39 to 41 and time 65 to 70.
			settings.aLevels[9] = new SPuzzleModeLevelSettings();
			settings.aLevels[9].pResourceBlock = "Levels_11";
			settings.aLevels[9].nBlockIndex = 9;
			settings.aLevels[9].pPicBlock = "LevelPics_11";
			settings.aLevels[9].nPicIndex = 9;
			settings.aLevels[9].pLevelSettings = GWLD_Puzzle_Level_210.resource;
			settings.aLevels[9].pMapData = null;
			settings.aLevels[9].nMovesGradeA = 39;
			settings.aLevels[9].nMovesGradeB = 41;
			settings.aLevels[9].fTimeGradeA = 65;
			settings.aLevels[9].fTimeGradeB = 70;

			/*
				LEVELS - set level resource block names and index - BLOCK 2 - 1,2,3,4,5
			*/
			
			settings.aLevels[10] = new SPuzzleModeLevelSettings();
			// Levels_12 slot 0 gives 200 + 10 + 0 + 1 = 211, and pictures in this block mostly
			// come from LevelPics_12 with the index equal to the slot. The move gap here is 18 (62
			// to 80), one of the widest in the table; time runs 120 to 140.
			settings.aLevels[10].pResourceBlock = "Levels_12";
			settings.aLevels[10].nBlockIndex = 0;
			settings.aLevels[10].pPicBlock = "LevelPics_12";
			settings.aLevels[10].nPicIndex = 0;
			settings.aLevels[10].pLevelSettings = GWLD_Puzzle_Level_211.resource;
			settings.aLevels[10].pMapData = null;
			settings.aLevels[10].nMovesGradeA = 62;
			settings.aLevels[10].nMovesGradeB = 80;
			settings.aLevels[10].fTimeGradeA = 120;
			settings.aLevels[10].fTimeGradeB = 140;

			// Slot 1 gives 212. Moves run 12 to 14 and time 30 to 35.
			settings.aLevels[11] = new SPuzzleModeLevelSettings();
			settings.aLevels[11].pResourceBlock = "Levels_12";
			settings.aLevels[11].nBlockIndex = 1;
			settings.aLevels[11].pPicBlock = "LevelPics_12";
			settings.aLevels[11].nPicIndex = 1;
			settings.aLevels[11].pLevelSettings = GWLD_Puzzle_Level_212.resource;
			settings.aLevels[11].pMapData = null;
			settings.aLevels[11].nMovesGradeA = 12;
			settings.aLevels[11].nMovesGradeB = 14;
			settings.aLevels[11].fTimeGradeA = 30;
			settings.aLevels[11].fTimeGradeB = 35;

			// Slot 2 gives 213. Moves run 30 to 35 and time 65 to 75.
			settings.aLevels[12] = new SPuzzleModeLevelSettings();
			settings.aLevels[12].pResourceBlock = "Levels_12";
			settings.aLevels[12].nBlockIndex = 2;
			settings.aLevels[12].pPicBlock = "LevelPics_12";
			settings.aLevels[12].nPicIndex = 2;
			settings.aLevels[12].pLevelSettings = GWLD_Puzzle_Level_213.resource;
			settings.aLevels[12].pMapData = null;
			settings.aLevels[12].nMovesGradeA = 30;
			settings.aLevels[12].nMovesGradeB = 35;
			settings.aLevels[12].fTimeGradeA = 65;
			settings.aLevels[12].fTimeGradeB = 75;

			// Slot 3 gives 214. This record has very high limits: 160 to 165 moves and 190 to 210
			// time.
			settings.aLevels[13] = new SPuzzleModeLevelSettings();
			settings.aLevels[13].pResourceBlock = "Levels_12";
			settings.aLevels[13].nBlockIndex = 3;
			settings.aLevels[13].pPicBlock = "LevelPics_12";
			settings.aLevels[13].nPicIndex = 3;
			settings.aLevels[13].pLevelSettings = GWLD_Puzzle_Level_214.resource;
			settings.aLevels[13].pMapData = null;
			settings.aLevels[13].nMovesGradeA = 160;
			settings.aLevels[13].nMovesGradeB = 165;
			settings.aLevels[13].fTimeGradeA = 190;
			settings.aLevels[13].fTimeGradeB = 210;

			// Slot 4 gives 215, and the picture comes from LevelPics_11 index 4 rather than
			// LevelPics_12, because the picture block is set per record and not taken from the
			// level block. The same picture pairing recurs for slot 4 of Levels_02 in aLevels[55]
			// and of Levels_07 in aLevels[123]. Moves run 42 to 44 and time 60 to 65.
			settings.aLevels[14] = new SPuzzleModeLevelSettings();
			settings.aLevels[14].pResourceBlock = "Levels_12";
			settings.aLevels[14].nBlockIndex = 4;
			settings.aLevels[14].pPicBlock = "LevelPics_11";
			settings.aLevels[14].nPicIndex = 4;
			settings.aLevels[14].pLevelSettings = GWLD_Puzzle_Level_215.resource;
			settings.aLevels[14].pMapData = null;
			settings.aLevels[14].nMovesGradeA = 42;
			settings.aLevels[14].nMovesGradeB = 44;
			settings.aLevels[14].fTimeGradeA = 60;
			settings.aLevels[14].fTimeGradeB = 65;

			// Slot 5 gives 216. Moves run 62 to 66 and time 145 to 155.
			settings.aLevels[15] = new SPuzzleModeLevelSettings();
			settings.aLevels[15].pResourceBlock = "Levels_12";
			settings.aLevels[15].nBlockIndex = 5;
			settings.aLevels[15].pPicBlock = "LevelPics_12";
			settings.aLevels[15].nPicIndex = 5;
			settings.aLevels[15].pLevelSettings = GWLD_Puzzle_Level_216.resource;
			settings.aLevels[15].pMapData = null;
			settings.aLevels[15].nMovesGradeA = 62;
			settings.aLevels[15].nMovesGradeB = 66;
			settings.aLevels[15].fTimeGradeA = 145;
			settings.aLevels[15].fTimeGradeB = 155;

			// Slot 6 gives 217. Moves run 35 to 38 and time 75 to 80.
			settings.aLevels[16] = new SPuzzleModeLevelSettings();
			settings.aLevels[16].pResourceBlock = "Levels_12";
			settings.aLevels[16].nBlockIndex = 6;
			settings.aLevels[16].pPicBlock = "LevelPics_12";
			settings.aLevels[16].nPicIndex = 6;
			settings.aLevels[16].pLevelSettings = GWLD_Puzzle_Level_217.resource;
			settings.aLevels[16].pMapData = null;
			settings.aLevels[16].nMovesGradeA = 35;
			settings.aLevels[16].nMovesGradeB = 38;
			settings.aLevels[16].fTimeGradeA = 75;
			settings.aLevels[16].fTimeGradeB = 80;

			// Slot 7 gives 218, with its picture from LevelPics_17 index 7. The same picture
			// pairing recurs for slot 7 of Levels_02 in aLevels[67] and of Levels_07 in
			// aLevels[130]. Moves run 65 to 67 and time 100 to 110.
			settings.aLevels[17] = new SPuzzleModeLevelSettings();
			settings.aLevels[17].pResourceBlock = "Levels_12";
			settings.aLevels[17].nBlockIndex = 7;
			settings.aLevels[17].pPicBlock = "LevelPics_17";
			settings.aLevels[17].nPicIndex = 7;
			settings.aLevels[17].pLevelSettings = GWLD_Puzzle_Level_218.resource;
			settings.aLevels[17].pMapData = null;
			settings.aLevels[17].nMovesGradeA = 65;
			settings.aLevels[17].nMovesGradeB = 67;
			settings.aLevels[17].fTimeGradeA = 100;
			settings.aLevels[17].fTimeGradeB = 110;

			// Slot 8 gives 219. Moves run 43 to 47; time 150 to 170 is wide at a gap of 20.
			settings.aLevels[18] = new SPuzzleModeLevelSettings();
			settings.aLevels[18].pResourceBlock = "Levels_12";
			settings.aLevels[18].nBlockIndex = 8;
			settings.aLevels[18].pPicBlock = "LevelPics_12";
			settings.aLevels[18].nPicIndex = 8;
			settings.aLevels[18].pLevelSettings = GWLD_Puzzle_Level_219.resource;
			settings.aLevels[18].pMapData = null;
			settings.aLevels[18].nMovesGradeA = 43;
			settings.aLevels[18].nMovesGradeB = 47;
			settings.aLevels[18].fTimeGradeA = 150;
			settings.aLevels[18].fTimeGradeB = 170;
						
			// Slot 9 gives 220, but the picture is LevelPics_11 index 0, so here the picture index
			// does not follow the slot. The same pairing recurs at aLevels[75] and aLevels[141].
			// Moves run 60 to 65 and time 65 to 70.
			settings.aLevels[19] = new SPuzzleModeLevelSettings();
			settings.aLevels[19].pResourceBlock = "Levels_12";
			settings.aLevels[19].nBlockIndex = 9;
			settings.aLevels[19].pPicBlock = "LevelPics_11";
			settings.aLevels[19].nPicIndex = 0;
			settings.aLevels[19].pLevelSettings = GWLD_Puzzle_Level_220.resource;
			settings.aLevels[19].pMapData = null;
			settings.aLevels[19].nMovesGradeA = 60;
			settings.aLevels[19].nMovesGradeB = 65;
			settings.aLevels[19].fTimeGradeA = 65;
			settings.aLevels[19].fTimeGradeB = 70;

			/*
				LEVELS - set level resource block names and index - BLOCK 3 - 1,2,3,4,5
			*/
			
			settings.aLevels[20] = new SPuzzleModeLevelSettings();
			// Levels_13 slot 0 gives 200 + 20 + 0 + 1 = 221. From this block through Levels_15,
			// pictures are LevelPics_11 index 0 whatever the slot. Moves run 58 to 62 and time 120
			// to 130.
			settings.aLevels[20].pResourceBlock = "Levels_13";
			settings.aLevels[20].nBlockIndex = 0;
			settings.aLevels[20].pPicBlock = "LevelPics_11";
			settings.aLevels[20].nPicIndex = 0;
			settings.aLevels[20].pLevelSettings = GWLD_Puzzle_Level_221.resource;
			settings.aLevels[20].pMapData = null;
			settings.aLevels[20].nMovesGradeA = 58;
			settings.aLevels[20].nMovesGradeB = 62;
			settings.aLevels[20].fTimeGradeA = 120;
			settings.aLevels[20].fTimeGradeB = 130;

			// Slot 1 gives 222. Moves run 40 to 44; the time limits of 120 and 130 repeat those of
			// the previous record.
			settings.aLevels[21] = new SPuzzleModeLevelSettings();
			settings.aLevels[21].pResourceBlock = "Levels_13";
			settings.aLevels[21].nBlockIndex = 1;
			settings.aLevels[21].pPicBlock = "LevelPics_11";
			settings.aLevels[21].nPicIndex = 0;
			settings.aLevels[21].pLevelSettings = GWLD_Puzzle_Level_222.resource;
			settings.aLevels[21].pMapData = null;
			settings.aLevels[21].nMovesGradeA = 40;
			settings.aLevels[21].nMovesGradeB = 44;
			settings.aLevels[21].fTimeGradeA = 120;
			settings.aLevels[21].fTimeGradeB = 130;

			// Slot 2 gives 223. Moves run 70 to 72 (gap 2) and time 110 to 115.
			settings.aLevels[22] = new SPuzzleModeLevelSettings();
			settings.aLevels[22].pResourceBlock = "Levels_13";
			settings.aLevels[22].nBlockIndex = 2;
			settings.aLevels[22].pPicBlock = "LevelPics_11";
			settings.aLevels[22].nPicIndex = 0;
			settings.aLevels[22].pLevelSettings = GWLD_Puzzle_Level_223.resource;
			settings.aLevels[22].pMapData = null;
			settings.aLevels[22].nMovesGradeA = 70;
			settings.aLevels[22].nMovesGradeB = 72;
			settings.aLevels[22].fTimeGradeA = 110;
			settings.aLevels[22].fTimeGradeB = 115;

			// Slot 3 gives 224. Moves run 153 to 160 and time 220 to 240.
			settings.aLevels[23] = new SPuzzleModeLevelSettings();
			settings.aLevels[23].pResourceBlock = "Levels_13";
			settings.aLevels[23].nBlockIndex = 3;
			settings.aLevels[23].pPicBlock = "LevelPics_11";
			settings.aLevels[23].nPicIndex = 0;
			settings.aLevels[23].pLevelSettings = GWLD_Puzzle_Level_224.resource;
			settings.aLevels[23].pMapData = null;
			settings.aLevels[23].nMovesGradeA = 153;
			settings.aLevels[23].nMovesGradeB = 160;
			settings.aLevels[23].fTimeGradeA = 220;
			settings.aLevels[23].fTimeGradeB = 240;

			// Slot 4 gives 225. Moves run 29 to 31 and time 70 to 75.
			settings.aLevels[24] = new SPuzzleModeLevelSettings();
			settings.aLevels[24].pResourceBlock = "Levels_13";
			settings.aLevels[24].nBlockIndex = 4;
			settings.aLevels[24].pPicBlock = "LevelPics_11";
			settings.aLevels[24].nPicIndex = 0;
			settings.aLevels[24].pLevelSettings = GWLD_Puzzle_Level_225.resource;
			settings.aLevels[24].pMapData = null;
			settings.aLevels[24].nMovesGradeA = 29;
			settings.aLevels[24].nMovesGradeB = 31;
			settings.aLevels[24].fTimeGradeA = 70;
			settings.aLevels[24].fTimeGradeB = 75;

			// Slot 5 gives 226. The move gap is just 1 (22 to 23); time runs 50 to 55.
			settings.aLevels[25] = new SPuzzleModeLevelSettings();
			settings.aLevels[25].pResourceBlock = "Levels_13";
			settings.aLevels[25].nBlockIndex = 5;
			settings.aLevels[25].pPicBlock = "LevelPics_11";
			settings.aLevels[25].nPicIndex = 0;
			settings.aLevels[25].pLevelSettings = GWLD_Puzzle_Level_226.resource;
			settings.aLevels[25].pMapData = null;
			settings.aLevels[25].nMovesGradeA = 22;
			settings.aLevels[25].nMovesGradeB = 23;
			settings.aLevels[25].fTimeGradeA = 50;
			settings.aLevels[25].fTimeGradeB = 55;

			// Slot 6 gives 227. Moves run 48 to 50 and time 90 to 95.
			settings.aLevels[26] = new SPuzzleModeLevelSettings();
			settings.aLevels[26].pResourceBlock = "Levels_13";
			settings.aLevels[26].nBlockIndex = 6;
			settings.aLevels[26].pPicBlock = "LevelPics_11";
			settings.aLevels[26].nPicIndex = 0;
			settings.aLevels[26].pLevelSettings = GWLD_Puzzle_Level_227.resource;
			settings.aLevels[26].pMapData = null;
			settings.aLevels[26].nMovesGradeA = 48;
			settings.aLevels[26].nMovesGradeB = 50;
			settings.aLevels[26].fTimeGradeA = 90;
			settings.aLevels[26].fTimeGradeB = 95;
			
			// Slot 7 gives 228. Moves run 36 to 37, another gap of 1, and time 35 to 40.
			settings.aLevels[27] = new SPuzzleModeLevelSettings();
			settings.aLevels[27].pResourceBlock = "Levels_13";
			settings.aLevels[27].nBlockIndex = 7;
			settings.aLevels[27].pPicBlock = "LevelPics_11";
			settings.aLevels[27].nPicIndex = 0;
			settings.aLevels[27].pLevelSettings = GWLD_Puzzle_Level_228.resource;
			settings.aLevels[27].pMapData = null;
			settings.aLevels[27].nMovesGradeA = 36;
			settings.aLevels[27].nMovesGradeB = 37;
			settings.aLevels[27].fTimeGradeA = 35;
			settings.aLevels[27].fTimeGradeB = 40;

			// Slot 8 gives 229. Moves run 34 to 36 and time 40 to 45.
			settings.aLevels[28] = new SPuzzleModeLevelSettings();
			settings.aLevels[28].pResourceBlock = "Levels_13";
			settings.aLevels[28].nBlockIndex = 8;
			settings.aLevels[28].pPicBlock = "LevelPics_11";
			settings.aLevels[28].nPicIndex = 0;
			settings.aLevels[28].pLevelSettings = GWLD_Puzzle_Level_229.resource;
			settings.aLevels[28].pMapData = null;
			settings.aLevels[28].nMovesGradeA = 34;
			settings.aLevels[28].nMovesGradeB = 36;
			settings.aLevels[28].fTimeGradeA = 40;
			settings.aLevels[28].fTimeGradeB = 45;

			// Slot 9 gives 230 and closes Levels_13, whose slots 0 to 9 map to aLevels[20] to
			// aLevels[29] one for one. Moves run 92 to 94 and time 140 to 145.
			settings.aLevels[29] = new SPuzzleModeLevelSettings();
			settings.aLevels[29].pResourceBlock = "Levels_13";
			settings.aLevels[29].nBlockIndex = 9;
			settings.aLevels[29].pPicBlock = "LevelPics_11";
			settings.aLevels[29].nPicIndex = 0;
			settings.aLevels[29].pLevelSettings = GWLD_Puzzle_Level_230.resource;
			settings.aLevels[29].pMapData = null;
			settings.aLevels[29].nMovesGradeA = 92;
			settings.aLevels[29].nMovesGradeB = 94;
			settings.aLevels[29].fTimeGradeA = 140;
			settings.aLevels[29].fTimeGradeB = 145;
			
			/*
				LEVELS - set level resource block names and index - BLOCK 4
			*/
			
			settings.aLevels[30] = new SPuzzleModeLevelSettings();
			// Levels_14 slot 0 gives 200 + 30 + 0 + 1 = 231. The time gap is 35 (165 to 200);
			// moves run 85 to 90.
			settings.aLevels[30].pResourceBlock = "Levels_14";
			settings.aLevels[30].nBlockIndex = 0;
			settings.aLevels[30].pPicBlock = "LevelPics_11";
			settings.aLevels[30].nPicIndex = 0;
			settings.aLevels[30].pLevelSettings = GWLD_Puzzle_Level_231.resource;
			settings.aLevels[30].pMapData = null;
			settings.aLevels[30].nMovesGradeA = 85;
			settings.aLevels[30].nMovesGradeB = 90;
			settings.aLevels[30].fTimeGradeA = 165;
			settings.aLevels[30].fTimeGradeB = 200;

			// Slot 1 gives 232. Moves run 32 to 35 and time 55 to 65.
			settings.aLevels[31] = new SPuzzleModeLevelSettings();
			settings.aLevels[31].pResourceBlock = "Levels_14";
			settings.aLevels[31].nBlockIndex = 1;
			settings.aLevels[31].pPicBlock = "LevelPics_11";
			settings.aLevels[31].nPicIndex = 0;
			settings.aLevels[31].pLevelSettings = GWLD_Puzzle_Level_232.resource;
			settings.aLevels[31].pMapData = null;
			settings.aLevels[31].nMovesGradeA = 32;
			settings.aLevels[31].nMovesGradeB = 35;
			settings.aLevels[31].fTimeGradeA = 55;
			settings.aLevels[31].fTimeGradeB = 65;

			// Slot 2 gives 233. Moves run 118 to 120 and time 115 to 120.
			settings.aLevels[32] = new SPuzzleModeLevelSettings();
			settings.aLevels[32].pResourceBlock = "Levels_14";
			settings.aLevels[32].nBlockIndex = 2;
			settings.aLevels[32].pPicBlock = "LevelPics_11";
			settings.aLevels[32].nPicIndex = 0;
			settings.aLevels[32].pLevelSettings = GWLD_Puzzle_Level_233.resource;
			settings.aLevels[32].pMapData = null;
			settings.aLevels[32].nMovesGradeA = 118;
			settings.aLevels[32].nMovesGradeB = 120;
			settings.aLevels[32].fTimeGradeA = 115;
			settings.aLevels[32].fTimeGradeB = 120;

			// Slot 3 gives 234. Moves run 84 to 88 and time 110 to 120.
			settings.aLevels[33] = new SPuzzleModeLevelSettings();
			settings.aLevels[33].pResourceBlock = "Levels_14";
			settings.aLevels[33].nBlockIndex = 3;
			settings.aLevels[33].pPicBlock = "LevelPics_11";
			settings.aLevels[33].nPicIndex = 0;
			settings.aLevels[33].pLevelSettings = GWLD_Puzzle_Level_234.resource;
			settings.aLevels[33].pMapData = null;
			settings.aLevels[33].nMovesGradeA = 84;
			settings.aLevels[33].nMovesGradeB = 88;
			settings.aLevels[33].fTimeGradeA = 110;
			settings.aLevels[33].fTimeGradeB = 120;

			// Slot 4 gives 235. Moves run 136 to 142 and time 250 to 270.
			settings.aLevels[34] = new SPuzzleModeLevelSettings();
			settings.aLevels[34].pResourceBlock = "Levels_14";
			settings.aLevels[34].nBlockIndex = 4;
			settings.aLevels[34].pPicBlock = "LevelPics_11";
			settings.aLevels[34].nPicIndex = 0;
			settings.aLevels[34].pLevelSettings = GWLD_Puzzle_Level_235.resource;
			settings.aLevels[34].pMapData = null;
			settings.aLevels[34].nMovesGradeA = 136;
			settings.aLevels[34].nMovesGradeB = 142;
			settings.aLevels[34].fTimeGradeA = 250;
			settings.aLevels[34].fTimeGradeB = 270;

			// Slot 5 gives 236. Moves run 23 to 25 and time 50 to 60.
			settings.aLevels[35] = new SPuzzleModeLevelSettings();
			settings.aLevels[35].pResourceBlock = "Levels_14";
			settings.aLevels[35].nBlockIndex = 5;
			settings.aLevels[35].pPicBlock = "LevelPics_11";
			settings.aLevels[35].nPicIndex = 0;
			settings.aLevels[35].pLevelSettings = GWLD_Puzzle_Level_236.resource;
			settings.aLevels[35].pMapData = null;
			settings.aLevels[35].nMovesGradeA = 23;
			settings.aLevels[35].nMovesGradeB = 25;
			settings.aLevels[35].fTimeGradeA = 50;
			settings.aLevels[35].fTimeGradeB = 60;

			// Slot 6 gives 237. Moves run 173 to 180 and time 250 to 280.
			settings.aLevels[36] = new SPuzzleModeLevelSettings();
			settings.aLevels[36].pResourceBlock = "Levels_14";
			settings.aLevels[36].nBlockIndex = 6;
			settings.aLevels[36].pPicBlock = "LevelPics_11";
			settings.aLevels[36].nPicIndex = 0;
			settings.aLevels[36].pLevelSettings = GWLD_Puzzle_Level_237.resource;
			settings.aLevels[36].pMapData = null;
			settings.aLevels[36].nMovesGradeA = 173;
			settings.aLevels[36].nMovesGradeB = 180;
			settings.aLevels[36].fTimeGradeA = 250;
			settings.aLevels[36].fTimeGradeB = 280;

			// Slot 7 gives 238. Moves run 56 to 62 and time 120 to 135.
			settings.aLevels[37] = new SPuzzleModeLevelSettings();
			settings.aLevels[37].pResourceBlock = "Levels_14";
			settings.aLevels[37].nBlockIndex = 7;
			settings.aLevels[37].pPicBlock = "LevelPics_11";
			settings.aLevels[37].nPicIndex = 0;
			settings.aLevels[37].pLevelSettings = GWLD_Puzzle_Level_238.resource;
			settings.aLevels[37].pMapData = null;
			settings.aLevels[37].nMovesGradeA = 56;
			settings.aLevels[37].nMovesGradeB = 62;
			settings.aLevels[37].fTimeGradeA = 120;
			settings.aLevels[37].fTimeGradeB = 135;

			// Slot 8 gives 239. Moves run 45 to 50; the time gap is 20 (75 to 95).
			settings.aLevels[38] = new SPuzzleModeLevelSettings();
			settings.aLevels[38].pResourceBlock = "Levels_14";
			settings.aLevels[38].nBlockIndex = 8;
			settings.aLevels[38].pPicBlock = "LevelPics_11";
			settings.aLevels[38].nPicIndex = 0;
			settings.aLevels[38].pLevelSettings = GWLD_Puzzle_Level_239.resource;
			settings.aLevels[38].pMapData = null;
			settings.aLevels[38].nMovesGradeA = 45;
			settings.aLevels[38].nMovesGradeB = 50;
			settings.aLevels[38].fTimeGradeA = 75;
			settings.aLevels[38].fTimeGradeB = 95;

			// Slot 9 gives 240 and closes Levels_14. Moves run 12 to 13 and time 55 to 60.
			settings.aLevels[39] = new SPuzzleModeLevelSettings();
			settings.aLevels[39].pResourceBlock = "Levels_14";
			settings.aLevels[39].nBlockIndex = 9;
			settings.aLevels[39].pPicBlock = "LevelPics_11";
			settings.aLevels[39].nPicIndex = 0;
			settings.aLevels[39].pLevelSettings = GWLD_Puzzle_Level_240.resource;
			settings.aLevels[39].pMapData = null;
			settings.aLevels[39].nMovesGradeA = 12;
			settings.aLevels[39].nMovesGradeB = 13;
			settings.aLevels[39].fTimeGradeA = 55;
			settings.aLevels[39].fTimeGradeB = 60;

			/*
				LEVELS - set level resource block names and index - BLOCK 5
			*/
			
			settings.aLevels[40] = new SPuzzleModeLevelSettings();
			// Levels_15 slot 0 gives 200 + 40 + 0 + 1 = 241. Moves run 90 to 92 and time 80 to 85.
			settings.aLevels[40].pResourceBlock = "Levels_15";
			settings.aLevels[40].nBlockIndex = 0;
			settings.aLevels[40].pPicBlock = "LevelPics_11";
			settings.aLevels[40].nPicIndex = 0;
			settings.aLevels[40].pLevelSettings = GWLD_Puzzle_Level_241.resource;
			settings.aLevels[40].pMapData = null;
			settings.aLevels[40].nMovesGradeA = 90;
			settings.aLevels[40].nMovesGradeB = 92;
			settings.aLevels[40].fTimeGradeA = 80;
			settings.aLevels[40].fTimeGradeB = 85;

			// Slot 1 gives 242. Moves run 120 to 126 and time 220 to 240.
			settings.aLevels[41] = new SPuzzleModeLevelSettings();
			settings.aLevels[41].pResourceBlock = "Levels_15";
			settings.aLevels[41].nBlockIndex = 1;
			settings.aLevels[41].pPicBlock = "LevelPics_11";
			settings.aLevels[41].nPicIndex = 0;
			settings.aLevels[41].pLevelSettings = GWLD_Puzzle_Level_242.resource;
			settings.aLevels[41].pMapData = null;
			settings.aLevels[41].nMovesGradeA = 120;
			settings.aLevels[41].nMovesGradeB = 126;
			settings.aLevels[41].fTimeGradeA = 220;
			settings.aLevels[41].fTimeGradeB = 240;

			// Slot 2 gives 243. The move gap is 8 (55 to 63); time runs 140 to 160.
			settings.aLevels[42] = new SPuzzleModeLevelSettings();
			settings.aLevels[42].pResourceBlock = "Levels_15";
			settings.aLevels[42].nBlockIndex = 2;
			settings.aLevels[42].pPicBlock = "LevelPics_11";
			settings.aLevels[42].nPicIndex = 0;
			settings.aLevels[42].pLevelSettings = GWLD_Puzzle_Level_243.resource;
			settings.aLevels[42].pMapData = null;
			settings.aLevels[42].nMovesGradeA = 55;
			settings.aLevels[42].nMovesGradeB = 63;
			settings.aLevels[42].fTimeGradeA = 140;
			settings.aLevels[42].fTimeGradeB = 160;

			// Slot 3 gives 244. Moves run 134 to 150; time 500 to 520 is far above any
			// neighbouring record.
			settings.aLevels[43] = new SPuzzleModeLevelSettings();
			settings.aLevels[43].pResourceBlock = "Levels_15";
			settings.aLevels[43].nBlockIndex = 3;
			settings.aLevels[43].pPicBlock = "LevelPics_11";
			settings.aLevels[43].nPicIndex = 0;
			settings.aLevels[43].pLevelSettings = GWLD_Puzzle_Level_244.resource;
			settings.aLevels[43].pMapData = null;
			settings.aLevels[43].nMovesGradeA = 134;
			settings.aLevels[43].nMovesGradeB = 150;
			settings.aLevels[43].fTimeGradeA = 500;
			settings.aLevels[43].fTimeGradeB = 520;

			// Slot 4 gives 245. Moves run 82 to 86 and time 100 to 110.
			settings.aLevels[44] = new SPuzzleModeLevelSettings();
			settings.aLevels[44].pResourceBlock = "Levels_15";
			settings.aLevels[44].nBlockIndex = 4;
			settings.aLevels[44].pPicBlock = "LevelPics_11";
			settings.aLevels[44].nPicIndex = 0;
			settings.aLevels[44].pLevelSettings = GWLD_Puzzle_Level_245.resource;
			settings.aLevels[44].pMapData = null;
			settings.aLevels[44].nMovesGradeA = 82;
			settings.aLevels[44].nMovesGradeB = 86;
			settings.aLevels[44].fTimeGradeA = 100;
			settings.aLevels[44].fTimeGradeB = 110;

			// Slot 5 gives 246. Moves run 136 to 138 and time 200 to 210.
			settings.aLevels[45] = new SPuzzleModeLevelSettings();
			settings.aLevels[45].pResourceBlock = "Levels_15";
			settings.aLevels[45].nBlockIndex = 5;
			settings.aLevels[45].pPicBlock = "LevelPics_11";
			settings.aLevels[45].nPicIndex = 0;
			settings.aLevels[45].pLevelSettings = GWLD_Puzzle_Level_246.resource;
			settings.aLevels[45].pMapData = null;
			settings.aLevels[45].nMovesGradeA = 136;
			settings.aLevels[45].nMovesGradeB = 138;
			settings.aLevels[45].fTimeGradeA = 200;
			settings.aLevels[45].fTimeGradeB = 210;

			// Slot 6 gives 247. Moves run 42 to 49 and time 65 to 75.
			settings.aLevels[46] = new SPuzzleModeLevelSettings();
			settings.aLevels[46].pResourceBlock = "Levels_15";
			settings.aLevels[46].nBlockIndex = 6;
			settings.aLevels[46].pPicBlock = "LevelPics_11";
			settings.aLevels[46].nPicIndex = 0;
			settings.aLevels[46].pLevelSettings = GWLD_Puzzle_Level_247.resource;
			settings.aLevels[46].pMapData = null;
			settings.aLevels[46].nMovesGradeA = 42;
			settings.aLevels[46].nMovesGradeB = 49;
			settings.aLevels[46].fTimeGradeA = 65;
			settings.aLevels[46].fTimeGradeB = 75;

			// Slot 7 gives 248. Moves run 68 to 78; the time gap is 60 (160 to 220).
			settings.aLevels[47] = new SPuzzleModeLevelSettings();
			settings.aLevels[47].pResourceBlock = "Levels_15";
			settings.aLevels[47].nBlockIndex = 7;
			settings.aLevels[47].pPicBlock = "LevelPics_11";
			settings.aLevels[47].nPicIndex = 0;
			settings.aLevels[47].pLevelSettings = GWLD_Puzzle_Level_248.resource;
			settings.aLevels[47].pMapData = null;
			settings.aLevels[47].nMovesGradeA = 68;
			settings.aLevels[47].nMovesGradeB = 78;
			settings.aLevels[47].fTimeGradeA = 160;
			settings.aLevels[47].fTimeGradeB = 220;

			// Slot 8 gives 249. Moves run 158 to 160 and time 220 to 240.
			settings.aLevels[48] = new SPuzzleModeLevelSettings();
			settings.aLevels[48].pResourceBlock = "Levels_15";
			settings.aLevels[48].nBlockIndex = 8;
			settings.aLevels[48].pPicBlock = "LevelPics_11";
			settings.aLevels[48].nPicIndex = 0;
			settings.aLevels[48].pLevelSettings = GWLD_Puzzle_Level_249.resource;
			settings.aLevels[48].pMapData = null;
			settings.aLevels[48].nMovesGradeA = 158;
			settings.aLevels[48].nMovesGradeB = 160;
			settings.aLevels[48].fTimeGradeA = 220;
			settings.aLevels[48].fTimeGradeB = 240;

			// Slot 9 gives 250. With this record, aLevels[0] to aLevels[49] hold the fifty slots
			// of Levels_11 to Levels_15 in block order. Moves run 118 to 120 and time 180 to 190.
			settings.aLevels[49] = new SPuzzleModeLevelSettings();
			settings.aLevels[49].pResourceBlock = "Levels_15";
			settings.aLevels[49].nBlockIndex = 9;
			settings.aLevels[49].pPicBlock = "LevelPics_11";
			settings.aLevels[49].nPicIndex = 0;
			settings.aLevels[49].pLevelSettings = GWLD_Puzzle_Level_250.resource;
			settings.aLevels[49].pMapData = null;
			settings.aLevels[49].nMovesGradeA = 118;
			settings.aLevels[49].nMovesGradeB = 120;
			settings.aLevels[49].fTimeGradeA = 180;
			settings.aLevels[49].fTimeGradeB = 190;
			
			/*
				LEVELS - set level resource block names and index - pb5
			*/
				
			settings.aLevels[50] = new SPuzzleModeLevelSettings();
			// aLevels[50] to aLevels[99] take the slots of Levels_01 to Levels_05 in mixed order,
			// ten from each block with each slot 0 to 9 used once. Here the level class number is
			// 100 + (block − 1) × 10 + slot + 1, so Levels_05 slot 1 gives 100 + 40 + 2 = 142.
			// Moves run 13 to 16 and time 30 to 50.
			settings.aLevels[50].pResourceBlock = "Levels_05";
			settings.aLevels[50].nBlockIndex = 1;
			settings.aLevels[50].pPicBlock = "LevelPics_11";
			settings.aLevels[50].nPicIndex = 0;
			settings.aLevels[50].pLevelSettings = GWLD_Puzzle_Level_142.resource;
			settings.aLevels[50].pMapData = null;
			settings.aLevels[50].nMovesGradeA = 13;
			settings.aLevels[50].nMovesGradeB = 16;
			settings.aLevels[50].fTimeGradeA = 30;
			settings.aLevels[50].fTimeGradeB = 50;

			// Levels_05 slot 3 gives 144. It comes before slot 2 (aLevels[52]), because order here
			// is set record by record. Moves run 9 to 10 and time 30 to 50.
			settings.aLevels[51] = new SPuzzleModeLevelSettings();
			settings.aLevels[51].pResourceBlock = "Levels_05";
			settings.aLevels[51].nBlockIndex = 3;
			settings.aLevels[51].pPicBlock = "LevelPics_11";
			settings.aLevels[51].nPicIndex = 0;
			settings.aLevels[51].pLevelSettings = GWLD_Puzzle_Level_144.resource;
			settings.aLevels[51].pMapData = null;
			settings.aLevels[51].nMovesGradeA = 9;
			settings.aLevels[51].nMovesGradeB = 10;
			settings.aLevels[51].fTimeGradeA = 30;
			settings.aLevels[51].fTimeGradeB = 50;

			// Levels_05 slot 2 gives 100 + 40 + 3 = 143. Moves run 12 to 14; time 30 to 50 matches
			// the two records before.
			settings.aLevels[52] = new SPuzzleModeLevelSettings();
			settings.aLevels[52].pResourceBlock = "Levels_05";
			settings.aLevels[52].nBlockIndex = 2;
			settings.aLevels[52].pPicBlock = "LevelPics_11";
			settings.aLevels[52].nPicIndex = 0;
			settings.aLevels[52].pLevelSettings = GWLD_Puzzle_Level_143.resource;
			settings.aLevels[52].pMapData = null;
			settings.aLevels[52].nMovesGradeA = 12;
			settings.aLevels[52].nMovesGradeB = 14;
			settings.aLevels[52].fTimeGradeA = 30;
			settings.aLevels[52].fTimeGradeB = 50;

			// Levels_05 slot 5 gives 146. Moves run 30 to 32 and time 45 to 60.
			settings.aLevels[53] = new SPuzzleModeLevelSettings();
			settings.aLevels[53].pResourceBlock = "Levels_05";
			settings.aLevels[53].nBlockIndex = 5;
			settings.aLevels[53].pPicBlock = "LevelPics_11";
			settings.aLevels[53].nPicIndex = 0;
			settings.aLevels[53].pLevelSettings = GWLD_Puzzle_Level_146.resource;
			settings.aLevels[53].pMapData = null;
			settings.aLevels[53].nMovesGradeA = 30;
			settings.aLevels[53].nMovesGradeB = 32;
			settings.aLevels[53].fTimeGradeA = 45;
			settings.aLevels[53].fTimeGradeB = 60;

			// Levels_02 slot 3 gives 100 + 10 + 4 = 114. Its picture, LevelPics_12 index 3, is the
			// same one that Levels_12 slot 3 uses at aLevels[13]; Levels_02 records repeat the
			// Levels_12 picture choices slot for slot. Moves run 15 to 18 and time 20 to 25.
			settings.aLevels[54] = new SPuzzleModeLevelSettings();
			settings.aLevels[54].pResourceBlock = "Levels_02";
			settings.aLevels[54].nBlockIndex = 3;
			settings.aLevels[54].pPicBlock = "LevelPics_12";
			settings.aLevels[54].nPicIndex = 3;
			settings.aLevels[54].pLevelSettings = GWLD_Puzzle_Level_114.resource;
			settings.aLevels[54].pMapData = null;
			settings.aLevels[54].nMovesGradeA = 15;
			settings.aLevels[54].nMovesGradeB = 18;
			settings.aLevels[54].fTimeGradeA = 20;
			settings.aLevels[54].fTimeGradeB = 25;

			// Levels_02 slot 4 gives 115, with LevelPics_11 index 4 as at aLevels[14]. Moves run 8
			// to 12 and time 15 to 20.
			settings.aLevels[55] = new SPuzzleModeLevelSettings();
			settings.aLevels[55].pResourceBlock = "Levels_02";
			settings.aLevels[55].nBlockIndex = 4;
			settings.aLevels[55].pPicBlock = "LevelPics_11";
			settings.aLevels[55].nPicIndex = 4;
			settings.aLevels[55].pLevelSettings = GWLD_Puzzle_Level_115.resource;
			settings.aLevels[55].pMapData = null;
			settings.aLevels[55].nMovesGradeA = 8;
			settings.aLevels[55].nMovesGradeB = 12;
			settings.aLevels[55].fTimeGradeA = 15;
			settings.aLevels[55].fTimeGradeB = 20;

			// Levels_04 slot 5 gives 100 + 30 + 6 = 136. Moves run 10 to 12 and time 25 to 30.
			settings.aLevels[56] = new SPuzzleModeLevelSettings();
			settings.aLevels[56].pResourceBlock = "Levels_04";
			settings.aLevels[56].nBlockIndex = 5;
			settings.aLevels[56].pPicBlock = "LevelPics_11";
			settings.aLevels[56].nPicIndex = 0;
			settings.aLevels[56].pLevelSettings = GWLD_Puzzle_Level_136.resource;
			settings.aLevels[56].pMapData = null;
			settings.aLevels[56].nMovesGradeA = 10;
			settings.aLevels[56].nMovesGradeB = 12;
			settings.aLevels[56].fTimeGradeA = 25;
			settings.aLevels[56].fTimeGradeB = 30;

			// Levels_03 slot 7 gives 100 + 20 + 8 = 128. Moves run 26 to 30 and time 50 to 70.
			settings.aLevels[57] = new SPuzzleModeLevelSettings();
			settings.aLevels[57].pResourceBlock = "Levels_03";
			settings.aLevels[57].nBlockIndex = 7;
			settings.aLevels[57].pPicBlock = "LevelPics_11";
			settings.aLevels[57].nPicIndex = 0;
			settings.aLevels[57].pLevelSettings = GWLD_Puzzle_Level_128.resource;
			settings.aLevels[57].pMapData = null;
			settings.aLevels[57].nMovesGradeA = 26;
			settings.aLevels[57].nMovesGradeB = 30;
			settings.aLevels[57].fTimeGradeA = 50;
			settings.aLevels[57].fTimeGradeB = 70;

			// Levels_05 slot 8 gives 149. Moves run 62 to 66 and time 110 to 120.
			settings.aLevels[58] = new SPuzzleModeLevelSettings();
			settings.aLevels[58].pResourceBlock = "Levels_05";
			settings.aLevels[58].nBlockIndex = 8;
			settings.aLevels[58].pPicBlock = "LevelPics_11";
			settings.aLevels[58].nPicIndex = 0;
			settings.aLevels[58].pLevelSettings = GWLD_Puzzle_Level_149.resource;
			settings.aLevels[58].pMapData = null;
			settings.aLevels[58].nMovesGradeA = 62;
			settings.aLevels[58].nMovesGradeB = 66;
			settings.aLevels[58].fTimeGradeA = 110;
			settings.aLevels[58].fTimeGradeB = 120;
			
			// Levels_04 slot 9 gives 100 + 30 + 10 = 140. Moves run 22 to 26 and time 45 to 60.
			settings.aLevels[59] = new SPuzzleModeLevelSettings();
			settings.aLevels[59].pResourceBlock = "Levels_04";
			settings.aLevels[59].nBlockIndex = 9;
			settings.aLevels[59].pPicBlock = "LevelPics_11";
			settings.aLevels[59].nPicIndex = 0;
			settings.aLevels[59].pLevelSettings = GWLD_Puzzle_Level_140.resource;
			settings.aLevels[59].pMapData = null;
			settings.aLevels[59].nMovesGradeA = 22;
			settings.aLevels[59].nMovesGradeB = 26;
			settings.aLevels[59].fTimeGradeA = 45;
			settings.aLevels[59].fTimeGradeB = 60;

			// Levels_05 slot 6 gives 147. Moves run 90 to 94 and time 100 to 110.
			settings.aLevels[60] = new SPuzzleModeLevelSettings();
			settings.aLevels[60].pResourceBlock = "Levels_05";
			settings.aLevels[60].nBlockIndex = 6;
			settings.aLevels[60].pPicBlock = "LevelPics_11";
			settings.aLevels[60].nPicIndex = 0;
			settings.aLevels[60].pLevelSettings = GWLD_Puzzle_Level_147.resource;
			settings.aLevels[60].pMapData = null;
			settings.aLevels[60].nMovesGradeA = 90;
			settings.aLevels[60].nMovesGradeB = 94;
			settings.aLevels[60].fTimeGradeA = 100;
			settings.aLevels[60].fTimeGradeB = 110;

			// Levels_02 slot 1 gives 112, with LevelPics_12 index 1. Moves run 24 to 26 and time
			// 35 to 40.
			settings.aLevels[61] = new SPuzzleModeLevelSettings();
			settings.aLevels[61].pResourceBlock = "Levels_02";
			settings.aLevels[61].nBlockIndex = 1;
			settings.aLevels[61].pPicBlock = "LevelPics_12";
			settings.aLevels[61].nPicIndex = 1;
			settings.aLevels[61].pLevelSettings = GWLD_Puzzle_Level_112.resource;
			settings.aLevels[61].pMapData = null;
			settings.aLevels[61].nMovesGradeA = 24;
			settings.aLevels[61].nMovesGradeB = 26;
			settings.aLevels[61].fTimeGradeA = 35;
			settings.aLevels[61].fTimeGradeB = 40;

			// Levels_02 slot 2 gives 113, with LevelPics_12 index 2. Moves run 55 to 57 and time
			// 50 to 55.
			settings.aLevels[62] = new SPuzzleModeLevelSettings();
			settings.aLevels[62].pResourceBlock = "Levels_02";
			settings.aLevels[62].nBlockIndex = 2;
			settings.aLevels[62].pPicBlock = "LevelPics_12";
			settings.aLevels[62].nPicIndex = 2;
			settings.aLevels[62].pLevelSettings = GWLD_Puzzle_Level_113.resource;
			settings.aLevels[62].pMapData = null;
			settings.aLevels[62].nMovesGradeA = 55;
			settings.aLevels[62].nMovesGradeB = 57;
			settings.aLevels[62].fTimeGradeA = 50;
			settings.aLevels[62].fTimeGradeB = 55;

			// Levels_01 slot 1 gives 100 + 0 + 2 = 102. Levels_01 records take LevelPics_11 with
			// the picture index equal to the slot, as Levels_11 did. Moves run 19 to 21 and time
			// 25 to 30.
			settings.aLevels[63] = new SPuzzleModeLevelSettings();
			settings.aLevels[63].pResourceBlock = "Levels_01";
			settings.aLevels[63].nBlockIndex = 1;
			settings.aLevels[63].pPicBlock = "LevelPics_11";
			settings.aLevels[63].nPicIndex = 1;
			settings.aLevels[63].pLevelSettings = GWLD_Puzzle_Level_102.resource;
			settings.aLevels[63].pMapData = null;
			settings.aLevels[63].nMovesGradeA = 19;
			settings.aLevels[63].nMovesGradeB = 21;
			settings.aLevels[63].fTimeGradeA = 25;
			settings.aLevels[63].fTimeGradeB = 30;

			// Levels_03 slot 0 gives 121. Moves run 27 to 31 and time 45 to 55.
			settings.aLevels[64] = new SPuzzleModeLevelSettings();
			settings.aLevels[64].pResourceBlock = "Levels_03";
			settings.aLevels[64].nBlockIndex = 0;
			settings.aLevels[64].pPicBlock = "LevelPics_11";
			settings.aLevels[64].nPicIndex = 0;
			settings.aLevels[64].pLevelSettings = GWLD_Puzzle_Level_121.resource;
			settings.aLevels[64].pMapData = null;
			settings.aLevels[64].nMovesGradeA = 27;
			settings.aLevels[64].nMovesGradeB = 31;
			settings.aLevels[64].fTimeGradeA = 45;
			settings.aLevels[64].fTimeGradeB = 55;

			// Levels_03 slot 8 gives 129. Moves run 27 to 30 and time 40 to 50.
			settings.aLevels[65] = new SPuzzleModeLevelSettings();
			settings.aLevels[65].pResourceBlock = "Levels_03";
			settings.aLevels[65].nBlockIndex = 8;
			settings.aLevels[65].pPicBlock = "LevelPics_11";
			settings.aLevels[65].nPicIndex = 0;
			settings.aLevels[65].pLevelSettings = GWLD_Puzzle_Level_129.resource;
			settings.aLevels[65].pMapData = null;
			settings.aLevels[65].nMovesGradeA = 27;
			settings.aLevels[65].nMovesGradeB = 30;
			settings.aLevels[65].fTimeGradeA = 40;
			settings.aLevels[65].fTimeGradeB = 50;

			// Levels_02 slot 6 gives 117, with LevelPics_12 index 6. Moves run 64 to 66; the time
			// gap is 25 (95 to 120).
			settings.aLevels[66] = new SPuzzleModeLevelSettings();
			settings.aLevels[66].pResourceBlock = "Levels_02";
			settings.aLevels[66].nBlockIndex = 6;
			settings.aLevels[66].pPicBlock = "LevelPics_12";
			settings.aLevels[66].nPicIndex = 6;
			settings.aLevels[66].pLevelSettings = GWLD_Puzzle_Level_117.resource;
			settings.aLevels[66].pMapData = null;
			settings.aLevels[66].nMovesGradeA = 64;
			settings.aLevels[66].nMovesGradeB = 66;
			settings.aLevels[66].fTimeGradeA = 95;
			settings.aLevels[66].fTimeGradeB = 120;

			// Levels_02 slot 7 gives 118, with LevelPics_17 index 7 as at aLevels[17]. Moves run
			// 19 to 21 and time 40 to 45.
			settings.aLevels[67] = new SPuzzleModeLevelSettings();
			settings.aLevels[67].pResourceBlock = "Levels_02";
			settings.aLevels[67].nBlockIndex = 7;
			settings.aLevels[67].pPicBlock = "LevelPics_17";
			settings.aLevels[67].nPicIndex = 7;
			settings.aLevels[67].pLevelSettings = GWLD_Puzzle_Level_118.resource;
			settings.aLevels[67].pMapData = null;
			settings.aLevels[67].nMovesGradeA = 19;
			settings.aLevels[67].nMovesGradeB = 21;
			settings.aLevels[67].fTimeGradeA = 40;
			settings.aLevels[67].fTimeGradeB = 45;

			// Levels_04 slot 0 gives 131. The move gap is 10 (50 to 60); time runs 65 to 75.
			settings.aLevels[68] = new SPuzzleModeLevelSettings();
			settings.aLevels[68].pResourceBlock = "Levels_04";
			settings.aLevels[68].nBlockIndex = 0;
			settings.aLevels[68].pPicBlock = "LevelPics_11";
			settings.aLevels[68].nPicIndex = 0;
			settings.aLevels[68].pLevelSettings = GWLD_Puzzle_Level_131.resource;
			settings.aLevels[68].pMapData = null;
			settings.aLevels[68].nMovesGradeA = 50;
			settings.aLevels[68].nMovesGradeB = 60;
			settings.aLevels[68].fTimeGradeA = 65;
			settings.aLevels[68].fTimeGradeB = 75;

			// Levels_03 slot 5 gives 126. Moves run 40 to 44 and time 50 to 55.
			settings.aLevels[69] = new SPuzzleModeLevelSettings();
			settings.aLevels[69].pResourceBlock = "Levels_03";
			settings.aLevels[69].nBlockIndex = 5;
			settings.aLevels[69].pPicBlock = "LevelPics_11";
			settings.aLevels[69].nPicIndex = 0;
			settings.aLevels[69].pLevelSettings = GWLD_Puzzle_Level_126.resource;
			settings.aLevels[69].pMapData = null;
			settings.aLevels[69].nMovesGradeA = 40;
			settings.aLevels[69].nMovesGradeB = 44;
			settings.aLevels[69].fTimeGradeA = 50;
			settings.aLevels[69].fTimeGradeB = 55;

			// Levels_01 slot 5 gives 106, with picture index 5. Moves run 43 to 46 and time 45 to
			// 55.
			settings.aLevels[70] = new SPuzzleModeLevelSettings();
			settings.aLevels[70].pResourceBlock = "Levels_01";
			settings.aLevels[70].nBlockIndex = 5;
			settings.aLevels[70].pPicBlock = "LevelPics_11";
			settings.aLevels[70].nPicIndex = 5;
			settings.aLevels[70].pLevelSettings = GWLD_Puzzle_Level_106.resource;
			settings.aLevels[70].pMapData = null;
			settings.aLevels[70].nMovesGradeA = 43;
			settings.aLevels[70].nMovesGradeB = 46;
			settings.aLevels[70].fTimeGradeA = 45;
			settings.aLevels[70].fTimeGradeB = 55;

			// Levels_03 slot 4 gives 125. Moves run 30 to 32 and time 45 to 50.
			settings.aLevels[71] = new SPuzzleModeLevelSettings();
			settings.aLevels[71].pResourceBlock = "Levels_03";
			settings.aLevels[71].nBlockIndex = 4;
			settings.aLevels[71].pPicBlock = "LevelPics_11";
			settings.aLevels[71].nPicIndex = 0;
			settings.aLevels[71].pLevelSettings = GWLD_Puzzle_Level_125.resource;
			settings.aLevels[71].pMapData = null;
			settings.aLevels[71].nMovesGradeA = 30;
			settings.aLevels[71].nMovesGradeB = 32;
			settings.aLevels[71].fTimeGradeA = 45;
			settings.aLevels[71].fTimeGradeB = 50;

			// Levels_02 slot 0 gives 111, with LevelPics_12 index 0. Moves run 52 to 56 and time
			// 55 to 60.
			settings.aLevels[72] = new SPuzzleModeLevelSettings();
			settings.aLevels[72].pResourceBlock = "Levels_02";
			settings.aLevels[72].nBlockIndex = 0;
			settings.aLevels[72].pPicBlock = "LevelPics_12";
			settings.aLevels[72].nPicIndex = 0;
			settings.aLevels[72].pLevelSettings = GWLD_Puzzle_Level_111.resource;
			settings.aLevels[72].pMapData = null;
			settings.aLevels[72].nMovesGradeA = 52;
			settings.aLevels[72].nMovesGradeB = 56;
			settings.aLevels[72].fTimeGradeA = 55;
			settings.aLevels[72].fTimeGradeB = 60;

			// Levels_04 slot 7 gives 138. Moves run 26 to 28 and time 45 to 60.
			settings.aLevels[73] = new SPuzzleModeLevelSettings();
			settings.aLevels[73].pResourceBlock = "Levels_04";
			settings.aLevels[73].nBlockIndex = 7;
			settings.aLevels[73].pPicBlock = "LevelPics_11";
			settings.aLevels[73].nPicIndex = 0;
			settings.aLevels[73].pLevelSettings = GWLD_Puzzle_Level_138.resource;
			settings.aLevels[73].pMapData = null;
			settings.aLevels[73].nMovesGradeA = 26;
			settings.aLevels[73].nMovesGradeB = 28;
			settings.aLevels[73].fTimeGradeA = 45;
			settings.aLevels[73].fTimeGradeB = 60;

			// Levels_02 slot 5 gives 116, with LevelPics_12 index 5. Moves run 50 to 52 and time
			// 65 to 70.
			settings.aLevels[74] = new SPuzzleModeLevelSettings();
			settings.aLevels[74].pResourceBlock = "Levels_02";
			settings.aLevels[74].nBlockIndex = 5;
			settings.aLevels[74].pPicBlock = "LevelPics_12";
			settings.aLevels[74].nPicIndex = 5;
			settings.aLevels[74].pLevelSettings = GWLD_Puzzle_Level_116.resource;
			settings.aLevels[74].pMapData = null;
			settings.aLevels[74].nMovesGradeA = 50;
			settings.aLevels[74].nMovesGradeB = 52;
			settings.aLevels[74].fTimeGradeA = 65;
			settings.aLevels[74].fTimeGradeB = 70;

			// Levels_02 slot 9 gives 120, with LevelPics_11 index 0 as at aLevels[19]. Moves run
			// 105 to 108 and time 80 to 85.
			settings.aLevels[75] = new SPuzzleModeLevelSettings();
			settings.aLevels[75].pResourceBlock = "Levels_02";
			settings.aLevels[75].nBlockIndex = 9;
			settings.aLevels[75].pPicBlock = "LevelPics_11";
			settings.aLevels[75].nPicIndex = 0;
			settings.aLevels[75].pLevelSettings = GWLD_Puzzle_Level_120.resource;
			settings.aLevels[75].pMapData = null;
			settings.aLevels[75].nMovesGradeA = 105;
			settings.aLevels[75].nMovesGradeB = 108;
			settings.aLevels[75].fTimeGradeA = 80;
			settings.aLevels[75].fTimeGradeB = 85;

			// Levels_04 slot 8 gives 139. Moves run 36 to 42 and time 40 to 50.
			settings.aLevels[76] = new SPuzzleModeLevelSettings();
			settings.aLevels[76].pResourceBlock = "Levels_04";
			settings.aLevels[76].nBlockIndex = 8;
			settings.aLevels[76].pPicBlock = "LevelPics_11";
			settings.aLevels[76].nPicIndex = 0;
			settings.aLevels[76].pLevelSettings = GWLD_Puzzle_Level_139.resource;
			settings.aLevels[76].pMapData = null;
			settings.aLevels[76].nMovesGradeA = 36;
			settings.aLevels[76].nMovesGradeB = 42;
			settings.aLevels[76].fTimeGradeA = 40;
			settings.aLevels[76].fTimeGradeB = 50;

			// Levels_03 slot 9 gives 130. Moves run 21 to 23 and time 80 to 90.
			settings.aLevels[77] = new SPuzzleModeLevelSettings();
			settings.aLevels[77].pResourceBlock = "Levels_03";
			settings.aLevels[77].nBlockIndex = 9;
			settings.aLevels[77].pPicBlock = "LevelPics_11";
			settings.aLevels[77].nPicIndex = 0;
			settings.aLevels[77].pLevelSettings = GWLD_Puzzle_Level_130.resource;
			settings.aLevels[77].pMapData = null;
			settings.aLevels[77].nMovesGradeA = 21;
			settings.aLevels[77].nMovesGradeB = 23;
			settings.aLevels[77].fTimeGradeA = 80;
			settings.aLevels[77].fTimeGradeB = 90;

			// Levels_03 slot 1 gives 122. Moves run 37 to 41 and time 45 to 55.
			settings.aLevels[78] = new SPuzzleModeLevelSettings();
			settings.aLevels[78].pResourceBlock = "Levels_03";
			settings.aLevels[78].nBlockIndex = 1;
			settings.aLevels[78].pPicBlock = "LevelPics_11";
			settings.aLevels[78].nPicIndex = 0;
			settings.aLevels[78].pLevelSettings = GWLD_Puzzle_Level_122.resource;
			settings.aLevels[78].pMapData = null;
			settings.aLevels[78].nMovesGradeA = 37;
			settings.aLevels[78].nMovesGradeB = 41;
			settings.aLevels[78].fTimeGradeA = 45;
			settings.aLevels[78].fTimeGradeB = 55;

			// Levels_01 slot 6 gives 107, with picture index 6. Moves run 21 to 26 and time 45 to
			// 55.
			settings.aLevels[79] = new SPuzzleModeLevelSettings();
			settings.aLevels[79].pResourceBlock = "Levels_01";
			settings.aLevels[79].nBlockIndex = 6;
			settings.aLevels[79].pPicBlock = "LevelPics_11";
			settings.aLevels[79].nPicIndex = 6;
			settings.aLevels[79].pLevelSettings = GWLD_Puzzle_Level_107.resource;
			settings.aLevels[79].pMapData = null;
			settings.aLevels[79].nMovesGradeA = 21;
			settings.aLevels[79].nMovesGradeB = 26;
			settings.aLevels[79].fTimeGradeA = 45;
			settings.aLevels[79].fTimeGradeB = 55;

			// Levels_02 slot 8 gives 119, with LevelPics_12 index 8. Moves run 38 to 42 and time
			// 55 to 65.
			settings.aLevels[80] = new SPuzzleModeLevelSettings();
			settings.aLevels[80].pResourceBlock = "Levels_02";
			settings.aLevels[80].nBlockIndex = 8;
			settings.aLevels[80].pPicBlock = "LevelPics_12";
			settings.aLevels[80].nPicIndex = 8;
			settings.aLevels[80].pLevelSettings = GWLD_Puzzle_Level_119.resource;
			settings.aLevels[80].pMapData = null;
			settings.aLevels[80].nMovesGradeA = 38;
			settings.aLevels[80].nMovesGradeB = 42;
			settings.aLevels[80].fTimeGradeA = 55;
			settings.aLevels[80].fTimeGradeB = 65;
						
			// Levels_01 slot 0 gives 100 + 0 + 1 = 101, with picture index 0. Moves run 141 to 145
			// and time 143 to 160.
			settings.aLevels[81] = new SPuzzleModeLevelSettings();
			settings.aLevels[81].pResourceBlock = "Levels_01";
			settings.aLevels[81].nBlockIndex = 0;
			settings.aLevels[81].pPicBlock = "LevelPics_11";
			settings.aLevels[81].nPicIndex = 0;
			settings.aLevels[81].pLevelSettings = GWLD_Puzzle_Level_101.resource;
			settings.aLevels[81].pMapData = null;
			settings.aLevels[81].nMovesGradeA = 141;
			settings.aLevels[81].nMovesGradeB = 145;
			settings.aLevels[81].fTimeGradeA = 143;
			settings.aLevels[81].fTimeGradeB = 160;
						
			// Levels_04 slot 2 gives 133. Moves run 40 to 45 and time 65 to 80.
			settings.aLevels[82] = new SPuzzleModeLevelSettings();
			settings.aLevels[82].pResourceBlock = "Levels_04";
			settings.aLevels[82].nBlockIndex = 2;
			settings.aLevels[82].pPicBlock = "LevelPics_11";
			settings.aLevels[82].nPicIndex = 0;
			settings.aLevels[82].pLevelSettings = GWLD_Puzzle_Level_133.resource;
			settings.aLevels[82].pMapData = null;
			settings.aLevels[82].nMovesGradeA = 40;
			settings.aLevels[82].nMovesGradeB = 45;
			settings.aLevels[82].fTimeGradeA = 65;
			settings.aLevels[82].fTimeGradeB = 80;
						
			// Levels_01 slot 7 gives 108, with picture index 7. Moves run 14 to 16 and time 20 to
			// 25.
			settings.aLevels[83] = new SPuzzleModeLevelSettings();
			settings.aLevels[83].pResourceBlock = "Levels_01";
			settings.aLevels[83].nBlockIndex = 7;
			settings.aLevels[83].pPicBlock = "LevelPics_11";
			settings.aLevels[83].nPicIndex = 7;
			settings.aLevels[83].pLevelSettings = GWLD_Puzzle_Level_108.resource;
			settings.aLevels[83].pMapData = null;
			settings.aLevels[83].nMovesGradeA = 14;
			settings.aLevels[83].nMovesGradeB = 16;
			settings.aLevels[83].fTimeGradeA = 20;
			settings.aLevels[83].fTimeGradeB = 25;
						
			// Levels_01 slot 2 gives 103, with picture index 2. Moves run 14 to 16 and time 25 to
			// 30.
			settings.aLevels[84] = new SPuzzleModeLevelSettings();
			settings.aLevels[84].pResourceBlock = "Levels_01";
			settings.aLevels[84].nBlockIndex = 2;
			settings.aLevels[84].pPicBlock = "LevelPics_11";
			settings.aLevels[84].nPicIndex = 2;
			settings.aLevels[84].pLevelSettings = GWLD_Puzzle_Level_103.resource;
			settings.aLevels[84].pMapData = null;
			settings.aLevels[84].nMovesGradeA = 14;
			settings.aLevels[84].nMovesGradeB = 16;
			settings.aLevels[84].fTimeGradeA = 25;
			settings.aLevels[84].fTimeGradeB = 30;
						
			// Levels_05 slot 7 gives 148. Moves run 16 to 18 and time 35 to 40.
			settings.aLevels[85] = new SPuzzleModeLevelSettings();
			settings.aLevels[85].pResourceBlock = "Levels_05";
			settings.aLevels[85].nBlockIndex = 7;
			settings.aLevels[85].pPicBlock = "LevelPics_11";
			settings.aLevels[85].nPicIndex = 0;
			settings.aLevels[85].pLevelSettings = GWLD_Puzzle_Level_148.resource;
			settings.aLevels[85].pMapData = null;
			settings.aLevels[85].nMovesGradeA = 16;
			settings.aLevels[85].nMovesGradeB = 18;
			settings.aLevels[85].fTimeGradeA = 35;
			settings.aLevels[85].fTimeGradeB = 40;
						
			// Levels_04 slot 6 gives 137. Moves run 62 to 70 and time 120 to 150.
			settings.aLevels[86] = new SPuzzleModeLevelSettings();
			settings.aLevels[86].pResourceBlock = "Levels_04";
			settings.aLevels[86].nBlockIndex = 6;
			settings.aLevels[86].pPicBlock = "LevelPics_11";
			settings.aLevels[86].nPicIndex = 0;
			settings.aLevels[86].pLevelSettings = GWLD_Puzzle_Level_137.resource;
			settings.aLevels[86].pMapData = null;
			settings.aLevels[86].nMovesGradeA = 62;
			settings.aLevels[86].nMovesGradeB = 70;
			settings.aLevels[86].fTimeGradeA = 120;
			settings.aLevels[86].fTimeGradeB = 150;
						
			// Levels_03 slot 3 gives 124. Moves run 46 to 50 and time 50 to 60.
			settings.aLevels[87] = new SPuzzleModeLevelSettings();
			settings.aLevels[87].pResourceBlock = "Levels_03";
			settings.aLevels[87].nBlockIndex = 3;
			settings.aLevels[87].pPicBlock = "LevelPics_11";
			settings.aLevels[87].nPicIndex = 0;
			settings.aLevels[87].pLevelSettings = GWLD_Puzzle_Level_124.resource;
			settings.aLevels[87].pMapData = null;
			settings.aLevels[87].nMovesGradeA = 46;
			settings.aLevels[87].nMovesGradeB = 50;
			settings.aLevels[87].fTimeGradeA = 50;
			settings.aLevels[87].fTimeGradeB = 60;
						
			// Levels_03 slot 6 gives 127. The B time limit of 40 is double the A limit of 20;
			// moves run 14 to 20.
			settings.aLevels[88] = new SPuzzleModeLevelSettings();
			settings.aLevels[88].pResourceBlock = "Levels_03";
			settings.aLevels[88].nBlockIndex = 6;
			settings.aLevels[88].pPicBlock = "LevelPics_11";
			settings.aLevels[88].nPicIndex = 0;
			settings.aLevels[88].pLevelSettings = GWLD_Puzzle_Level_127.resource;
			settings.aLevels[88].pMapData = null;
			settings.aLevels[88].nMovesGradeA = 14;
			settings.aLevels[88].nMovesGradeB = 20;
			settings.aLevels[88].fTimeGradeA = 20;
			settings.aLevels[88].fTimeGradeB = 40;
						
			// Levels_01 slot 9 gives 110, with picture index 9. Moves run 19 to 21 and time 30 to
			// 35.
			settings.aLevels[89] = new SPuzzleModeLevelSettings();
			settings.aLevels[89].pResourceBlock = "Levels_01";
			settings.aLevels[89].nBlockIndex = 9;
			settings.aLevels[89].pPicBlock = "LevelPics_11";
			settings.aLevels[89].nPicIndex = 9;
			settings.aLevels[89].pLevelSettings = GWLD_Puzzle_Level_110.resource;
			settings.aLevels[89].pMapData = null;
			settings.aLevels[89].nMovesGradeA = 19;
			settings.aLevels[89].nMovesGradeB = 21;
			settings.aLevels[89].fTimeGradeA = 30;
			settings.aLevels[89].fTimeGradeB = 35;
						
			// Levels_04 slot 4 gives 135. Moves run 76 to 84 and time 150 to 180.
			settings.aLevels[90] = new SPuzzleModeLevelSettings();
			settings.aLevels[90].pResourceBlock = "Levels_04";
			settings.aLevels[90].nBlockIndex = 4;
			settings.aLevels[90].pPicBlock = "LevelPics_11";
			settings.aLevels[90].nPicIndex = 0;
			settings.aLevels[90].pLevelSettings = GWLD_Puzzle_Level_135.resource;
			settings.aLevels[90].pMapData = null;
			settings.aLevels[90].nMovesGradeA = 76;
			settings.aLevels[90].nMovesGradeB = 84;
			settings.aLevels[90].fTimeGradeA = 150;
			settings.aLevels[90].fTimeGradeB = 180;
						
			// Levels_04 slot 1 gives 132. Moves run 51 to 55 and time 75 to 85.
			settings.aLevels[91] = new SPuzzleModeLevelSettings();
			settings.aLevels[91].pResourceBlock = "Levels_04";
			settings.aLevels[91].nBlockIndex = 1;
			settings.aLevels[91].pPicBlock = "LevelPics_11";
			settings.aLevels[91].nPicIndex = 0;
			settings.aLevels[91].pLevelSettings = GWLD_Puzzle_Level_132.resource;
			settings.aLevels[91].pMapData = null;
			settings.aLevels[91].nMovesGradeA = 51;
			settings.aLevels[91].nMovesGradeB = 55;
			settings.aLevels[91].fTimeGradeA = 75;
			settings.aLevels[91].fTimeGradeB = 85;
						
			// Levels_05 slot 0 gives 141. Moves run 32 to 36 and time 80 to 90.
			settings.aLevels[92] = new SPuzzleModeLevelSettings();
			settings.aLevels[92].pResourceBlock = "Levels_05";
			settings.aLevels[92].nBlockIndex = 0;
			settings.aLevels[92].pPicBlock = "LevelPics_11";
			settings.aLevels[92].nPicIndex = 0;
			settings.aLevels[92].pLevelSettings = GWLD_Puzzle_Level_141.resource;
			settings.aLevels[92].pMapData = null;
			settings.aLevels[92].nMovesGradeA = 32;
			settings.aLevels[92].nMovesGradeB = 36;
			settings.aLevels[92].fTimeGradeA = 80;
			settings.aLevels[92].fTimeGradeB = 90;

			// Levels_03 slot 2 gives 123. Moves run 27 to 33 and time 35 to 45.
			settings.aLevels[93] = new SPuzzleModeLevelSettings();
			settings.aLevels[93].pResourceBlock = "Levels_03";
			settings.aLevels[93].nBlockIndex = 2;
			settings.aLevels[93].pPicBlock = "LevelPics_11";
			settings.aLevels[93].nPicIndex = 0;
			settings.aLevels[93].pLevelSettings = GWLD_Puzzle_Level_123.resource;
			settings.aLevels[93].pMapData = null;
			settings.aLevels[93].nMovesGradeA = 27;
			settings.aLevels[93].nMovesGradeB = 33;
			settings.aLevels[93].fTimeGradeA = 35;
			settings.aLevels[93].fTimeGradeB = 45;

			// Levels_05 slot 4 gives 145. Moves run 84 to 90 and time 150 to 180.
			settings.aLevels[94] = new SPuzzleModeLevelSettings();
			settings.aLevels[94].pResourceBlock = "Levels_05";
			settings.aLevels[94].nBlockIndex = 4;
			settings.aLevels[94].pPicBlock = "LevelPics_11";
			settings.aLevels[94].nPicIndex = 0;
			settings.aLevels[94].pLevelSettings = GWLD_Puzzle_Level_145.resource;
			settings.aLevels[94].pMapData = null;
			settings.aLevels[94].nMovesGradeA = 84;
			settings.aLevels[94].nMovesGradeB = 90;
			settings.aLevels[94].fTimeGradeA = 150;
			settings.aLevels[94].fTimeGradeB = 180;

			// Levels_01 slot 3 gives 104, with picture index 3. The B move limit of 60 is double
			// the A limit of 30; time runs 130 to 200.
			settings.aLevels[95] = new SPuzzleModeLevelSettings();
			settings.aLevels[95].pResourceBlock = "Levels_01";
			settings.aLevels[95].nBlockIndex = 3;
			settings.aLevels[95].pPicBlock = "LevelPics_11";
			settings.aLevels[95].nPicIndex = 3;
			settings.aLevels[95].pLevelSettings = GWLD_Puzzle_Level_104.resource;
			settings.aLevels[95].pMapData = null;
			settings.aLevels[95].nMovesGradeA = 30;
			settings.aLevels[95].nMovesGradeB = 60;
			settings.aLevels[95].fTimeGradeA = 130;
			settings.aLevels[95].fTimeGradeB = 200;

			// Levels_01 slot 4 gives 105, with picture index 4. Moves run 113 to 117 and time 90
			// to 110.
			settings.aLevels[96] = new SPuzzleModeLevelSettings();
			settings.aLevels[96].pResourceBlock = "Levels_01";
			settings.aLevels[96].nBlockIndex = 4;
			settings.aLevels[96].pPicBlock = "LevelPics_11";
			settings.aLevels[96].nPicIndex = 4;
			settings.aLevels[96].pLevelSettings = GWLD_Puzzle_Level_105.resource;
			settings.aLevels[96].pMapData = null;
			settings.aLevels[96].nMovesGradeA = 113;
			settings.aLevels[96].nMovesGradeB = 117;
			settings.aLevels[96].fTimeGradeA = 90;
			settings.aLevels[96].fTimeGradeB = 110;

			// Levels_04 slot 3 gives 134. Moves run 68 to 80 and time 180 to 200.
			settings.aLevels[97] = new SPuzzleModeLevelSettings();
			settings.aLevels[97].pResourceBlock = "Levels_04";
			settings.aLevels[97].nBlockIndex = 3;
			settings.aLevels[97].pPicBlock = "LevelPics_11";
			settings.aLevels[97].nPicIndex = 0;
			settings.aLevels[97].pLevelSettings = GWLD_Puzzle_Level_134.resource;
			settings.aLevels[97].pMapData = null;
			settings.aLevels[97].nMovesGradeA = 68;
			settings.aLevels[97].nMovesGradeB = 80;
			settings.aLevels[97].fTimeGradeA = 180;
			settings.aLevels[97].fTimeGradeB = 200;

			// Levels_01 slot 8 gives 109, with picture index 8. Moves run 33 to 38 and time 50 to
			// 75.
			settings.aLevels[98] = new SPuzzleModeLevelSettings();
			settings.aLevels[98].pResourceBlock = "Levels_01";
			settings.aLevels[98].nBlockIndex = 8;
			settings.aLevels[98].pPicBlock = "LevelPics_11";
			settings.aLevels[98].nPicIndex = 8;
			settings.aLevels[98].pLevelSettings = GWLD_Puzzle_Level_109.resource;
			settings.aLevels[98].pMapData = null;
			settings.aLevels[98].nMovesGradeA = 33;
			settings.aLevels[98].nMovesGradeB = 38;
			settings.aLevels[98].fTimeGradeA = 50;
			settings.aLevels[98].fTimeGradeB = 75;

			// Levels_05 slot 9 gives 150 and closes the run of aLevels[50] to aLevels[99]. Moves
			// run 120 to 140 and time 200 to 230.
			settings.aLevels[99] = new SPuzzleModeLevelSettings();
			settings.aLevels[99].pResourceBlock = "Levels_05";
			settings.aLevels[99].nBlockIndex = 9;
			settings.aLevels[99].pPicBlock = "LevelPics_11";
			settings.aLevels[99].nPicIndex = 0;
			settings.aLevels[99].pLevelSettings = GWLD_Puzzle_Level_150.resource;
			settings.aLevels[99].pMapData = null;
			settings.aLevels[99].nMovesGradeA = 120;
			settings.aLevels[99].nMovesGradeB = 140;
			settings.aLevels[99].fTimeGradeA = 200;
			settings.aLevels[99].fTimeGradeB = 230;

			/*
				LEVELS - set level resource block names and index - pb6
			*/
				
			settings.aLevels[100] = new SPuzzleModeLevelSettings();
			// aLevels[100] to aLevels[149] take each slot of Levels_06 to Levels_10 once, in mixed
			// order. Levels_06 and Levels_07 slots, and Levels_08 slots 0 to 8, use
			// GWLD_Puzzle_Level numbered (block − 6) × 10 + slot + 1. Here Levels_06 slot 0 gives
			// 0 + 0 + 1 = 001, with picture index 0. Moves run 9 to 11 and time 10 to 15.
			settings.aLevels[100].pResourceBlock = "Levels_06";
			settings.aLevels[100].nBlockIndex = 0;
			settings.aLevels[100].pPicBlock = "LevelPics_11";
			settings.aLevels[100].nPicIndex = 0;
			settings.aLevels[100].pLevelSettings = GWLD_Puzzle_Level_001.resource;
			settings.aLevels[100].pMapData = null;
			settings.aLevels[100].nMovesGradeA = 9;
			settings.aLevels[100].nMovesGradeB = 11;
			settings.aLevels[100].fTimeGradeA = 10;
			settings.aLevels[100].fTimeGradeB = 15;

			// Levels_08 slot 4 gives (8 − 6) × 10 + 4 + 1 = 025. Moves run 15 to 18 and time 20 to
			// 25.
			settings.aLevels[101] = new SPuzzleModeLevelSettings();
			settings.aLevels[101].pResourceBlock = "Levels_08";
			settings.aLevels[101].nBlockIndex = 4;
			settings.aLevels[101].pPicBlock = "LevelPics_11";
			settings.aLevels[101].nPicIndex = 0;
			settings.aLevels[101].pLevelSettings = GWLD_Puzzle_Level_025.resource;
			settings.aLevels[101].pMapData = null;
			settings.aLevels[101].nMovesGradeA = 15;
			settings.aLevels[101].nMovesGradeB = 18;
			settings.aLevels[101].fTimeGradeA = 20;
			settings.aLevels[101].fTimeGradeB = 25;

			// Levels_09 and Levels_10 slots, and Levels_08 slot 9, use GWLD_Puzzle_Sokoban
			// numbered (block − 8) × 10 + slot − 8. Here Levels_09 slot 5 gives 10 + 5 − 8 = 007.
			// Moves run 18 to 20 and time 20 to 30.
			settings.aLevels[102] = new SPuzzleModeLevelSettings();
			settings.aLevels[102].pResourceBlock = "Levels_09";
			settings.aLevels[102].nBlockIndex = 5;
			settings.aLevels[102].pPicBlock = "LevelPics_11";
			settings.aLevels[102].nPicIndex = 0;
			settings.aLevels[102].pLevelSettings = GWLD_Puzzle_Sokoban_007.resource;
			settings.aLevels[102].pMapData = null;
			settings.aLevels[102].nMovesGradeA = 18;
			settings.aLevels[102].nMovesGradeB = 20;
			settings.aLevels[102].fTimeGradeA = 20;
			settings.aLevels[102].fTimeGradeB = 30;

			// Levels_08 slot 9 gives Sokoban 0 + 9 − 8 = 001, so this slot of Levels_08 pairs with
			// a Sokoban class while its slots 0 to 8 pair with Puzzle_Level 021 to 029. The move
			// gap is 21 (17 to 38); time runs 20 to 30.
			settings.aLevels[103] = new SPuzzleModeLevelSettings();
			settings.aLevels[103].pResourceBlock = "Levels_08";
			settings.aLevels[103].nBlockIndex = 9;
			settings.aLevels[103].pPicBlock = "LevelPics_11";
			settings.aLevels[103].nPicIndex = 0;
			settings.aLevels[103].pLevelSettings = GWLD_Puzzle_Sokoban_001.resource;
			settings.aLevels[103].pMapData = null;
			settings.aLevels[103].nMovesGradeA = 17;
			settings.aLevels[103].nMovesGradeB = 38;
			settings.aLevels[103].fTimeGradeA = 20;
			settings.aLevels[103].fTimeGradeB = 30;

			// Levels_08 slot 2 gives 20 + 3 = 023. Moves run 12 to 16 and time 20 to 24.
			settings.aLevels[104] = new SPuzzleModeLevelSettings();
			settings.aLevels[104].pResourceBlock = "Levels_08";
			settings.aLevels[104].nBlockIndex = 2;
			settings.aLevels[104].pPicBlock = "LevelPics_11";
			settings.aLevels[104].nPicIndex = 0;
			settings.aLevels[104].pLevelSettings = GWLD_Puzzle_Level_023.resource;
			settings.aLevels[104].pMapData = null;
			settings.aLevels[104].nMovesGradeA = 12;
			settings.aLevels[104].nMovesGradeB = 16;
			settings.aLevels[104].fTimeGradeA = 20;
			settings.aLevels[104].fTimeGradeB = 24;
			
			// Levels_07 slot 0 gives 10 + 0 + 1 = 011. Its picture is LevelPics_12 index 0;
			// Levels_07 records repeat the picture choices of Levels_12 and Levels_02 slot for
			// slot. Moves run 4 to 6 and time 20 to 26.
			settings.aLevels[105] = new SPuzzleModeLevelSettings();
			settings.aLevels[105].pResourceBlock = "Levels_07";
			settings.aLevels[105].nBlockIndex = 0;
			settings.aLevels[105].pPicBlock = "LevelPics_12";
			settings.aLevels[105].nPicIndex = 0;
			settings.aLevels[105].pLevelSettings = GWLD_Puzzle_Level_011.resource;
			settings.aLevels[105].pMapData = null;
			settings.aLevels[105].nMovesGradeA = 4;
			settings.aLevels[105].nMovesGradeB = 6;
			settings.aLevels[105].fTimeGradeA = 20;
			settings.aLevels[105].fTimeGradeB = 26;

			// Levels_09 slot 4 gives Sokoban 10 + 4 − 8 = 006. Moves run 35 to 45 and time 35 to
			// 50.
			settings.aLevels[106] = new SPuzzleModeLevelSettings();
			settings.aLevels[106].pResourceBlock = "Levels_09";
			settings.aLevels[106].nBlockIndex = 4;
			settings.aLevels[106].pPicBlock = "LevelPics_11";
			settings.aLevels[106].nPicIndex = 0;
			settings.aLevels[106].pLevelSettings = GWLD_Puzzle_Sokoban_006.resource;
			settings.aLevels[106].pMapData = null;
			settings.aLevels[106].nMovesGradeA = 35;
			settings.aLevels[106].nMovesGradeB = 45;
			settings.aLevels[106].fTimeGradeA = 35;
			settings.aLevels[106].fTimeGradeB = 50;

			// Levels_06 slot 4 gives 005. Levels_06 records use LevelPics_11 with the picture
			// index equal to the slot, like Levels_11 and Levels_01. Moves run 7 to 10 and time 23
			// to 30.
			settings.aLevels[107] = new SPuzzleModeLevelSettings();
			settings.aLevels[107].pResourceBlock = "Levels_06";
			settings.aLevels[107].nBlockIndex = 4;
			settings.aLevels[107].pPicBlock = "LevelPics_11";
			settings.aLevels[107].nPicIndex = 4;
			settings.aLevels[107].pLevelSettings = GWLD_Puzzle_Level_005.resource;
			settings.aLevels[107].pMapData = null;
			settings.aLevels[107].nMovesGradeA = 7;
			settings.aLevels[107].nMovesGradeB = 10;
			settings.aLevels[107].fTimeGradeA = 23;
			settings.aLevels[107].fTimeGradeB = 30;

			// Levels_06 slot 1 gives 002, with picture index 1. Moves run 10 to 13 and time 26 to
			// 28.
			settings.aLevels[108] = new SPuzzleModeLevelSettings();
			settings.aLevels[108].pResourceBlock = "Levels_06";
			settings.aLevels[108].nBlockIndex = 1;
			settings.aLevels[108].pPicBlock = "LevelPics_11";
			settings.aLevels[108].nPicIndex = 1;
			settings.aLevels[108].pLevelSettings = GWLD_Puzzle_Level_002.resource;
			settings.aLevels[108].pMapData = null;
			settings.aLevels[108].nMovesGradeA = 10;
			settings.aLevels[108].nMovesGradeB = 13;
			settings.aLevels[108].fTimeGradeA = 26;
			settings.aLevels[108].fTimeGradeB = 28;

			// Levels_08 slot 3 gives 024. Moves run 47 to 50 and time 45 to 55.
			settings.aLevels[109] = new SPuzzleModeLevelSettings();
			settings.aLevels[109].pResourceBlock = "Levels_08";
			settings.aLevels[109].nBlockIndex = 3;
			settings.aLevels[109].pPicBlock = "LevelPics_11";
			settings.aLevels[109].nPicIndex = 0;
			settings.aLevels[109].pLevelSettings = GWLD_Puzzle_Level_024.resource;
			settings.aLevels[109].pMapData = null;
			settings.aLevels[109].nMovesGradeA = 47;
			settings.aLevels[109].nMovesGradeB = 50;
			settings.aLevels[109].fTimeGradeA = 45;
			settings.aLevels[109].fTimeGradeB = 55;

			// Levels_09 slot 3 gives Sokoban 005. The move gap is 12 (38 to 50); time runs 45 to
			// 60.
			settings.aLevels[110] = new SPuzzleModeLevelSettings();
			settings.aLevels[110].pResourceBlock = "Levels_09";
			settings.aLevels[110].nBlockIndex = 3;
			settings.aLevels[110].pPicBlock = "LevelPics_11";
			settings.aLevels[110].nPicIndex = 0;
			settings.aLevels[110].pLevelSettings = GWLD_Puzzle_Sokoban_005.resource;
			settings.aLevels[110].pMapData = null;
			settings.aLevels[110].nMovesGradeA = 38;
			settings.aLevels[110].nMovesGradeB = 50;
			settings.aLevels[110].fTimeGradeA = 45;
			settings.aLevels[110].fTimeGradeB = 60;

			// Levels_06 slot 3 gives 004, with picture index 3. Moves run 13 to 15 and time 21 to
			// 25.
			settings.aLevels[111] = new SPuzzleModeLevelSettings();
			settings.aLevels[111].pResourceBlock = "Levels_06";
			settings.aLevels[111].nBlockIndex = 3;
			settings.aLevels[111].pPicBlock = "LevelPics_11";
			settings.aLevels[111].nPicIndex = 3;
			settings.aLevels[111].pLevelSettings = GWLD_Puzzle_Level_004.resource;
			settings.aLevels[111].pMapData = null;
			settings.aLevels[111].nMovesGradeA = 13;
			settings.aLevels[111].nMovesGradeB = 15;
			settings.aLevels[111].fTimeGradeA = 21;
			settings.aLevels[111].fTimeGradeB = 25;

			// Levels_10 slot 6 gives Sokoban 20 + 6 − 8 = 018. Moves run 24 to 28 and time 25 to
			// 35.
			settings.aLevels[112] = new SPuzzleModeLevelSettings();
			settings.aLevels[112].pResourceBlock = "Levels_10";
			settings.aLevels[112].nBlockIndex = 6;
			settings.aLevels[112].pPicBlock = "LevelPics_11";
			settings.aLevels[112].nPicIndex = 0;
			settings.aLevels[112].pLevelSettings = GWLD_Puzzle_Sokoban_018.resource;
			settings.aLevels[112].pMapData = null;
			settings.aLevels[112].nMovesGradeA = 24;
			settings.aLevels[112].nMovesGradeB = 28;
			settings.aLevels[112].fTimeGradeA = 25;
			settings.aLevels[112].fTimeGradeB = 35;

			// Levels_09 slot 1 gives Sokoban 003. Moves run 26 to 37 and time 25 to 35.
			settings.aLevels[113] = new SPuzzleModeLevelSettings();
			settings.aLevels[113].pResourceBlock = "Levels_09";
			settings.aLevels[113].nBlockIndex = 1;
			settings.aLevels[113].pPicBlock = "LevelPics_11";
			settings.aLevels[113].nPicIndex = 0;
			settings.aLevels[113].pLevelSettings = GWLD_Puzzle_Sokoban_003.resource;
			settings.aLevels[113].pMapData = null;
			settings.aLevels[113].nMovesGradeA = 26;
			settings.aLevels[113].nMovesGradeB = 37;
			settings.aLevels[113].fTimeGradeA = 25;
			settings.aLevels[113].fTimeGradeB = 35;

			// Levels_07 slot 3 gives 014, with LevelPics_12 index 3. Moves run 43 to 50 and time
			// 70 to 85.
			settings.aLevels[114] = new SPuzzleModeLevelSettings();
			settings.aLevels[114].pResourceBlock = "Levels_07";
			settings.aLevels[114].nBlockIndex = 3;
			settings.aLevels[114].pPicBlock = "LevelPics_12";
			settings.aLevels[114].nPicIndex = 3;
			settings.aLevels[114].pLevelSettings = GWLD_Puzzle_Level_014.resource;
			settings.aLevels[114].pMapData = null;
			settings.aLevels[114].nMovesGradeA = 43;
			settings.aLevels[114].nMovesGradeB = 50;
			settings.aLevels[114].fTimeGradeA = 70;
			settings.aLevels[114].fTimeGradeB = 85;
						
			// Levels_07 slot 5 gives 016, with LevelPics_12 index 5. Moves run 23 to 26 and time
			// 55 to 65.
			settings.aLevels[115] = new SPuzzleModeLevelSettings();
			settings.aLevels[115].pResourceBlock = "Levels_07";
			settings.aLevels[115].nBlockIndex = 5;
			settings.aLevels[115].pPicBlock = "LevelPics_12";
			settings.aLevels[115].nPicIndex = 5;
			settings.aLevels[115].pLevelSettings = GWLD_Puzzle_Level_016.resource;
			settings.aLevels[115].pMapData = null;
			settings.aLevels[115].nMovesGradeA = 23;
			settings.aLevels[115].nMovesGradeB = 26;
			settings.aLevels[115].fTimeGradeA = 55;
			settings.aLevels[115].fTimeGradeB = 65;
						
			// Levels_06 slot 5 gives 006, with picture index 5. Moves run 11 to 15 and time 28 to
			// 38.
			settings.aLevels[116] = new SPuzzleModeLevelSettings();
			settings.aLevels[116].pResourceBlock = "Levels_06";
			settings.aLevels[116].nBlockIndex = 5;
			settings.aLevels[116].pPicBlock = "LevelPics_11";
			settings.aLevels[116].nPicIndex = 5;
			settings.aLevels[116].pLevelSettings = GWLD_Puzzle_Level_006.resource;
			settings.aLevels[116].pMapData = null;
			settings.aLevels[116].nMovesGradeA = 11;
			settings.aLevels[116].nMovesGradeB = 15;
			settings.aLevels[116].fTimeGradeA = 28;
			settings.aLevels[116].fTimeGradeB = 38;
						
			// Levels_09 slot 6 gives Sokoban 008. Moves run 28 to 34 and time 25 to 35.
			settings.aLevels[117] = new SPuzzleModeLevelSettings();
			settings.aLevels[117].pResourceBlock = "Levels_09";
			settings.aLevels[117].nBlockIndex = 6;
			settings.aLevels[117].pPicBlock = "LevelPics_11";
			settings.aLevels[117].nPicIndex = 0;
			settings.aLevels[117].pLevelSettings = GWLD_Puzzle_Sokoban_008.resource;
			settings.aLevels[117].pMapData = null;
			settings.aLevels[117].nMovesGradeA = 28;
			settings.aLevels[117].nMovesGradeB = 34;
			settings.aLevels[117].fTimeGradeA = 25;
			settings.aLevels[117].fTimeGradeB = 35;
						
			// Levels_09 slot 0 gives Sokoban 10 + 0 − 8 = 002. Moves run 102 to 120 and time 110
			// to 130.
			settings.aLevels[118] = new SPuzzleModeLevelSettings();
			settings.aLevels[118].pResourceBlock = "Levels_09";
			settings.aLevels[118].nBlockIndex = 0;
			settings.aLevels[118].pPicBlock = "LevelPics_11";
			settings.aLevels[118].nPicIndex = 0;
			settings.aLevels[118].pLevelSettings = GWLD_Puzzle_Sokoban_002.resource;
			settings.aLevels[118].pMapData = null;
			settings.aLevels[118].nMovesGradeA = 102;
			settings.aLevels[118].nMovesGradeB = 120;
			settings.aLevels[118].fTimeGradeA = 110;
			settings.aLevels[118].fTimeGradeB = 130;
						
			// Levels_06 slot 9 gives 010, with picture index 9. Moves run 6 to 10 and time 35 to
			// 50.
			settings.aLevels[119] = new SPuzzleModeLevelSettings();
			settings.aLevels[119].pResourceBlock = "Levels_06";
			settings.aLevels[119].nBlockIndex = 9;
			settings.aLevels[119].pPicBlock = "LevelPics_11";
			settings.aLevels[119].nPicIndex = 9;
			settings.aLevels[119].pLevelSettings = GWLD_Puzzle_Level_010.resource;
			settings.aLevels[119].pMapData = null;
			settings.aLevels[119].nMovesGradeA = 6;
			settings.aLevels[119].nMovesGradeB = 10;
			settings.aLevels[119].fTimeGradeA = 35;
			settings.aLevels[119].fTimeGradeB = 50;
						
			// Levels_10 slot 4 gives Sokoban 016. Moves run 216 to 230 and time 175 to 200.
			settings.aLevels[120] = new SPuzzleModeLevelSettings();
			settings.aLevels[120].pResourceBlock = "Levels_10";
			settings.aLevels[120].nBlockIndex = 4;
			settings.aLevels[120].pPicBlock = "LevelPics_11";
			settings.aLevels[120].nPicIndex = 0;
			settings.aLevels[120].pLevelSettings = GWLD_Puzzle_Sokoban_016.resource;
			settings.aLevels[120].pMapData = null;
			settings.aLevels[120].nMovesGradeA = 216;
			settings.aLevels[120].nMovesGradeB = 230;
			settings.aLevels[120].fTimeGradeA = 175;
			settings.aLevels[120].fTimeGradeB = 200;
						
			// Levels_09 slot 2 gives Sokoban 004. Moves run 26 to 30 and time 35 to 50.
			settings.aLevels[121] = new SPuzzleModeLevelSettings();
			settings.aLevels[121].pResourceBlock = "Levels_09";
			settings.aLevels[121].nBlockIndex = 2;
			settings.aLevels[121].pPicBlock = "LevelPics_11";
			settings.aLevels[121].nPicIndex = 0;
			settings.aLevels[121].pLevelSettings = GWLD_Puzzle_Sokoban_004.resource;
			settings.aLevels[121].pMapData = null;
			settings.aLevels[121].nMovesGradeA = 26;
			settings.aLevels[121].nMovesGradeB = 30;
			settings.aLevels[121].fTimeGradeA = 35;
			settings.aLevels[121].fTimeGradeB = 50;
						
			// Levels_10 slot 5 gives Sokoban 017. Moves run 32 to 36 and time 45 to 60.
			settings.aLevels[122] = new SPuzzleModeLevelSettings();
			settings.aLevels[122].pResourceBlock = "Levels_10";
			settings.aLevels[122].nBlockIndex = 5;
			settings.aLevels[122].pPicBlock = "LevelPics_11";
			settings.aLevels[122].nPicIndex = 0;
			settings.aLevels[122].pLevelSettings = GWLD_Puzzle_Sokoban_017.resource;
			settings.aLevels[122].pMapData = null;
			settings.aLevels[122].nMovesGradeA = 32;
			settings.aLevels[122].nMovesGradeB = 36;
			settings.aLevels[122].fTimeGradeA = 45;
			settings.aLevels[122].fTimeGradeB = 60;
						
			// Levels_07 slot 4 gives 015, with LevelPics_11 index 4 as at aLevels[14] and
			// aLevels[55]. Moves run 40 to 46 and time 45 to 65.
			settings.aLevels[123] = new SPuzzleModeLevelSettings();
			settings.aLevels[123].pResourceBlock = "Levels_07";
			settings.aLevels[123].nBlockIndex = 4;
			settings.aLevels[123].pPicBlock = "LevelPics_11";
			settings.aLevels[123].nPicIndex = 4;
			settings.aLevels[123].pLevelSettings = GWLD_Puzzle_Level_015.resource;
			settings.aLevels[123].pMapData = null;
			settings.aLevels[123].nMovesGradeA = 40;
			settings.aLevels[123].nMovesGradeB = 46;
			settings.aLevels[123].fTimeGradeA = 45;
			settings.aLevels[123].fTimeGradeB = 65;
						
			// Levels_06 slot 6 gives 007, with picture index 6. Moves run 15 to 20 and time 24 to
			// 34.
			settings.aLevels[124] = new SPuzzleModeLevelSettings();
			settings.aLevels[124].pResourceBlock = "Levels_06";
			settings.aLevels[124].nBlockIndex = 6;
			settings.aLevels[124].pPicBlock = "LevelPics_11";
			settings.aLevels[124].nPicIndex = 6;
			settings.aLevels[124].pLevelSettings = GWLD_Puzzle_Level_007.resource;
			settings.aLevels[124].pMapData = null;
			settings.aLevels[124].nMovesGradeA = 15;
			settings.aLevels[124].nMovesGradeB = 20;
			settings.aLevels[124].fTimeGradeA = 24;
			settings.aLevels[124].fTimeGradeB = 34;
						
			// Levels_06 slot 2 gives 003, with picture index 2. Moves run 21 to 24 and time 31 to
			// 35.
			settings.aLevels[125] = new SPuzzleModeLevelSettings();
			settings.aLevels[125].pResourceBlock = "Levels_06";
			settings.aLevels[125].nBlockIndex = 2;
			settings.aLevels[125].pPicBlock = "LevelPics_11";
			settings.aLevels[125].nPicIndex = 2;
			settings.aLevels[125].pLevelSettings = GWLD_Puzzle_Level_003.resource;
			settings.aLevels[125].pMapData = null;
			settings.aLevels[125].nMovesGradeA = 21;
			settings.aLevels[125].nMovesGradeB = 24;
			settings.aLevels[125].fTimeGradeA = 31;
			settings.aLevels[125].fTimeGradeB = 35;
						
			// Levels_10 slot 3 gives Sokoban 20 + 3 − 8 = 015. Its move limits, 390 to 420, are
			// the highest in the table; time runs 370 to 450.
			settings.aLevels[126] = new SPuzzleModeLevelSettings();
			settings.aLevels[126].pResourceBlock = "Levels_10";
			settings.aLevels[126].nBlockIndex = 3;
			settings.aLevels[126].pPicBlock = "LevelPics_11";
			settings.aLevels[126].nPicIndex = 0;
			settings.aLevels[126].pLevelSettings = GWLD_Puzzle_Sokoban_015.resource;
			settings.aLevels[126].pMapData = null;
			settings.aLevels[126].nMovesGradeA = 390;
			settings.aLevels[126].nMovesGradeB = 420;
			settings.aLevels[126].fTimeGradeA = 370;
			settings.aLevels[126].fTimeGradeB = 450;
						
			// Levels_09 slot 7 gives Sokoban 009. Moves run 13 to 17 and time 25 to 35.
			settings.aLevels[127] = new SPuzzleModeLevelSettings();
			settings.aLevels[127].pResourceBlock = "Levels_09";
			settings.aLevels[127].nBlockIndex = 7;
			settings.aLevels[127].pPicBlock = "LevelPics_11";
			settings.aLevels[127].nPicIndex = 0;
			settings.aLevels[127].pLevelSettings = GWLD_Puzzle_Sokoban_009.resource;
			settings.aLevels[127].pMapData = null;
			settings.aLevels[127].nMovesGradeA = 13;
			settings.aLevels[127].nMovesGradeB = 17;
			settings.aLevels[127].fTimeGradeA = 25;
			settings.aLevels[127].fTimeGradeB = 35;
						
			// Levels_10 slot 0 gives Sokoban 20 + 0 − 8 = 012. Moves run 98 to 110 and time 80 to
			// 110.
			settings.aLevels[128] = new SPuzzleModeLevelSettings();
			settings.aLevels[128].pResourceBlock = "Levels_10";
			settings.aLevels[128].nBlockIndex = 0;
			settings.aLevels[128].pPicBlock = "LevelPics_11";
			settings.aLevels[128].nPicIndex = 0;
			settings.aLevels[128].pLevelSettings = GWLD_Puzzle_Sokoban_012.resource;
			settings.aLevels[128].pMapData = null;
			settings.aLevels[128].nMovesGradeA = 98;
			settings.aLevels[128].nMovesGradeB = 110;
			settings.aLevels[128].fTimeGradeA = 80;
			settings.aLevels[128].fTimeGradeB = 110;
						
			// Levels_07 slot 6 gives 017, with LevelPics_12 index 6. Moves run 141 to 152 and time
			// 125 to 155.
			settings.aLevels[129] = new SPuzzleModeLevelSettings();
			settings.aLevels[129].pResourceBlock = "Levels_07";
			settings.aLevels[129].nBlockIndex = 6;
			settings.aLevels[129].pPicBlock = "LevelPics_12";
			settings.aLevels[129].nPicIndex = 6;
			settings.aLevels[129].pLevelSettings = GWLD_Puzzle_Level_017.resource;
			settings.aLevels[129].pMapData = null;
			settings.aLevels[129].nMovesGradeA = 141;
			settings.aLevels[129].nMovesGradeB = 152;
			settings.aLevels[129].fTimeGradeA = 125;
			settings.aLevels[129].fTimeGradeB = 155;
						
			// Levels_07 slot 7 gives 018, with LevelPics_17 index 7 as at aLevels[17] and
			// aLevels[67]. Moves run 40 to 50 and time 80 to 100.
			settings.aLevels[130] = new SPuzzleModeLevelSettings();
			settings.aLevels[130].pResourceBlock = "Levels_07";
			settings.aLevels[130].nBlockIndex = 7;
			settings.aLevels[130].pPicBlock = "LevelPics_17";
			settings.aLevels[130].nPicIndex = 7;
			settings.aLevels[130].pLevelSettings = GWLD_Puzzle_Level_018.resource;
			settings.aLevels[130].pMapData = null;
			settings.aLevels[130].nMovesGradeA = 40;
			settings.aLevels[130].nMovesGradeB = 50;
			settings.aLevels[130].fTimeGradeA = 80;
			settings.aLevels[130].fTimeGradeB = 100;
						
			// Levels_09 slot 8 gives Sokoban 010. Moves run 102 to 110 and time 105 to 125.
			settings.aLevels[131] = new SPuzzleModeLevelSettings();
			settings.aLevels[131].pResourceBlock = "Levels_09";
			settings.aLevels[131].nBlockIndex = 8;
			settings.aLevels[131].pPicBlock = "LevelPics_11";
			settings.aLevels[131].nPicIndex = 0;
			settings.aLevels[131].pLevelSettings = GWLD_Puzzle_Sokoban_010.resource;
			settings.aLevels[131].pMapData = null;
			settings.aLevels[131].nMovesGradeA = 102;
			settings.aLevels[131].nMovesGradeB = 110;
			settings.aLevels[131].fTimeGradeA = 105;
			settings.aLevels[131].fTimeGradeB = 125;
						
			// Levels_10 slot 1 gives Sokoban 013. Moves run 26 to 30 and time 32 to 40.
			settings.aLevels[132] = new SPuzzleModeLevelSettings();
			settings.aLevels[132].pResourceBlock = "Levels_10";
			settings.aLevels[132].nBlockIndex = 1;
			settings.aLevels[132].pPicBlock = "LevelPics_11";
			settings.aLevels[132].nPicIndex = 0;
			settings.aLevels[132].pLevelSettings = GWLD_Puzzle_Sokoban_013.resource;
			settings.aLevels[132].pMapData = null;
			settings.aLevels[132].nMovesGradeA = 26;
			settings.aLevels[132].nMovesGradeB = 30;
			settings.aLevels[132].fTimeGradeA = 32;
			settings.aLevels[132].fTimeGradeB = 40;

			// Levels_06 slot 7 gives 008, with picture index 7. Moves run 10 to 12 and time 30 to
			// 40.
			settings.aLevels[133] = new SPuzzleModeLevelSettings();
			settings.aLevels[133].pResourceBlock = "Levels_06";
			settings.aLevels[133].nBlockIndex = 7;
			settings.aLevels[133].pPicBlock = "LevelPics_11";
			settings.aLevels[133].nPicIndex = 7;
			settings.aLevels[133].pLevelSettings = GWLD_Puzzle_Level_008.resource;
			settings.aLevels[133].pMapData = null;
			settings.aLevels[133].nMovesGradeA = 10;
			settings.aLevels[133].nMovesGradeB = 12;
			settings.aLevels[133].fTimeGradeA = 30;
			settings.aLevels[133].fTimeGradeB = 40;
						
			// Levels_10 slot 2 gives Sokoban 014. Moves run 251 to 260 and time 250 to 270.
			settings.aLevels[134] = new SPuzzleModeLevelSettings();
			settings.aLevels[134].pResourceBlock = "Levels_10";
			settings.aLevels[134].nBlockIndex = 2;
			settings.aLevels[134].pPicBlock = "LevelPics_11";
			settings.aLevels[134].nPicIndex = 0;
			settings.aLevels[134].pLevelSettings = GWLD_Puzzle_Sokoban_014.resource;
			settings.aLevels[134].pMapData = null;
			settings.aLevels[134].nMovesGradeA = 251;
			settings.aLevels[134].nMovesGradeB = 260;
			settings.aLevels[134].fTimeGradeA = 250;
			settings.aLevels[134].fTimeGradeB = 270;
						
			// Levels_07 slot 1 gives 012, with LevelPics_12 index 1. Moves run 40 to 46 and time
			// 75 to 90.
			settings.aLevels[135] = new SPuzzleModeLevelSettings();
			settings.aLevels[135].pResourceBlock = "Levels_07";
			settings.aLevels[135].nBlockIndex = 1;
			settings.aLevels[135].pPicBlock = "LevelPics_12";
			settings.aLevels[135].nPicIndex = 1;
			settings.aLevels[135].pLevelSettings = GWLD_Puzzle_Level_012.resource;
			settings.aLevels[135].pMapData = null;
			settings.aLevels[135].nMovesGradeA = 40;
			settings.aLevels[135].nMovesGradeB = 46;
			settings.aLevels[135].fTimeGradeA = 75;
			settings.aLevels[135].fTimeGradeB = 90;
						
			// Levels_06 slot 8 gives 009, with picture index 8, and is the last Levels_06 slot
			// used. Moves run 37 to 40 and time 50 to 80.
			settings.aLevels[136] = new SPuzzleModeLevelSettings();
			settings.aLevels[136].pResourceBlock = "Levels_06";
			settings.aLevels[136].nBlockIndex = 8;
			settings.aLevels[136].pPicBlock = "LevelPics_11";
			settings.aLevels[136].nPicIndex = 8;
			settings.aLevels[136].pLevelSettings = GWLD_Puzzle_Level_009.resource;
			settings.aLevels[136].pMapData = null;
			settings.aLevels[136].nMovesGradeA = 37;
			settings.aLevels[136].nMovesGradeB = 40;
			settings.aLevels[136].fTimeGradeA = 50;
			settings.aLevels[136].fTimeGradeB = 80;
						
			// Levels_08 slot 0 gives 20 + 0 + 1 = 021. Moves run 73 to 80 and time 70 to 90.
			settings.aLevels[137] = new SPuzzleModeLevelSettings();
			settings.aLevels[137].pResourceBlock = "Levels_08";
			settings.aLevels[137].nBlockIndex = 0;
			settings.aLevels[137].pPicBlock = "LevelPics_11";
			settings.aLevels[137].nPicIndex = 0;
			settings.aLevels[137].pLevelSettings = GWLD_Puzzle_Level_021.resource;
			settings.aLevels[137].pMapData = null;
			settings.aLevels[137].nMovesGradeA = 73;
			settings.aLevels[137].nMovesGradeB = 80;
			settings.aLevels[137].fTimeGradeA = 70;
			settings.aLevels[137].fTimeGradeB = 90;
						
			// Levels_07 slot 2 gives 013, with LevelPics_12 index 2. Moves run 116 to 130 and time
			// 230 to 260.
			settings.aLevels[138] = new SPuzzleModeLevelSettings();
			settings.aLevels[138].pResourceBlock = "Levels_07";
			settings.aLevels[138].nBlockIndex = 2;
			settings.aLevels[138].pPicBlock = "LevelPics_12";
			settings.aLevels[138].nPicIndex = 2;
			settings.aLevels[138].pLevelSettings = GWLD_Puzzle_Level_013.resource;
			settings.aLevels[138].pMapData = null;
			settings.aLevels[138].nMovesGradeA = 116;
			settings.aLevels[138].nMovesGradeB = 130;
			settings.aLevels[138].fTimeGradeA = 230;
			settings.aLevels[138].fTimeGradeB = 260;
						
			// Levels_09 slot 9 gives Sokoban 10 + 9 − 8 = 011, and Levels_10 slot 0 gives 012, so
			// the Sokoban numbers run on from one block to the next. Moves run 256 to 280 and time
			// 270 to 300.
			settings.aLevels[139] = new SPuzzleModeLevelSettings();
			settings.aLevels[139].pResourceBlock = "Levels_09";
			settings.aLevels[139].nBlockIndex = 9;
			settings.aLevels[139].pPicBlock = "LevelPics_11";
			settings.aLevels[139].nPicIndex = 0;
			settings.aLevels[139].pLevelSettings = GWLD_Puzzle_Sokoban_011.resource;
			settings.aLevels[139].pMapData = null;
			settings.aLevels[139].nMovesGradeA = 256;
			settings.aLevels[139].nMovesGradeB = 280;
			settings.aLevels[139].fTimeGradeA = 270;
			settings.aLevels[139].fTimeGradeB = 300;
						
			// Levels_07 slot 8 gives 019, with LevelPics_12 index 8. Moves run 90 to 100 and time
			// 130 to 145.
			settings.aLevels[140] = new SPuzzleModeLevelSettings();
			settings.aLevels[140].pResourceBlock = "Levels_07";
			settings.aLevels[140].nBlockIndex = 8;
			settings.aLevels[140].pPicBlock = "LevelPics_12";
			settings.aLevels[140].nPicIndex = 8;
			settings.aLevels[140].pLevelSettings = GWLD_Puzzle_Level_019.resource;
			settings.aLevels[140].pMapData = null;
			settings.aLevels[140].nMovesGradeA = 90;
			settings.aLevels[140].nMovesGradeB = 100;
			settings.aLevels[140].fTimeGradeA = 130;
			settings.aLevels[140].fTimeGradeB = 145;
						
			// Levels_07 slot 9 gives 020, with LevelPics_11 index 0 as at aLevels[19] and
			// aLevels[75]. Moves run 93 to 103 and time 110 to 125.
			settings.aLevels[141] = new SPuzzleModeLevelSettings();
			settings.aLevels[141].pResourceBlock = "Levels_07";
			settings.aLevels[141].nBlockIndex = 9;
			settings.aLevels[141].pPicBlock = "LevelPics_11";
			settings.aLevels[141].nPicIndex = 0;
			settings.aLevels[141].pLevelSettings = GWLD_Puzzle_Level_020.resource;
			settings.aLevels[141].pMapData = null;
			settings.aLevels[141].nMovesGradeA = 93;
			settings.aLevels[141].nMovesGradeB = 103;
			settings.aLevels[141].fTimeGradeA = 110;
			settings.aLevels[141].fTimeGradeB = 125;
						
			// Levels_08 slot 1 gives 022. Moves run 18 to 22 and time 35 to 40.
			settings.aLevels[142] = new SPuzzleModeLevelSettings();
			settings.aLevels[142].pResourceBlock = "Levels_08";
			settings.aLevels[142].nBlockIndex = 1;
			settings.aLevels[142].pPicBlock = "LevelPics_11";
			settings.aLevels[142].nPicIndex = 0;
			settings.aLevels[142].pLevelSettings = GWLD_Puzzle_Level_022.resource;
			settings.aLevels[142].pMapData = null;
			settings.aLevels[142].nMovesGradeA = 18;
			settings.aLevels[142].nMovesGradeB = 22;
			settings.aLevels[142].fTimeGradeA = 35;
			settings.aLevels[142].fTimeGradeB = 40;
						
			// Levels_08 slot 5 gives 026. Moves run 87 to 96 and time 90 to 110.
			settings.aLevels[143] = new SPuzzleModeLevelSettings();
			settings.aLevels[143].pResourceBlock = "Levels_08";
			settings.aLevels[143].nBlockIndex = 5;
			settings.aLevels[143].pPicBlock = "LevelPics_11";
			settings.aLevels[143].nPicIndex = 0;
			settings.aLevels[143].pLevelSettings = GWLD_Puzzle_Level_026.resource;
			settings.aLevels[143].pMapData = null;
			settings.aLevels[143].nMovesGradeA = 87;
			settings.aLevels[143].nMovesGradeB = 96;
			settings.aLevels[143].fTimeGradeA = 90;
			settings.aLevels[143].fTimeGradeB = 110;
						
			// Levels_08 slot 6 gives 027. Moves run 229 to 250 and time 240 to 280.
			settings.aLevels[144] = new SPuzzleModeLevelSettings();
			settings.aLevels[144].pResourceBlock = "Levels_08";
			settings.aLevels[144].nBlockIndex = 6;
			settings.aLevels[144].pPicBlock = "LevelPics_11";
			settings.aLevels[144].nPicIndex = 0;
			settings.aLevels[144].pLevelSettings = GWLD_Puzzle_Level_027.resource;
			settings.aLevels[144].pMapData = null;
			settings.aLevels[144].nMovesGradeA = 229;
			settings.aLevels[144].nMovesGradeB = 250;
			settings.aLevels[144].fTimeGradeA = 240;
			settings.aLevels[144].fTimeGradeB = 280;
						
			// Levels_10 slot 7 gives Sokoban 019. Moves run 84 to 90 and time 75 to 90.
			settings.aLevels[145] = new SPuzzleModeLevelSettings();
			settings.aLevels[145].pResourceBlock = "Levels_10";
			settings.aLevels[145].nBlockIndex = 7;
			settings.aLevels[145].pPicBlock = "LevelPics_11";
			settings.aLevels[145].nPicIndex = 0;
			settings.aLevels[145].pLevelSettings = GWLD_Puzzle_Sokoban_019.resource;
			settings.aLevels[145].pMapData = null;
			settings.aLevels[145].nMovesGradeA = 84;
			settings.aLevels[145].nMovesGradeB = 90;
			settings.aLevels[145].fTimeGradeA = 75;
			settings.aLevels[145].fTimeGradeB = 90;
						
			// Levels_10 slot 8 gives Sokoban 020. Moves run 83 to 85 and time 95 to 105.
			settings.aLevels[146] = new SPuzzleModeLevelSettings();
			settings.aLevels[146].pResourceBlock = "Levels_10";
			settings.aLevels[146].nBlockIndex = 8;
			settings.aLevels[146].pPicBlock = "LevelPics_11";
			settings.aLevels[146].nPicIndex = 0;
			settings.aLevels[146].pLevelSettings = GWLD_Puzzle_Sokoban_020.resource;
			settings.aLevels[146].pMapData = null;
			settings.aLevels[146].nMovesGradeA = 83;
			settings.aLevels[146].nMovesGradeB = 85;
			settings.aLevels[146].fTimeGradeA = 95;
			settings.aLevels[146].fTimeGradeB = 105;
						
			// Levels_08 slot 7 gives 028. Moves run 102 to 110 and time 90 to 110.
			settings.aLevels[147] = new SPuzzleModeLevelSettings();
			settings.aLevels[147].pResourceBlock = "Levels_08";
			settings.aLevels[147].nBlockIndex = 7;
			settings.aLevels[147].pPicBlock = "LevelPics_11";
			settings.aLevels[147].nPicIndex = 0;
			settings.aLevels[147].pLevelSettings = GWLD_Puzzle_Level_028.resource;
			settings.aLevels[147].pMapData = null;
			settings.aLevels[147].nMovesGradeA = 102;
			settings.aLevels[147].nMovesGradeB = 110;
			settings.aLevels[147].fTimeGradeA = 90;
			settings.aLevels[147].fTimeGradeB = 110;
						
			// Levels_10 slot 9 gives Sokoban 021, the last Levels_10 slot. Moves run 55 to 60 and
			// time 60 to 75.
			settings.aLevels[148] = new SPuzzleModeLevelSettings();
			settings.aLevels[148].pResourceBlock = "Levels_10";
			settings.aLevels[148].nBlockIndex = 9;
			settings.aLevels[148].pPicBlock = "LevelPics_11";
			settings.aLevels[148].nPicIndex = 0;
			settings.aLevels[148].pLevelSettings = GWLD_Puzzle_Sokoban_021.resource;
			settings.aLevels[148].pMapData = null;
			settings.aLevels[148].nMovesGradeA = 55;
			settings.aLevels[148].nMovesGradeB = 60;
			settings.aLevels[148].fTimeGradeA = 60;
			settings.aLevels[148].fTimeGradeB = 75;
						
			// aLevels[149] is the last index of the 150-entry array, so adding a record means
			// raising both the array size and nNumberOfLevels. Levels_08 slot 8 gives 029. Moves
			// run 111 to 120 and time 110 to 125.
			settings.aLevels[149] = new SPuzzleModeLevelSettings();
			settings.aLevels[149].pResourceBlock = "Levels_08";
			settings.aLevels[149].nBlockIndex = 8;
			settings.aLevels[149].pPicBlock = "LevelPics_11";
			settings.aLevels[149].nPicIndex = 0;
			settings.aLevels[149].pLevelSettings = GWLD_Puzzle_Level_029.resource;
			settings.aLevels[149].pMapData = null;
			settings.aLevels[149].nMovesGradeA = 111;
			settings.aLevels[149].nMovesGradeB = 120;
			settings.aLevels[149].fTimeGradeA = 110;
			settings.aLevels[149].fTimeGradeB = 125;

			// The table is published only after all 150 records are in place. Code run from inside
			// this constructor on the same thread, before this line, would still find resource
			// unset.
			resource = settings;


		}

	}
}
