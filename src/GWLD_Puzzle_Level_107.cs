/*
 * Builds one fixed level description in the static constructor and exposes it through the public
 * static field. It holds six settings in order: surface shape, object set, a time setting of 60,
 * lighting index 1, the circuit style and a closing SETTING_NULL entry.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_107
	{
		/// <summary>
		/// The static constructor fills this field before the first read of it, so outside code
		/// never sees it unset. Every reader gets the same array.
		/// </summary>
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_107()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// The shape is given only by hash, with pShape left null. The surface is
						// 11 along X and 10 along Z, with no model offset. Each entry's nType
						// names the kind that matches its pData type.
						pData = new SSurfaceObjectInfo() { pShape = null,nShapeHash = 3394315529u,nType = GWLD_SurfaceObject.TYPE_STATIC,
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
						pData = new SLevelSettings( 60 ),
						nType = SGridWorldResource.SETTING_TIME
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLightingSetting(){ nLightingIndex = 1 },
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
