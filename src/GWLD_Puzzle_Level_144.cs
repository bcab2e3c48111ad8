using Sce.PlayStation.Core;

// <RES NAME="GWLD_Puzzle_Level_144">
namespace TelviLin
{
	/// <summary>
	/// Grid world settings for puzzle level 144, the same as level 143 apart from the level style.
	/// </summary>
	public class GWLD_Puzzle_Level_144
	{
		/// <summary>
		/// The final entry of type 0x00 with null data marks the end of the settings.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings = new SGridWorldSetting[]
			{
				// Level Background Colour :: nType = 0x01
				new SGridWorldSetting()
				{
					// Channels run red, green, blue: here 0x00, 0x00, 0x80, so only blue is set.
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
						nStyle = 0x00000004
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
