/*
 * Holds one grid world level's settings as a static array of type-tagged entries. Each entry's
 * nType says which settings class its pData holds. The array closes with an END_OF_SETTINGS entry
 * whose pData is null.
 */
namespace TelviLin
{
	///////////////////////////////////////////////////////
	//  Grid World -R4_G4_L203
	///////////////////////////////////////////////////////

	public class GWLD_Puzzle_Level_203
	{
		/// <summary>
		/// Built once when the type is initialized and shared through this static field; the
		/// entries run background, lighting, style, then the end entry.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings		= new SGridWorldSetting[]
			{
				new SGridWorldSetting()//1
				{
					// Three colour components, the first two 0 and the third 128; nType below must
					// keep naming this pData class.
					pData		= new SGridWorldBackGroundColour()
					{
						anColourRGB = new uint[]{ 0, 0, 128, },
					},
					nType		= (uint)ReadWriteLevelObjData.SETTING_TYPES.SET_BACKGROUND_COLOUR,
				},
				new SGridWorldSetting()//2
				{
					pData		= new SGridWorldLightingSetting()
					{
						nLightingIndex = 0,
					},
					nType		= (uint)ReadWriteLevelObjData.SETTING_TYPES.SET_LIGHTING_COLOUR,
				},
				new SGridWorldSetting()//3
				{
					pData		= new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)MyLevels.STYLE_TYPE.SNOW,
					},
					nType		= (uint)ReadWriteLevelObjData.SETTING_TYPES.SET_LEVEL_STYLE,
				},
				new SGridWorldSetting()//4
				{
					pData		= null,
					nType		= (uint)ReadWriteLevelObjData.SETTING_TYPES.END_OF_SETTINGS,
				},
			},
		};
	}//<<>>public class GWLD_Puzzle_Level_203
}
