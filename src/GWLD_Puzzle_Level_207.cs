/*
 * Builds a six-entry settings table for this level once, in the static constructor, and publishes
 * it through resource. Unlike the levels that start with a background colour, it opens with a
 * surface description and adds an object-set entry and an SLevelSettings entry, each tagged with
 * its own nType. The finished array is shared by all readers of the field.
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

    public class GWLD_Puzzle_Level_207
    {
        public static SGridWorldResource resource;

        static GWLD_Puzzle_Level_207()
        {
            //resource
            SGridWorldResource levelResource = new SGridWorldResource();

            levelResource.apSettings = new SGridWorldSetting[6];
            // pShape stays null here; the entry carries the shape hash, a size of 11 in X by 10 in
            // Z, and a zero model offset.
            levelResource.apSettings[0] = new SGridWorldSetting
            {
                pData = new SSurfaceObjectInfo
                {
                    pShape = null,
                    nShapeHash = 3394315529,
                    nType = 2,
                    nSizeX = 11,
                    nSizeZ = 10,
                    vModelOffset = new Vector3(0.0f, 0.0f, 0.0f),
                },
                nType = 2,
            };
            levelResource.apSettings[1] = new SGridWorldSetting
            {
                pData = new SGridWorldObjectSet
                {
                    nObjectSet = 1,
                },
                nType = 9,
            };
            levelResource.apSettings[2] = new SGridWorldSetting
            {
                pData = new SGridWorldLightingSetting
                {
                    nLightingIndex = 1,
                },
                nType = 10,
            };
            levelResource.apSettings[3] = new SGridWorldSetting
            {
                pData = new SGridWorldLevelStyleSetting
                {
                    nStyle = 1,
                },
                nType = 12,
            };
            // Unlike every other entry in this table, this payload comes from a constructor call
            // taking 60 rather than from an object initializer.
            levelResource.apSettings[4] = new SGridWorldSetting
            {
                pData = new SLevelSettings(60),
                nType = 4,
            };
            // Closing entry, tag 0.
            levelResource.apSettings[5] = new SGridWorldSetting
            {
                pData = null,
                nType = 0,
            };
            
            resource = levelResource;
        }
    }
}
