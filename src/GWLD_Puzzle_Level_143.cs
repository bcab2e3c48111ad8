using Sce.PlayStation.Core;

// <RES NAME="GWLD_Puzzle_Level_143">
namespace TelviLin
{
	/// <summary>
	/// Grid world settings for puzzle level 143, kept as one static resource the level loader reads
	/// by name.
	/// </summary>
	public class GWLD_Puzzle_Level_143
	{
		/// <summary>
		/// The list ends with a type 0x00 entry with null data, which marks where the settings
		/// stop.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings = new SGridWorldSetting[]
			{
				// Level Background Colour :: nType = 0x01
				new SGridWorldSetting()
				{
					// Colour channels are red, green, blue in that order, here blue only at 0x80.
					pData = new SGridWorldBackGroundColour()	// uint	anColourRGB[3]
					{
						anColourRGB = new uint[]{0x00000000, 0x00000000, 0x00000080}
					},
					nType = 0x01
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
