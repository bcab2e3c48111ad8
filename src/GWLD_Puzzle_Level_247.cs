using Sce.PlayStation.Core;


namespace TelviLin
{
	/// <summary>
	/// 
	///		"PUZZLE_LEVEL_247.cs" file (EditorExport V2.00) - add this to the
	///		project to implement the level "PUZZLE_LEVEL_247"
	/// 
	/// </summary>
    public class GWLD_Puzzle_Level_247
	{
		// ////
		// EXTRA/USER CODE
		private static SSwitchControlSettings	Door1			= new	SSwitchControlSettings	{
																			// The hash comes from string.GetHashCode, so it
																			// matches only a hash computed the same way from
																			// exactly the same text. The door name includes "
																			// 1", and the switch name has no suffix.
																			nObjectHash = (uint)"BLOCK_DOOR 1".GetHashCode(),
																			nSwitchCount = 1,
																			anSwitchHashes = new uint[]{(uint)"BLOCK_SWITCHBLOCK".GetHashCode()} 
																			};
		/// <summary>
		/// This door lists two switches, so nSwitchCount must stay equal to the length of
		/// anSwitchHashes.
		/// </summary>
		private static SSwitchControlSettings	Door2			= new	SSwitchControlSettings	{
																			// This door name has no suffix, while its switch
																			// names end in " 1" and " 2". Any change to a name
																			// changes its hash.
																			nObjectHash = (uint)"BLOCK_DOOR".GetHashCode(),
																			nSwitchCount = 2,
																			anSwitchHashes = new uint[]	{
																						(uint)"BLOCK_SWITCHBLOCK 1".GetHashCode(),
																						(uint)"BLOCK_SWITCHBLOCK 2".GetHashCode()
																						} 
																			};
		// END(EXTRA/USER CODE)
		// ////
		public static SGridWorldResource resource;

		/// <summary>
		/// The class holds no instance state. Creating an instance only makes sure the static
		/// constructor has run.
		/// </summary>
		public GWLD_Puzzle_Level_247()
		{
		}

		/// <summary>
		/// Static field initialisers run before this body, so Door1 and Door2 are already set when
		/// they are placed into the custom-data entries.
		/// </summary>
		static GWLD_Puzzle_Level_247()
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
						// SETTING:1 - GRID_SETTING_CUSTOM_DATA.
						pData = Door1,
						nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_CUSTOM_DATA
				    },
				    new SGridWorldSetting
				    {
						// SETTING:2 - GRID_SETTING_CUSTOM_DATA.
						pData = Door2,
						nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_CUSTOM_DATA
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:3 - GRID_SETTING_LIGHTING.
                        pData = new SGridWorldLightingSetting
					    {
					        nLightingIndex = 1//lighting(INDEX)
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_LIGHTING
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:4 - GRID_SETTING_LEVEL_STYLE.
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



	} // class GWLD_Puzzle_Level_247
} // namespace TelviLin
