/*
 * Builds a five-entry level once in the static constructor: a hashed surface shape, the first
 * puzzle object set, lighting index 2, the circuit style and the closing null entry. Its layout
 * matches level 107 except that it has no time setting and uses a different lighting index and
 * shape hash.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_117
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_117()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// pShape is left null and the shape is named only by hash. The size is 11
						// on X and 10 on Z, with a zero model offset.
						pData = new SSurfaceObjectInfo() { pShape = null,nShapeHash = 2566419501u,nType = GWLD_SurfaceObject.TYPE_STATIC,
															nSizeX = 11,nSizeZ = 10,vModelOffset = Vector3.Zero },
						nType = GWLD_SurfaceObject.SETTING_SURFACE_INFO
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldObjectSet(){ nObjectSet = SGridWorldObjectSet.PUZZLE_LEVELSET1 },
						nType = GWLD_ObjectSetup.SETTING_OSET
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLightingSetting(){ nLightingIndex = 2 },
						nType = SGridWorldResource.SETTING_LIGHTING
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLevelStyleSetting(){ nStyle = SGridWorldLevelStyleSetting.STYLE_CIRCUIT },
						nType = SGridWorldResource.SETTING_LEVELSTYLE
					},
					new SGridWorldSetting()
					{
						pData = null,
						nType = SGridWorldResource.SETTING_NULL
					}
				}
			};
		}
	}
}
