/*
 * Builds the global resource graph held in resource, all inside one static constructor. It first
 * creates each sound effect descriptor as a private static field. A single object initializer then
 * assembles the front-end, game, decal, lighting, grade-stamp and global game data, placing those
 * sounds into their slots. Many other slots are left null, and some data is read from the resource
 * fields of CFG_ObjectFootprintList and the other CFG_ classes. The sound fields must be assigned
 * before the initializer reads them; otherwise the graph would receive their default values.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Holds no instance state. Everything is static, and since every other field is private, the
	/// class is used only through its resource field.
	/// </summary>
	public class RES_Global
	{
		/// <summary>
		/// Each private SSoundEffect field is set once by the static constructor and serves only to
		/// be placed into the resource graph. A descriptor pairs a base volume and pitch with their
		/// Var amounts and a list of samples, whose length nSampleCount repeats.
		/// </summary>
		private static Galbenor.SSoundEffect SFX_Puzzle_Level_Complete;

		private static Galbenor.SSoundEffect SFX_Puzzle_Level_Complete_New_Record_Moves;

		private static Galbenor.SSoundEffect SFX_Puzzle_Level_Complete_New_Record_Time;

		private static Galbenor.SSoundEffect SFX_Treescape;

		private static Galbenor.SSoundEffect SFX_OnTheBoat;

		private static Galbenor.SSoundEffect SFX_LoggingForest;

		private static Galbenor.SSoundEffect SFX_BackofTruck;

		private static Galbenor.SSoundEffect SFX_ContainerDocks;

		private static Galbenor.SSoundEffect SFX_OilRig;

		private static Galbenor.SSoundEffect SFX_Door_Open;

		private static Galbenor.SSoundEffect SFX_Ice_Block_Break;

		private static Galbenor.SSoundEffect SFX_Metal_Block_Slide;

		private static Galbenor.SSoundEffect SFX_FE_Select;

		private static Galbenor.SSoundEffect SFX_FE_Back;

		private static Galbenor.SSoundEffect SFX_FE_Swipe;

		private static Galbenor.SSoundEffect SFX_Countdown;

		private static Galbenor.SSoundEffect SFX_Countdown_Go;

		private static Galbenor.SSoundEffect SFX_Score_Stamp;

		private static Galbenor.SSoundEffect SFX_Score_Grade_A;

		/// <summary>
		/// The single public entry point. Its graph mixes repeated data and fixed-size arrays whose
		/// counts are written out beside them. CFG_GridObject_Puzzles.resource fills both slots of
		/// apTypeInfoLists, with nObjectTypeListCount 2. nSoundCount is 7 for seven ambient sounds,
		/// and anFlagModelHashes is allocated with the same length 5 as nMaxEnemyCount. When one of
		/// these arrays is edited, its count field must be changed with it.
		/// </summary>
		public static SGlobalResources resource;

		/// <summary>
		/// An exception thrown here, for example from an STexture or SParticleEffect constructor,
		/// surfaces as a TypeInitializationException on first access. The class then stays unusable
		/// for the rest of the run.
		/// </summary>
		static RES_Global()
		{
			// The level-complete sound and the two new-record sounds go to pGameResources as
			// pPuzzleLevelCompleteSFX, pPuzzleMovesRecordSFX and pPuzzleTimeRecordSFX. Like the
			// other UI and jingle effects here, they have zero Var on volume and pitch.
			SFX_Puzzle_Level_Complete = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "LevelComplete_Puzzle_Solved.wav"
					},
				},
			};
			SFX_Puzzle_Level_Complete_New_Record_Moves = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "LevelComplete_NewRecord_Moves.wav"
					},
				},
			};
			SFX_Puzzle_Level_Complete_New_Record_Time = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "LevelComplete_NewRecord_Time.wav"
					},
				},
			};
			// The six location ambiences form pAmbientSoundList. Treescape is placed twice, at
			// index 0 and at index 2, so the list has seven entries matching nSoundCount 7 even
			// though only six fields feed it.
			SFX_Treescape = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "Treescape.wav"
					},
				},
			};
			SFX_OnTheBoat = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "OnTheBoat.wav"
					},
				},
			};
			SFX_LoggingForest = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "LoggingForest.wav"
					},
				},
			};
			SFX_BackofTruck = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "BackofTruck.wav"
					},
				},
			};
			SFX_ContainerDocks = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "ContainerDocks.wav"
					},
				},
			};
			SFX_OilRig = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "OilRig.wav"
					},
				},
			};
			// Door open is one of the in-game effects with 0.1 Var on both volume and pitch,
			// unlike the UI sounds, which use 0. The resource graph uses it as
			// pNewFEResources.pSwitchSFX.
			SFX_Door_Open = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0.1f,
				fPitchBase = 1f,
				fPitchVar = 0.1f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "InGame_DoorOpen.wav"
					},
				},
			};
			// This is the only multi-sample effect, with six ice break variants. nSampleCount is 6
			// and must stay equal to the apSamples length whenever a sample is added or removed.
			// It fills pNewFEResources.pSelectSFX.
			SFX_Ice_Block_Break = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0.1f,
				fPitchBase = 1f,
				fPitchVar = 0.1f,
				nSampleCount = 6,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "InGame_IceBlockDestroy_01.wav"
					},
					new Galbenor.SSoundSample()
					{
						pName = "InGame_IceBlockDestroy_01_SHORTER.wav"
					},
					new Galbenor.SSoundSample()
					{
						pName = "InGame_IceBlockDestroy_02.wav"
					},
					new Galbenor.SSoundSample()
					{
						pName = "InGame_IceBlockDestroy_02_SHORTER.wav"
					},
					new Galbenor.SSoundSample()
					{
						pName = "InGame_IceBlockDestroy_03.wav"
					},
					new Galbenor.SSoundSample()
					{
						pName = "InGame_IceBlockDestroy_03_SHORTER.wav"
					},
				},
			};
			// Metal slide fills pNewFEResources.pMoveSFX. Its file, InGame_MetalBoxSlide_02.wav,
			// is also used by SFX_FE_Swipe, which differs only in having zero Var.
			SFX_Metal_Block_Slide = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0.1f,
				fPitchBase = 1f,
				fPitchVar = 0.1f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "InGame_MetalBoxSlide_02.wav"
					},
				},
			};
			// Swipe, select, back and grade A fill the first four of the eight front-end apSounds
			// slots, in that order; slots 4 to 7 are null.
			SFX_FE_Select = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "UI_Nav_Select.wav"
					},
				},
			};
			SFX_FE_Back = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "UI_Nav_Back.wav"
					},
				},
			};
			SFX_FE_Swipe = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "InGame_MetalBoxSlide_02.wav"
					},
				},
			};
			// Countdown and Go play at base volume 0.9 rather than 1. Only pSFXCountdown3 receives
			// the countdown sound; pSFXCountdown2 and pSFXCountdown1 are left null, and
			// pSFXCountdownGo gets SFX_Countdown_Go.
			SFX_Countdown = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 0.9f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "HUD_Countdown.wav"
					},
				},
			};
			SFX_Countdown_Go = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 0.9f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "HUD_Go.wav"
					},
				},
			};
			// The stamp sound is the pStampSFX of all three grade stamp resources:
			// pGradeStampResources, pGradeStampMediumResources and pGradeStampSmallResources.
			SFX_Score_Stamp = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "LevelComplete_PassStamp.wav"
					},
				},
			};
			// Grade A uses a crowd cheer sample and fills front-end apSounds slot 3, which is the
			// last non-null slot.
			SFX_Score_Grade_A = new Galbenor.SSoundEffect()
			{
				fVolumeBase = 1f,
				fVolumeVar = 0f,
				fPitchBase = 1f,
				fPitchVar = 0f,
				nSampleCount = 1,
				apSamples = new Galbenor.SSoundSample[]
				{
					new Galbenor.SSoundSample()
					{
						pName = "CrowdCheersPositive.wav"
					},
				},
			};
			// The decal texture array keeps a null at index 4 so that positions stay fixed.
			// FX_IceBlock_Glow.png sits at index 5 and FX_Paw.png at 6, and removing the null
			// would move each of them down by one. apLifeLostIcons holds two STexture values built
			// with the parameterless constructor, while the decal textures pass a file name and
			// true. pFrontEnd.pSnowParticle is the only particle effect created here, from the
			// name FRONTEND_SNOW.
			resource = new SGlobalResources()
			{
				pFont = null,
				pHUD = new SGameHUDResources()
				{
					pTimerHUD = new STimerHUDResources()
					{
					},
					pPlayerHUD = new SPlayerHUDResources()
					{
					},
				},
				pFrontEnd = new SFrontEndResources()
				{
					nMusicTrack = (int) 7,
					nMapMusicTrack = (int) 9,
					pItemOnFont = null,
					pItemOffFont = null,
					pItemOnPanel = null,
					pItemOffPanel = null,
					pPuzzleMapBorderPanel = null,
					apTextures = null,
					apSounds = new Galbenor.SSoundEffect[]
					{
						SFX_FE_Swipe,
						SFX_FE_Select,
						SFX_FE_Back,
						SFX_Score_Grade_A,
						null,
						null,
						null,
						null,
					},
					pSnowParticle = new Galbenor.SParticleEffect("FRONTEND_SNOW"),
				},
				pScoreTableResources = null,
				pDecalRendererResources = new SDecalRendererResources()
				{
					apTextures = new STexture[]
					{
						new STexture("FX_Scorchmark_2.png", true),
						new STexture("FX_DropShadow.png", true),
						new STexture("FX_BlockShadow.png", true),
						new STexture("FX_MetalBlock_Glow.png", true),
						null,
						new STexture("FX_IceBlock_Glow.png", true),
						new STexture("FX_Paw.png", true),
					},
				},
				pGameResources = new SGameResources()
				{
					pGameOverScreen = null,
					pTimeUpScreen = null,
					pBlankPanel = null,
					pStageClearScreen = null,
					pSFXCountdown3 = SFX_Countdown,
					pSFXCountdown2 = null,
					pSFXCountdown1 = null,
					pSFXCountdownGo = SFX_Countdown_Go,
					pExplodePFX = null,
					pPuzzleCompleteIcon = null,
					pSurvivorIcon = null,
					pPuzzleAllStarsIcon = null,
					pStoryLevelCompleteSFX = null,
					pPuzzleLevelCompleteSFX = SFX_Puzzle_Level_Complete,
					pPuzzleMovesRecordSFX = SFX_Puzzle_Level_Complete_New_Record_Moves,
					pPuzzleTimeRecordSFX = SFX_Puzzle_Level_Complete_New_Record_Time,
					pStoryLifeCountDownSFX = null,
					pStoryContinueCountSFX = null,
					apLifeLostIcons = new STexture[]
					{
						new STexture(),
						new STexture(),
					},
				},
				pEffectManagerResources = null,
				pGlobalGameData = new SGlobalGameResources()
				{
					pFlagResources = new SSpawnPointFlagResources()
					{
						pShape = null,
						pRaiseSFX = null,
						pLowerSFX = null,
						nMaxEnemyCount = (uint) 5,
						anFlagModelHashes = new uint[5],
					},
					apGridObjectFootprintList = CFG_ObjectFootprintList.resource,
					apTileMarkerInfo = CFG_TileMarkerInfo.resource,
					pObjectTypeSets = new SGridObjectTypeInfoSet()
					{
						nObjectTypeListCount = (uint) 2,
						apTypeInfoLists = new SGridObjectTypeInfoList[]
						{
							CFG_GridObject_Puzzles.resource,
							CFG_GridObject_Puzzles.resource,
						},
					},
					apSpawnPointResources = null,
					pAmbientSoundList = new SAmbientSoundList()
					{
						nSoundCount = (uint) 7,
						apSounds = new Galbenor.SSoundEffect[]
						{
							SFX_Treescape,
							SFX_OnTheBoat,
							SFX_Treescape,
							SFX_LoggingForest,
							SFX_BackofTruck,
							SFX_ContainerDocks,
							SFX_OilRig,
						},
					},
					apBackgroundPropList = CFG_BackgroundPropList.resource,
					pLightSettingsList = new SLevelLightSettingsList()
					{
						nSettingCount = (uint) 3,
						aSettings = new SLevelLightSettings[]
						{
							new SLevelLightSettings()
							{
								// The light table declares nSettingCount 3 and holds three
								// entries; the first two are identical and the third is a darker
								// blue set with a steeper direction and bloom 2. Levels 201 and
								// 202 use nLightingIndex 1, which is the second entry.
								nAmbientR = (byte) (40),
								nAmbientG = (byte) (40),
								nAmbientB = (byte) (80),
								nDirectionalR = (byte) (220),
								nDirectionalG = (byte) (106),
								nDirectionalB = (byte) (58),
								vDirection = new Sce.PlayStation.Core.Vector3(0.5f, -0.3f, 0.4f),
								nBloomPower = (uint) 3,
							},
							new SLevelLightSettings()
							{
								nAmbientR = (byte) (40),
								nAmbientG = (byte) (40),
								nAmbientB = (byte) (80),
								nDirectionalR = (byte) (220),
								nDirectionalG = (byte) (106),
								nDirectionalB = (byte) (58),
								vDirection = new Sce.PlayStation.Core.Vector3(0.5f, -0.3f, 0.4f),
								nBloomPower = (uint) 3,
							},
							new SLevelLightSettings()
							{
								nAmbientR = (byte) (24),
								nAmbientG = (byte) (24),
								nAmbientB = (byte) (48),
								nDirectionalR = (byte) (48),
								nDirectionalG = (byte) (48),
								nDirectionalB = (byte) (96),
								vDirection = new Sce.PlayStation.Core.Vector3(0.3f, -1.0f, 0.5f),
								nBloomPower = (uint) 2,
							},
						},
					},
				},
				pPuzzleMapResources = null,
				pMapScreenResources = null,
				pMenuResources = null,
				pHowToPlayResources = null,
				pScreenResources = null,
				pStatResources = null,
				pAchievementResources = null,
				pSaveGameContentData = null,
				pLeaderboardResources = null,
				pChapterCompleteResources = null,
				pLargeFont = null,
				pGradeStampResources = new SGradeStampResources()
				{
					pStampSFX = SFX_Score_Stamp,
				},
				pGradeStampMediumResources = new SGradeStampResources()
				{
					pStampSFX = SFX_Score_Stamp,
				},
				pGradeStampSmallResources = new SGradeStampResources()
				{
					pStampSFX = SFX_Score_Stamp,
				},
				pHelpBar = null,
				pPS3CircleFontOverrideTexture = null,
				pFEMenuSFX = null,
				pNewFEResources = new SNewFEResources()
				{
					pMoveSFX = SFX_Metal_Block_Slide,
					pSelectSFX = SFX_Ice_Block_Break,
					pSwitchSFX = SFX_Door_Open,
				},
				pPS3CircleFontOverrideTexture2 = null,
				pTouchControl = null,
				pNewHUD = null,
				pMissingShape = null,
			};
		}
	}
}
