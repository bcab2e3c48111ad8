/*
 * Holds the grid world settings for puzzle level 147: background colour, two switch controls,
 * lighting, level style and water level. Two private switch-control records are built first, each
 * pairing a door's object hash with the hashes of its switches, and the resource array refers to
 * them. Each hash comes from string.GetHashCode when the class loads, so any code matching objects
 * against these values must hash names the same way.
 */
using Sce.PlayStation.Core;

// <RES NAME="GWLD_Puzzle_Level_147">
namespace TelviLin
{
	public class GWLD_Puzzle_Level_147
	{
		/// <summary>
		/// "BLOCK_DOOR" is tied to nine toggle switches: the plain BLOCK_SWITCHTOGGLE name plus
		/// copies 1 to 8. nSwitchCount 0x09 must equal that array length of 9.
		/// </summary>
		private static SSwitchControlSettings Door1 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
			nSwitchCount = 0x00000009,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHTOGGLE".GetHashCode(), (uint)"BLOCK_SWITCHTOGGLE 1".GetHashCode(), (uint)"BLOCK_SWITCHTOGGLE 2".GetHashCode(), (uint)"BLOCK_SWITCHTOGGLE 3".GetHashCode(), 
				(uint)"BLOCK_SWITCHTOGGLE 4".GetHashCode(), (uint)"BLOCK_SWITCHTOGGLE 5".GetHashCode(), (uint)"BLOCK_SWITCHTOGGLE 6".GetHashCode(), (uint)"BLOCK_SWITCHTOGGLE 7".GetHashCode(), 
				(uint)"BLOCK_SWITCHTOGGLE 8".GetHashCode()
			}
		};
		/// <summary>
		/// "BLOCK_DOOR 1" uses eight BLOCK_SWITCHBLOCK switches, the plain name plus copies 1 to 7,
		/// so nSwitchCount is 0x08.
		/// </summary>
		private static SSwitchControlSettings Door2 = new SSwitchControlSettings()
		{
			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
			nSwitchCount = 0x00000008,
			anSwitchHashes = new uint[]
			{
				(uint)"BLOCK_SWITCHBLOCK".GetHashCode(), (uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(), (uint)"BLOCK_SWITCHBLOCK 2".GetHashCode(), (uint)"BLOCK_SWITCHBLOCK 3".GetHashCode(), 
				(uint)"BLOCK_SWITCHBLOCK 4".GetHashCode(), (uint)"BLOCK_SWITCHBLOCK 5".GetHashCode(), (uint)"BLOCK_SWITCHBLOCK 6".GetHashCode(), (uint)"BLOCK_SWITCHBLOCK 7".GetHashCode()
			}
		};
		/// <summary>
		/// Must stay below Door1 and Door2, because C# runs static initializers in text order. If
		/// it were moved above them, both switch entries would store null.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings = new SGridWorldSetting[]
			{
				// Level Background Colour :: nType = 0x01
				new SGridWorldSetting()
				{
					pData = new SGridWorldBackGroundColour()	// uint	anColourRGB[3]
					{
						anColourRGB = new uint[]{0x00000000, 0x00000000, 0x00000080}
					},
					nType = 0x01
				},
				// Switch Control :: nType = 0x07
				new SGridWorldSetting()
				{
					pData = Door1,	// uint	nObjectHash
								// uint	nSwitchCount
								// uint*	anSwitchHashes
					nType = 0x07
				},
				// Switch Control :: nType = 0x07
				new SGridWorldSetting()
				{
					pData = Door2,	// uint	nObjectHash
								// uint	nSwitchCount
								// uint*	anSwitchHashes
					nType = 0x07
				},
				// Lighting :: nType = 0x0A
				new SGridWorldSetting()
				{
					pData = new SGridWorldLightingSetting()	// uint	nLightingIndex
					{
						nLightingIndex = 0x00000001
					},
					nType = 0x0A
				},
				// Level Style :: nType = 0x0C
				new SGridWorldSetting()
				{
					pData = new SGridWorldLevelStyleSetting()	// uint	nStyle
					{
						nStyle = 0x00000000
					},
					nType = 0x0C
				},
				// Water Level :: nType = 0x0D
				new SGridWorldSetting()
				{
					pData = new SGridWorldWaterLevelSetting()	// uint	nWaterLevel
					{
						nWaterLevel = 0x00000001
					},
					nType = 0x0D
				},
				// No setting
				new SGridWorldSetting()
				{
					pData = null,
					nType = 0x00
				}
			}
		};
	}
}
// </RES>
