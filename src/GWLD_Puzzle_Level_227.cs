/*
 * Defines one level's grid-world settings: a background colour, lighting index 2 and the
 * Mechanical style, closed by an nNONE entry holding null data. Other code reads them through
 * resource.
 */
using System;
using Sce.PlayStation.Core;

namespace TelviLin
{
    /// <summary>
    /// resource is assigned once by the static constructor, before its first access, and the one
    /// array is shared by all readers. Add entries before the nNONE entry.
    /// </summary>
    public class GWLD_Puzzle_Level_227
    {
        // Data
        public static SGridWorldResource resource;

        // Construction
        static GWLD_Puzzle_Level_227()
        {
            // Construct the grid world data we are going to use for this level
            resource = new SGridWorldResource()
            {
                apSettings = new SGridWorldSetting[]
		        {
			        // SGridWorldBackGroundColour
			        new SGridWorldSetting()
			        {
				        // Each entry couples its payload with an nType tag, cast to UInt32, naming
				        // the payload kind. The colour values are in RGB order.
				        pData = new SGridWorldBackGroundColour()
				        {
					   		 anColourRGB = new UInt32[]{0, 0, 128}
				        },
				        nType = (UInt32)SGridWorldSetting.EType.pBackGroundColour
			        },

			        // SGridWorldLightingSetting
			        new SGridWorldSetting()
			        {
				        pData = new SGridWorldLightingSetting()
				        {
					        nLightingIndex = 2
				        },
				        nType = (UInt32)SGridWorldSetting.EType.pLightingIndex
			        },

			        // SGridWorldLevelStyleSetting
			        new SGridWorldSetting()
			        {
				        pData = new SGridWorldLevelStyleSetting()
				        {
					        nStyle = (UInt32)SGridWorldLevelStyleSetting.ELevelStyle.LevelStyle_Mechanical,
				        },
				        nType = (UInt32)SGridWorldSetting.EType.pLevelStyle
			        },

			        // Terminating element
			        new SGridWorldSetting()
			        {
				        pData = null,
				        nType = (UInt32)SGridWorldSetting.EType.nNONE
			        },
		        },
            };
        }
    }
}
