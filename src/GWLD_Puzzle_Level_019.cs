/*
 * Builds the settings for one grid-world level once, in the static constructor, on first use of
 * the class: a background colour of 0x80 (128) in each of its three components, then snow style. A
 * closing End entry carries no data.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_019
	{

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_019()
		{
			resource = new SGridWorldResource();

			// Entries are stored in array order, and the End entry's pData is null.
			resource.apSettings = new SGridWorldSetting[]
			{
				new SGridWorldSetting()
				{
					pData = new SGridWorldBackGroundColour()
					{
						anColourRGB = new uint[] {0x80,0x80,0x80},
					},
					nType = (uint)EGridObjectType.BackGroundColour,
				},

				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleSnow,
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
