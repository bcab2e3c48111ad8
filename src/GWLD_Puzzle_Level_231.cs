/*
 * Defines one level's grid-world settings, including three switch-controlled doors. Each door
 * record names a door object and its switch objects by string hash. The settings list holds a
 * background colour, the three door records, lighting index 1 and the Snow style, then an nNONE
 * entry. The static constructor builds the door records first and then the list that refers to
 * them.
 */
using System;
using Sce.PlayStation.Core;

namespace TelviLin
{
    public class GWLD_Puzzle_Level_231
    {
        /// <summary>
        /// Door record for BLOCK_DOOR, tied to all ten switch blocks. It is private and static, so
        /// only this class's constructor fills it.
        /// </summary>
        static SSwitchControlSettings Door1;

        /// <summary>
        /// Door record for BLOCK_DOOR 1, tied to switch blocks 2 through 5.
        /// </summary>
        static SSwitchControlSettings Door2;

        /// <summary>
        /// Door record for BLOCK_DOOR 2, tied to switch blocks 6 through 9. Each of switches 2 to 9
        /// therefore also appears in Door1.
        /// </summary>
        static SSwitchControlSettings Door3;

        // Data
        public static SGridWorldResource resource;

        // Construction
        static GWLD_Puzzle_Level_231()
        {
            // The doors are built before resource because its entries read Door1 to Door3; built
            // later, those entries would pick up the fields' unassigned values. Names become keys
            // through string.GetHashCode cast to UInt32. In the default unchecked context a
            // negative hash such as -1 wraps to 4294967295, so only keys made the same way will
            // match.
            Door1 = new SSwitchControlSettings() 
            {
                nObjectHash = (UInt32)("BLOCK_DOOR").GetHashCode(),
                nSwitchCount = 10,
                anSwitchHashes = new UInt32[10]
                {
                    (UInt32)("BLOCK_SWITCHBLOCK").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 1").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 2").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 3").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 4").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 5").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 6").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 7").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 8").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 9").GetHashCode()
                },
            };

            // nSwitchCount equals the array length, 4 here and 10 for Door1, so change both
            // together.
            Door2 = new SSwitchControlSettings()
            {
                nObjectHash = (UInt32)("BLOCK_DOOR 1").GetHashCode(),
                nSwitchCount = 4,
                anSwitchHashes = new UInt32[4]
                {
                    (UInt32)("BLOCK_SWITCHBLOCK 2").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 3").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 4").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 5").GetHashCode(),
                },
            };

            // Same layout as Door2, covering the remaining four switch blocks.
            Door3 = new SSwitchControlSettings()
            {
                nObjectHash = (UInt32)("BLOCK_DOOR 2").GetHashCode(),
                nSwitchCount = 4,
                anSwitchHashes = new UInt32[4]
                {
                    (UInt32)("BLOCK_SWITCHBLOCK 6").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 7").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 8").GetHashCode(),
                    (UInt32)("BLOCK_SWITCHBLOCK 9").GetHashCode(),
                },
            };

            // Construct the grid world data we are going to use for this level
            resource = new SGridWorldResource()
            {
                apSettings = new SGridWorldSetting[]
		        {
			        // SGridWorldBackGroundColour
			        new SGridWorldSetting()
			        {
				        // The door entries below carry their record as pData under the
				        // pSwitchControlDoor tag. The colour values here are in RGB order.
				        pData = new SGridWorldBackGroundColour()
				        {
					   		 anColourRGB = new UInt32[]{0, 0, 128}
				        },
				        nType = (UInt32)SGridWorldSetting.EType.pBackGroundColour
			        },

			        // SGridWorldSetting
			        new SGridWorldSetting()
			        {
				        pData = Door1,
						nType = (UInt32)SGridWorldSetting.EType.pSwitchControlDoor,
			        },

			        // SGridWorldSetting
			        new SGridWorldSetting()
			        {
				        pData = Door2,
						nType = (UInt32)SGridWorldSetting.EType.pSwitchControlDoor,
			        },

			        // SGridWorldSetting
			        new SGridWorldSetting()
			        {
				        pData = Door3,
						nType = (UInt32)SGridWorldSetting.EType.pSwitchControlDoor,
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
					        nStyle = (UInt32)SGridWorldLevelStyleSetting.ELevelStyle.LevelStyle_Snow,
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
