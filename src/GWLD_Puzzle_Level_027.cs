/*
 * Builds one level's settings when the class is first used: background colour {0, 0, 0x80},
 * lighting index 1, two switch-control records, water level 1, style None and a closing End entry.
 * The door records are static fields, and C# initializes them before the static constructor body,
 * so they are set when the array is filled. Here the style entry comes after the water entry.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_027
	{

		/// <summary>
		/// Door1 links "BLOCK_DOOR" to six switch blocks, from the unnumbered one through 5, and
		/// nSwitchCount 6 matches.
		/// </summary>
		static private SSwitchControlSettings Door1 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 6,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 5".GetHashCode(),
			}
		};

		/// <summary>
		/// Door2 uses switches 6 through 13, which is 13 − 6 + 1 = 8 blocks and matches
		/// nSwitchCount. Door1 and Door2 share no switch.
		/// </summary>
		static private SSwitchControlSettings Door2 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
			nSwitchCount = 8,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK 6".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 7".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 8".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 9".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 10".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 11".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 12".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 13".GetHashCode(),
			}
		};

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_027()
		{
			resource = new SGridWorldResource();

			// Each hash is a string GetHashCode value cast unchecked to uint, so a negative hash
			// such as -1 becomes 0xFFFFFFFF.
			resource.apSettings = new SGridWorldSetting[]
			{
				new SGridWorldSetting()
				{
					pData = new SGridWorldBackGroundColour()
					{
						anColourRGB = new uint[] {0,0,0x80},
					},
					nType = (uint)EGridObjectType.BackGroundColour,
				},
				new SGridWorldSetting()
				{
					pData = new SGridWorldLightingSetting()
					{
						nLightingIndex = 1
					},
					nType = (uint)EGridObjectType.Lighting,
				},
				new SGridWorldSetting()
				{
					pData = Door1,
					nType = (uint)EGridObjectType.SwitchControl,
				},
				new SGridWorldSetting()
				{
					pData = Door2,
					nType = (uint)EGridObjectType.SwitchControl,
				},
				
				new SGridWorldSetting()
				{
					pData = new SGridWorldWaterLevelSetting()
					{
						nWaterLevel = 1,
					},
					nType = (uint)EGridObjectType.WaterLevel,
				},
				
				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleNone,
					},
					nType = (uint)EGridObjectType.LevelStyle,
				},

				new SGridWorldSetting()
				{
					pData = null,
					nType = (uint)EGridObjectType.End,
				},
			};
		}
	}
}
