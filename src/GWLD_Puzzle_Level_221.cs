/*
 * Defines one level's grid-world settings: a background colour, lighting index 1 and the Ocean
 * style, ended by an nNONE entry with null data. Callers read them through the static resource
 * field.
 */
using System;
using Sce.PlayStation.Core;

namespace TelviLin
{
    /// <summary>
    /// The static constructor fills resource once, before its first use, so all readers share one
    /// array. Add new entries ahead of the nNONE entry.
    /// </summary>
    public class GWLD_Puzzle_Level_221
    {
        // Data
        public static SGridWorldResource resource;

        // Construction
        static GWLD_Puzzle_Level_221()
        {
            // Construct the grid world data we are going to use for this level
            resource = new SGridWorldResource()
            {
                apSettings = new SGridWorldSetting[]
		        {
			        // SGridWorldBackGroundColour
			        new SGridWorldSetting()
			        {
				        // Each entry pairs a payload with an nType tag, cast to UInt32, that names
				        // its kind. The colour values follow the field's RGB order.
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
					        nLightingIndex = 1
				        },
				        nType = (UInt32)SGridWorldSetting.EType.pLightingIndex
			        },

			        // SGridWorldLevelStyleSetting
			        new SGridWorldSetting()
			        {
				        pData = new SGridWorldLevelStyleSetting()
				        {
					        nStyle = (UInt32)SGridWorldLevelStyleSetting.ELevelStyle.LevelStyle_Ocean,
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
