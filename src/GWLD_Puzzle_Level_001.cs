using Sce.PlayStation.Core;

// <RES NAME="GWLD_Puzzle_Level_001">
namespace TelviLin
{
	/// <summary>
	/// Grid world settings for puzzle level 001, which uses a grey background in place of blue.
	/// </summary>
	public class GWLD_Puzzle_Level_001
	{
		/// <summary>
		/// The type 0x00 entry with null data ends the list, so new settings go before it.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings = new SGridWorldSetting[]
			{
				// Level Background Colour :: nType = 0x01
				new SGridWorldSetting()
				{
					// All three channels, red, green and blue, are set to 0x80.
					pData = new SGridWorldBackGroundColour()	// uint	anColourRGB[3]
					{
						anColourRGB = new uint[]{0x00000080, 0x00000080, 0x00000080}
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
