using Sce.PlayStation.Core;


namespace TelviLin
{
	/// <summary>
	/// 
	///		"PUZZLE_LEVEL_250.cs" file (EditorExport V2.00) - add this to the
	///		project to implement the level "PUZZLE_LEVEL_250"
	/// 
	/// </summary>
    public class GWLD_Puzzle_Level_250
	{
		/// <summary>
		/// Assigned once by the static constructor below. The field is public and writable, so
		/// replacing it changes this level for every later reader.
		/// </summary>
		public static SGridWorldResource resource;
		/// <summary>
		/// The class holds no instance state. Creating an instance only makes sure the static
		/// constructor has run.
		/// </summary>
		public GWLD_Puzzle_Level_250()
		{
		}

		/// <summary>
		/// Runs once, before the first access to resource. The settings are a blue background,
		/// lighting 1 and style 3, then an end marker with nType 0 that must stay last.
		/// </summary>
		static GWLD_Puzzle_Level_250()
		{
            //
			//   Level Resource class is basically a list of settings
			//   those settings which are copied from the editor properties
			//   and need to be meddled/set before pushing to the SGridWorld
            //

            resource = new SGridWorldResource
			{
                apSettings = new SGridWorldSetting[]
                {
                    new SGridWorldSetting
				    {
					    // SETTING:0 - GRID_SETTING_BACKGROUND_COLOUR.
                        pData = new SGridWorldBackGroundColour
					    {
					        anColourRGB = new uint[] { 0, 0, 128 }
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_BACKGROUND_COLOUR
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:1 - GRID_SETTING_LIGHTING.
                        pData = new SGridWorldLightingSetting
					    {
					        nLightingIndex = 1//lighting(INDEX)
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_LIGHTING
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:2 - GRID_SETTING_LEVEL_STYLE.
                        pData = new SGridWorldLevelStyleSetting
					    {
					        nStyle = (uint)GridWorldObjectDefines.eGWR_STYLE_TYPE_3
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_LEVEL_STYLE
				    },
				    new SGridWorldSetting
				    {
					    // EDITOR EXPORT: - Marks the "end" of the array
					    pData = null,
					    nType = 0
				    }}
            };

			// The explicit return has no effect. Nothing follows the assignment.
			return;
		}



	} // class GWLD_Puzzle_Level_250
} // namespace TelviLin
