/*
 * Builds one level's settings when the class is first used: background colour {0, 0, 0x80}, two
 * switch-control records, jelly style, water level 1 and a closing End entry. Each record pairs a
 * door's name hash with the name hashes of its switch blocks. C# runs static field initializers
 * before the static constructor body, so both records exist when the array refers to them.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_026
	{
		/// <summary>
		/// Door1 links "BLOCK_DOOR" to seven switch blocks, from the unnumbered one through 6.
		/// nSwitchCount 7 equals the array length.
		/// </summary>
		static private SSwitchControlSettings Door1 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 7,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 5".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 6".GetHashCode(),
			}
		};

		/// <summary>
		/// Door2 lists fifteen switches, from the unnumbered one through 14. These include all
		/// seven of Door1's switches, so those seven blocks appear in both records. nSwitchCount 15
		/// equals the array length.
		/// </summary>
		static private SSwitchControlSettings Door2 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
			nSwitchCount = 15,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(),
				(uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(),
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
			}
		};

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_026()
		{
			resource = new SGridWorldResource();

			// Hashes come from string GetHashCode at run time, cast to uint. They match only
			// hashes that the same runtime produces for the object names.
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
						nStyle = (uint)ELevelStyles.styleJelly,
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
