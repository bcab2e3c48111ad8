/*
 * Builds a four-entry table of level settings, each pairing an nType tag with a payload object,
 * inside a static constructor that runs once before the class is first used, and publishes it
 * through resource.
 */
namespace TelviLin
{
    using Sce.PlayStation.Core;
    using Sce.PlayStation.Core.Audio;
    using Sce.PlayStation.Core.Imaging;
    using Sce.PlayStation.Core.Graphics;
    using Sce.PlayStation.Core.Input;
    using Sce.PlayStation.HighLevel.UI;
    using Sce.PlayStation.HighLevel.GameEngine2D;
    using Sce.PlayStation.HighLevel.GameEngine2D.Base;

    public class GWLD_Puzzle_Level_204
    {
        public static SGridWorldResource resource;

        static GWLD_Puzzle_Level_204()
        {
            //resource
            SGridWorldResource levelResource = new SGridWorldResource();

            // The length counts the closing entry, so adding a setting means raising it, or the
            // static constructor throws and the class cannot be used.
            levelResource.apSettings = new SGridWorldSetting[4];
            levelResource.apSettings[0] = new SGridWorldSetting
            {
                pData = new SGridWorldBackGroundColour
                {
                    anColourRGB = new uint[] { 0, 0, 128 },
                },
                nType = 1,
            };
            levelResource.apSettings[1] = new SGridWorldSetting
            {
                pData = new SGridWorldLightingSetting
                {
                    nLightingIndex = 1,
                },
                nType = 10,
            };
            levelResource.apSettings[2] = new SGridWorldSetting
            {
                pData = new SGridWorldLevelStyleSetting
                {
                    nStyle = 0,
                },
                nType = 12,
            };
            levelResource.apSettings[3] = new SGridWorldSetting
            {
                pData = null,
                nType = 0,
            };
            
            // Assigned only after every entry is filled, so resource never shows a partly built
            // table.
            resource = levelResource;
        }
    }
}
