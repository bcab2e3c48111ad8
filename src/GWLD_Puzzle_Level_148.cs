using Sce.PlayStation.Core;

// <RES NAME="GWLD_Puzzle_Level_148">
namespace TelviLin
{
	/// <summary>
	/// Grid world settings for puzzle level 148, with only lighting and level style 6 and no
	/// background colour entry.
	/// </summary>
	public class GWLD_Puzzle_Level_148
	{
		/// <summary>
		/// The list is closed by the type 0x00 entry with null data.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings = new SGridWorldSetting[]
			{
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
						nStyle = 0x00000006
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
