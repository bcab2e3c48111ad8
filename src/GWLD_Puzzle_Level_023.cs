/*
 * Builds one level whose only data-carrying setting is style None, followed by an End entry with
 * null pData. No background, lighting, water or switch entries are given.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_023
	{

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_023()
		{
			resource = new SGridWorldResource();

			resource.apSettings = new SGridWorldSetting[]
			{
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
