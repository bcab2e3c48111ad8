/*
 * Builds the static resource table for puzzle grid objects. Private sound effect definitions come
 * first, each pairing a base volume and pitch with a random variation and listing one or more
 * sample files. The public resource list then maps each grid object type to a shape hash and a
 * type-specific data object, which refers to those sounds and to particle effects by name. Several
 * sounds are used by more than one entry; for example, the ice-block bridge and sploosh sounds
 * serve both the standard and the sliding block. The list ends with an all-empty entry.
 */
using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Holds only static configuration and no instance state. C# runs static field initializers in
	/// the order they appear, so every sound effect field is assigned before resource reads it.
	/// Moving resource above them would leave its entries holding the fields' default values. In
	/// each sound effect, nSampleCount equals the length of apSamples (from one up to six, for ice
	/// block break), so adding or removing a sample means changing both. Volume and pitch variation
	/// is 0.1 everywhere except the player-death sound, which sets both to 0.0.
	/// </summary>
	public class CFG_GridObject_Puzzles
	{
		// Switch on
		private static Galbenor.SSoundEffect SFX_Switch_On = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_PressurePad_Activate.wav" }
			}
		};
		
		// Switch off
		private static Galbenor.SSoundEffect SFX_Switch_Off = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_PressurePad_Deactivate.wav" }
			}
		};
		
		// Door - Open
		private static Galbenor.SSoundEffect SFX_Door_Open = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_DoorOpen.wav" }
			}
		};
		
		// Door - Close
		private static Galbenor.SSoundEffect SFX_Door_Close = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_DoorClose.wav" }
			}
		};
		
		// Dynamite Crate - Explode
		private static Galbenor.SSoundEffect SFX_DynamiteCrate_Explode = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 2u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_DynamiteBoxExplode_01.wav" },
				new Galbenor.SSoundSample { pName = "InGame_DynamiteBoxExplode_02.wav" }
			}
		};
		
		// Dynamite Crate - Timer
		private static Galbenor.SSoundEffect SFX_DynamiteCrate_Timer = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_DynamiteFuse.wav" }
			}
		};
		
		// Dynamite Crate - Slide
		private static Galbenor.SSoundEffect SFX_DynamiteCrate_Slide = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_DynamiteBoxSlide.wav" }
			}
		};
		
		// Snow Block - Break
		private static Galbenor.SSoundEffect SFX_Snow_Block_Break = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_SnowBlockDestroy.wav" }
			}
		};
		
		// Ice Block - Slide
		private static Galbenor.SSoundEffect SFX_Ice_Block_Slide = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_IceBlockSlide_03.wav" }
			}
		};
		
		// Ice Block - Bridge
		private static Galbenor.SSoundEffect SFX_Ice_Block_Bridge = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDrop.wav" }
			}
		};
		
		// Ice Block - Sploosh
		private static Galbenor.SSoundEffect SFX_Ice_Block_Sploosh = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_IceBlockSploosh.wav" }
			}
		};
		
		// Ice Block - Impact
		private static Galbenor.SSoundEffect SFX_Ice_Block_Impact = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 3u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_IceBlockImpact_01.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockImpact_02.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockImpact_03.wav" }
			}
		};
		
		// Ice Block - Break
		private static Galbenor.SSoundEffect SFX_Ice_Block_Break = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 6u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDestroy_01.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDestroy_01_SHORTER.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDestroy_02.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDestroy_02_SHORTER.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDestroy_03.wav" },
				new Galbenor.SSoundSample { pName = "InGame_IceBlockDestroy_03_SHORTER.wav" }
			}
		};
		
		// Metal Block - Slide
		private static Galbenor.SSoundEffect SFX_Metal_Block_Slide = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_MetalBoxSlide_02.wav" }
			}
		};
		
		// Tutorial Pickup
		private static Galbenor.SSoundEffect SFX_Tutorial_Pickup = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "HUD_TutorialQuestionMark.wav" }
			}
		};
		
		// Player Dies
		private static Galbenor.SSoundEffect SFX_HUD_Player_Dies = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.0f, fPitchBase = 1.0f, fPitchVar = 0.0f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "HUD_PlayerDies.wav" }
			}
		};
		
		// Oilcan - Roll
		private static Galbenor.SSoundEffect SFX_Oilcan_Roll = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_MetalBarrel_Roll.wav" }
			}
		};
		
		// Oilcan - Roll stop
		private static Galbenor.SSoundEffect SFX_Oilcan_Roll_Stop = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 2u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_MetalBarrel_Stop_01.wav" },
				new Galbenor.SSoundSample { pName = "InGame_MetalBarrel_Stop_02.wav" }
			}
		};
		
		// Oilcan - Roll Start
		private static Galbenor.SSoundEffect SFX_Oilcan_Roll_Start = new Galbenor.SSoundEffect
		{
			fVolumeBase = 1.0f, fVolumeVar = 0.1f, fPitchBase = 1.0f, fPitchVar = 0.1f,
			nSampleCount = 1u,
			apSamples = new Galbenor.SSoundSample[]
			{
				new Galbenor.SSoundSample { pName = "InGame_MetalBarrel_Start.wav" }
			}
		};
		
		
		/// <summary>
		/// pBaseList is null, so this list stands on its own. Four entries share
		/// PUZZLE_FIXTURE_PRESSUREPAD and differ by shape hash and by nType 0 to 3; only nType 3
		/// sets nTime (10) and uses shape hash 0. Block entries carry a points value: 100 for ice
		/// and snow, and 1000 for the breakable block, which reuses the snow break sound with a
		/// stone particle effect. The ice block's two surface-object infos differ only in nType,
		/// static or floating, and both offset the model by -1 on Y. The final entry, with eType 0
		/// and null shape and data, ends the array.
		/// </summary>
		public static SGridObjectTypeInfoList resource = new SGridObjectTypeInfoList
		{
			pBaseList = null,
			aInfo = new SGridObjectTypeInfo[]
			{
				new SGridObjectTypeInfo // TILE BASIC
				{
					// Each entry pairs a type with a shape given by a fixed hash, and with a pData
					// object whose class matches that type. The basic tile needs no extra data, so
					// its pData is null. Some shapes also name their model file in pShapeFilename,
					// as the hint block and the player's frazzled shape do. Unused sound slots,
					// such as the dynamite block's bridge, sploosh and impact sounds, are set to
					// null explicitly. The two flatbed entries leave their sliding data at its
					// defaults.
					eType = SGridObjectType.PUZZLE_TILEBASIC,
					pShape = new Galbenor.SShape { nShapeHash = 2162460173u },
					pData = null
				},
				
				new SGridObjectTypeInfo // PLAYER
				{
					eType = SGridObjectType.PUZZLE_PLAYER,
					pShape = new Galbenor.SShape { nShapeHash = 2713226044u },
					pData = new SPlayerResourceData
					{
						pDeepSnowDust = new Galbenor.SParticleEffect("DEEPSNOWDUST"),
						pWalkingDust = new Galbenor.SParticleEffect("WALKINGDUST"),
						pIceBreakPFX = new Galbenor.SParticleEffect("ICEBLOCKSMASH"),
						pFrazzledPFX = new Galbenor.SParticleEffect("POLARBURNED"),
						pSquashedPFX = new Galbenor.SParticleEffect("POLARDEATH"),
						pFrazzledShape = new Galbenor.SShape { nShapeHash = 2139793743u, pShapeFilename = "CHR_BEAR_PA_FRAZZLED.MDX" },
						pDieSFX = SFX_HUD_Player_Dies
					}
				},
				
				new SGridObjectTypeInfo // STANDARD BLOCK
				{
					eType = SGridObjectType.PUZZLE_BLOCK_SOLID_STD,
					pShape = new Galbenor.SShape { nShapeHash = 303570571u },
					pData = new SIceBlockResourceData
					{
						pSlideSFX = SFX_Ice_Block_Slide,
						pBridgeSFX = SFX_Ice_Block_Bridge,
						pSplooshSFX = SFX_Ice_Block_Sploosh,
						pImpactSFX = SFX_Ice_Block_Impact,
						pSlidePFX = new Galbenor.SParticleEffect("ICESLIDEDUST"),
						pSplooshPFX = new Galbenor.SParticleEffect("WATERSPLASH"),
						pBreakSFX = SFX_Ice_Block_Break,
						pSurfaceObjInfo = new SSurfaceObjectInfo // Info attached to Uzui / Turn Tiles
						{
							pShape = new Galbenor.SShape { nShapeHash = 303570571u, pShapeFilename = "BLOCK_ICE.MDX" },
							nShapeHash = (uint)( "BLOCK_ICE" ).GetHashCode(),
							nType = (uint)ESurfaceObjectType.ESOT_STATIC,
							nSizeX = 1,
							nSizeZ = 1,
							vModelOffset = new Vector3(0.0f, -1.0f, 0.0f)
						},
						pBreakPFX = new Galbenor.SParticleEffect("ICEBLOCKSMASH"),
						pMeltPFX = null,
						pSparklePFX = new Galbenor.SParticleEffect("ICEBLOCKSPARKLE"),
						pMeltSFX = null,
						nPoints = 100,
						pFloatingSurfaceObjInfo = new SSurfaceObjectInfo // Info specifically for floating ice block
						{
							pShape = new Galbenor.SShape { nShapeHash = 303570571u, pShapeFilename = "BLOCK_ICE.MDX" },
							nShapeHash = (uint)( "BLOCK_ICE" ).GetHashCode(),
							nType = (uint)ESurfaceObjectType.ESOT_FLOATING,
							nSizeX = 1,
							nSizeZ = 1,
							vModelOffset = new Vector3(0.0f, -1.0f, 0.0f)
						},
					}
				},
				
				new SGridObjectTypeInfo // SNOW
				{
					eType = SGridObjectType.PUZZLE_BLOCK_SOLID_SNOW,
					pShape = new Galbenor.SShape { nShapeHash = 1509377623u },
					pData = new SSnowBlockResourceData
					{
						pBreakSFX = SFX_Snow_Block_Break,
						pBreakPFX = new Galbenor.SParticleEffect("SNOWBLOCKSMASH"),
						pMeltPFX = null,
						pSparklePFX = new Galbenor.SParticleEffect("ICEBLOCKSPARKLE"),
						pMeltSFX = null,
						nPoints = 100
					}
				},
				
				new SGridObjectTypeInfo // ROLLING
				{
					eType = SGridObjectType.PUZZLE_BLOCK_ROLLING,
					pShape = new Galbenor.SShape { nShapeHash = 3607738722u },
					pData = new SRollingBlockResourceData
					{
						pRollSFX = SFX_Oilcan_Roll,
						pRollPFX = new Galbenor.SParticleEffect("ROLLINGDUST"),
						
						pRollStopSFX = SFX_Oilcan_Roll_Stop,
						pRollStartSFX = SFX_Oilcan_Roll_Start
					}
				},
				
				new SGridObjectTypeInfo // EXPLODE
				{
					eType = SGridObjectType.PUZZLE_BLOCK_DYNAMITE,
					pShape = new Galbenor.SShape { nShapeHash = 1371430251u },
					pData = new SDynamiteBlockResourceData
					{
						pSlideSFX = SFX_DynamiteCrate_Slide,
						pBridgeSFX = null,
						pSplooshSFX = null,
						pImpactSFX = null,
						pSlidePFX = new Galbenor.SParticleEffect("ICESLIDEDUST"),
						pSplooshPFX = new Galbenor.SParticleEffect("WATERSPLASH"),
						pExplodeEffect = new Galbenor.SParticleEffect("EXPLOSION"),
						pFuseEffect = new Galbenor.SParticleEffect("DYNAMITEBLOCKFUSE"),
						pExplodeSFX = SFX_DynamiteCrate_Explode,
						pTimerSFX = SFX_DynamiteCrate_Timer,
						pInnerExplodeEffect = new Galbenor.SParticleEffect("DYNAMITEEXPLODE"),
					}
				},
				
				new SGridObjectTypeInfo // PICKUP BASIC
				{
					eType = SGridObjectType.PUZZLE_PICKUP_STANDARD,
					pShape = new Galbenor.SShape { nShapeHash = 759735499u },
					pData = new SPickupObjectResourceData { pActivePFX = new Galbenor.SParticleEffect("HINTPICKUPACTIVE") },
				},
				
				new SGridObjectTypeInfo // BREAKABLE
				{
					eType = SGridObjectType.PUZZLE_BLOCK_SOLID_BREAKABLE,
					pShape = new Galbenor.SShape { nShapeHash = 2928961346u },
					pData = new SExplodableBlockResourceData
					{
						pBreakSFX = SFX_Snow_Block_Break,
						pBreakPFX = new Galbenor.SParticleEffect("STONEBLOCKBREAK"),
						nPoints = 1000
					}
				},
				
				new SGridObjectTypeInfo // HINT
				{
					eType = SGridObjectType.PUZZLE_BLOCK_HINT,
					pShape = new Galbenor.SShape { nShapeHash = 4124599366u, pShapeFilename = "BLOCK_PICKUP_HINT.MDX" },
					pData = new SHintBlockResourceData
					{
						pSparklePFX = new Galbenor.SParticleEffect("HINTPICKUPACTIVE"),
						pPickupPFX = new Galbenor.SParticleEffect("HINTPICKUPCOLLECTED"),
						pPickupSFX = SFX_Tutorial_Pickup
					}
				},
				
				new SGridObjectTypeInfo // DOOR
				{
					eType = SGridObjectType.PUZZLE_FIXTURE_BASIC_DOOR,
					pShape = new Galbenor.SShape { nShapeHash = 3402815458u },
					pData = new SBasicDoorResourceData
					{
						pOpenSFX = SFX_Door_Open,
						pCloseSFX = SFX_Door_Close
					}
				},
				
				new SGridObjectTypeInfo // SWITCH ON
				{
					eType = SGridObjectType.PUZZLE_FIXTURE_PRESSUREPAD,
					pShape = new Galbenor.SShape { nShapeHash = 1403685592u },
					pData = new SFootSwitchResourceData
					{
						nType = 0u,
						nTime = 0,
						
						pDownSFX = SFX_Switch_On,
						pUpSFX = SFX_Switch_Off,
						pTimerSFX = null,
					}
				},
				
				new SGridObjectTypeInfo // SWITCH TIMED OFF
				{
					eType = SGridObjectType.PUZZLE_FIXTURE_PRESSUREPAD,
					pShape = new Galbenor.SShape { nShapeHash = 1759197101u },
					pData = new SFootSwitchResourceData
					{
						nType = 1u,
						nTime = 0,
						
						pDownSFX = SFX_Switch_On,
						pUpSFX = SFX_Switch_Off,
						pTimerSFX = null,
					}
				},
				
				new SGridObjectTypeInfo // SWITCH TIMED	
				{
					eType = SGridObjectType.PUZZLE_FIXTURE_PRESSUREPAD,
					pShape = new Galbenor.SShape { nShapeHash = 4178545294u },
					pData = new SFootSwitchResourceData
					{
						nType = 2u,
						nTime = 0,
						
						pDownSFX = SFX_Switch_On,
						pUpSFX = SFX_Switch_Off,
						pTimerSFX = null,
					}
				},
				
				new SGridObjectTypeInfo // DIRECTION - MELT
				{
					eType = SGridObjectType.PUZZLE_FIXTURE_PRESSUREPAD,
					pShape = new Galbenor.SShape { nShapeHash = 0u },
					pData = new SFootSwitchResourceData
					{
						nType = 3u,
						nTime = 10,
						
						pDownSFX = SFX_Switch_On,
						pUpSFX = SFX_Switch_Off,
						pTimerSFX = null
					}
				},
				
				new SGridObjectTypeInfo // SLIDING BLOCK
				{
					eType = SGridObjectType.PUZZLE_BLOCK_SLIDING,
					pShape = new Galbenor.SShape { nShapeHash = 1028138891u },
					pData = new SSlidingBlockResourceData
					{
						pSlideSFX = SFX_Metal_Block_Slide,
						pBridgeSFX = SFX_Ice_Block_Bridge,
						pSplooshSFX = SFX_Ice_Block_Sploosh,
						pImpactSFX = null,
						pSlidePFX = new Galbenor.SParticleEffect("ICESLIDEDUST"),
						pSplooshPFX = new Galbenor.SParticleEffect("WATERSPLASH")
					}
				},
				
				new SGridObjectTypeInfo // FLATBED SLIDING BLOCK
				{
					eType = SGridObjectType.PUZZLE_BLOCK_SLIDING_FLATBED,
					pShape = new Galbenor.SShape { nShapeHash = 210541259u },
					pData = new SSlidingBlockResourceData()
					{
					}
				},
				
				new SGridObjectTypeInfo // FLATBED SLIDING BLOCK
				{
					eType = SGridObjectType.PUZZLE_BLOCK_SLIDING_FLATBED_EXIT,
					pShape = new Galbenor.SShape { nShapeHash = 659722581u },
					pData = new SSlidingBlockResourceData()
					{
					}
				},
				
				new SGridObjectTypeInfo // EMPTY - LAST ELEM
				{
					eType = 0,
					pShape = null,
					pData = null
				}
			
			}
		};
	}
}
