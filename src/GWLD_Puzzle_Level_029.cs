/*
 * Builds one level's settings when the class is first used: background colour {0, 0, 0x80},
 * lighting index 1, two switch-control records, ice style and a closing End entry. The switch
 * records are static fields, and C# initializes them before the static constructor body, so they
 * exist when apSettings uses them.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_029
	{
		/// <summary>
		/// Door1 links "BLOCK_DOOR" to a single switch block, the unnumbered one. nSwitchCount 1
		/// equals the array length.
		/// </summary>
		static private SSwitchControlSettings Door1 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 1,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(),
			}
		};

		/// <summary>
		/// Door2 uses switches 1 through 15, which is 15 − 1 + 1 = 15 blocks and matches
		/// nSwitchCount. The unnumbered switch belongs only to Door1.
		/// </summary>
		static private SSwitchControlSettings Door2 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
			nSwitchCount = 15,
			anSwitchHashes = new uint[]
			{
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
				(uint)"BLOCK_SWITCHBLOCK 15".GetHashCode(),
			}
		};

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_029()
		{
			resource = new SGridWorldResource();

			// There is no water-level entry here, unlike levels 020, 026 and 027, which also have
			// two switch-control records.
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
				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleIce,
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
