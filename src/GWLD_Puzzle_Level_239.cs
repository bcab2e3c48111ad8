using Sce.PlayStation.Core;


namespace TelviLin
{
	/// <summary>
	/// 
	///		"PUZZLE_LEVEL_239.cs" file (EditorExport V2.00) - add this to the
	///		project to implement the level "PUZZLE_LEVEL_239"
	/// 
	/// </summary>
    public class GWLD_Puzzle_Level_239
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
		public GWLD_Puzzle_Level_239()
		{
		}

		/// <summary>
		/// Runs once, before the first access to resource. The surface is 18 by 10, which is 180
		/// cells, with pShape left null until runtime. Unlike the previous level, no level-settings
		/// entry is given. The end marker must stay last.
		/// </summary>
		static GWLD_Puzzle_Level_239()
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
					    // SETTING:0 - GRID_SETTING_USER_DATA.
                        pData = new SSurfaceObjectInfo
					    {
					        pShape = null,//(ptr) pShape - DECODED_AT_RUNTIME
					        nShapeHash = 3244385242,//nShapeHash - Surface_360X200
					        nType = 2, // type(INT)
					        nSizeX = 18, // sizeX(INT)
					        nSizeZ = 10, // sizeZ(INT)
					        vModelOffset = new Vector3( 0.000f, 0.000f, 0.000f ) // vModelOffset(VECTOR3).
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_USER_DATA
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:1 - GRID_SETTING_OBJECTSET.
                        pData = new SGridWorldObjectSet
					    {
					        nObjectSet = 1//objectset(INDEX)
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_OBJECTSET
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:2 - GRID_SETTING_LIGHTING.
                        pData = new SGridWorldLightingSetting
					    {
					        nLightingIndex = 1//lighting(INDEX)
					    },
					    nType = (uint)GridWorldObjectDefines.eGWR_GRID_SETTING_LIGHTING
				    },
				    new SGridWorldSetting
				    {
					    // SETTING:3 - GRID_SETTING_LEVEL_STYLE.
                        pData = new SGridWorldLevelStyleSetting
					    {
					        nStyle = (uint)GridWorldObjectDefines.eGWR_STYLE_TYPE_1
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



	} // class GWLD_Puzzle_Level_239
} // namespace TelviLin
