/*
 * Builds one level's settings when the class is first used: two switch-control records, no level
 * style, water level 1 and a closing End entry. Each switch-control record pairs a door object's
 * name hash with the name hashes of the switch blocks linked to it. C# runs static field
 * initializers before the static constructor body, so Door1 and Door2 are already set when
 * apSettings refers to them.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_020
	{
		/// <summary>
		/// Door1 links "BLOCK_DOOR" to five switch blocks, from the unnumbered one through 4.
		/// nSwitchCount 5 equals the array length, so change the count and the array together. Each
		/// string hash is cast unchecked to uint, so a negative hash such as -1 becomes 0xFFFFFFFF.
		/// </summary>
		static private SSwitchControlSettings Door1 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 5,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(),
			}
		};

		/// <summary>
		/// Door2 uses switches 5 through 19, which is 19 − 5 + 1 = 15 blocks and matches
		/// nSwitchCount. It shares no switch with Door1.
		/// </summary>
		static private SSwitchControlSettings Door2 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
			nSwitchCount = 15,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK 5".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 6".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 7".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 8".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 9".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 10".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 11".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 12".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 13".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 14".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 15".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 16".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 17".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 18".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 19".GetHashCode(),
			}
		};

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_020()
		{
			resource = new SGridWorldResource();

			resource.apSettings = new SGridWorldSetting[]
			{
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
				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleNone,
					},
					nType = (uint)EGridObjectType.LevelStyle,
				},
				
				new SGridWorldSetting()
				{
					pData = new SGridWorldWaterLevelSetting()
					{
						nWaterLevel = 1,
					},
					nType = (uint)EGridObjectType.WaterLevel,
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
