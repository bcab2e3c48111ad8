using System;
using Sce.PlayStation.Core;

// <RES NAME="GWLD_Puzzle_Level_149">
namespace TelviLin
{
	/// <summary>
	/// Grid world settings for puzzle level 149, which has the same surface, object set, lighting
	/// and style as level 145.
	/// </summary>
	public class GWLD_Puzzle_Level_149
	{
		/// <summary>
		/// Settings end at the type 0x00 entry whose data is null, so new entries go before it.
		/// </summary>
		public static SGridWorldResource resource = new SGridWorldResource()
		{
			apSettings = new SGridWorldSetting[]
			{
				// Surface Type :: nType = 0x02
				new SGridWorldSetting()
				{
					// The shape is found by its hash rather than by reference. The surface size is
					// 0x12 by 0x0A, which is 18 by 10 cells.
					pData = new SSurfaceObjectInfo()	// Shape* pShape
					{
						pShape = null,
						nShapeHash = 3244385242,
						nType = 0x00000002,
						nSizeX = 0x00000012,
						nSizeZ = 0x0000000A,
						vModelOffset = new Vector3(0.0f, 0.0f, 0.0f)
					},
					nType = 0x02
				},
				// Object Set :: nType = 0x09
				new SGridWorldSetting()
				{
					pData = new SGridWorldObjectSet()	// uint	nObjectSet
					{
						nObjectSet = 0x00000001
					},
					nType = 0x09
				},
				// Lighting :: nType = 0x0A
				new SGridWorldSetting()
				{
					pData = new SGridWorldLightingSetting()	// uint	nLightingIndex
					{
						nLightingIndex = 0x00000001
					},
					nType = 0x0A
				},
				// Level Style :: nType = 0x0C
				new SGridWorldSetting()
				{
					pData = new SGridWorldLevelStyleSetting()	// uint	nStyle
					{
						nStyle = 0x00000001
					},
					nType = 0x0C
				},
				// No setting
				new SGridWorldSetting()
				{
					pData = null,
					nType = 0x00
				}
			}
		};
	}
}
// </RES>
