/*
 * Attaches point lights to named nodes of a shape and keeps them following those nodes. The
 * constructor creates a light for each info entry whose hash resolves to a node and adds it to the
 * render scene. Update, called from the prop's Update while it is unpaused, moves each point light
 * to its node; for the flicker animation it also smooths the position and randomly shifts the
 * colour. Both methods walk the same index range, so m_apLights[i] always goes with
 * m_pInfo.aLights[i].
 */
using Sce.PlayStation.Core;
using System;
using Galbenor;

namespace TelviLin
{
	public class CAttachedLights
	{
		public SAttachedLightsInfo m_pInfo;
		public CShapeObject m_pShapeObject;
		public SLight[] m_apLights;
		/// <summary>
		/// Parallel to m_apLights, and left unassigned when there are no lights.
		/// </summary>
		public SRenderSceneNode[] m_apLightNodes;

		public CAttachedLights(CShapeObject pShapeObject, SAttachedLightsInfo pInfo, SRenderSceneGraph pScene)
		{
			m_pInfo = pInfo;
			m_pShapeObject = pShapeObject;
			m_apLights = null;

			// With no info or a zero count, both arrays are skipped, and Update then does nothing.
			if (m_pInfo != null && m_pInfo.nLightCount > 0)
			{
				m_apLights = new SLight[m_pInfo.nLightCount];
				m_apLightNodes = new SRenderSceneNode[m_pInfo.nLightCount];

				for (uint i = 0; i < m_pInfo.nLightCount; i++)
				{
					SAttachedLight pLight = m_pInfo.aLights[i];
					SShapeNodeCache pNodeCache;

					if (m_pShapeObject.GetNode(out pNodeCache, pLight.nHash, true))
					{
						// Byte channels 0–255 become 0–1, so (255, 128, 0) gives (1, about 0.502,
						// 0).
						Vector3 vColour = new Vector3((float)pLight.nColourR / 255.0f, (float)pLight.nColourG / 255.0f, (float)pLight.nColourB / 255.0f);
						m_apLights[i] = LlLight.CreatePoint(0.125f, vColour, pNodeCache.vTranslation, pLight.fRadius, pLight.fConstant, pLight.fQuadratic);
						m_apLightNodes[i] = LlScene.LlRenderSceneAddLight(pScene, 1, m_apLights[i], false);
					}
					else
					{
						// An entry whose node isn't found keeps a null slot, which Update skips.
						m_apLights[i] = null;
						m_apLightNodes[i] = null;
					}
				}
			}
		}

		public void Update(float fTimeDelta)
		{
			if (m_apLights != null)
			{
				for (uint i = 0; i < m_pInfo.nLightCount; i++)
				{
					if (m_apLights[i] != null)
					{
						SAttachedLight pLight = m_pInfo.aLights[i];
						SShapeNodeCache pNodeCache;

						// The node is looked up again on each call, so the light follows the
						// shape's animation.
						if (m_pShapeObject.GetNode(out pNodeCache, pLight.nHash, true))
						{
							// Only point-type lights are moved or animated.
							if (m_apLights[i].m_eType == ELightType.ELT_POINT)
							{
								SLightPoint pPoint = (SLightPoint)m_apLights[i];
								Vector3 vPos = pNodeCache.vTranslation;

								switch (pLight.nAnimationType)
								{
									case ELightAnimationType.ELAT_FLICKER:
									{
										SLightAnimationFlicker pData = pLight.pAnimationData;

										if (pData.vOffsetRand.X != 0 || pData.vOffsetRand.Y != 0 || pData.vOffsetRand.Z != 0)
										{
											// A nonzero offset range turns on position smoothing:
											// the new position blends the node position with the
											// light's previous position, weighted by
											// fOffsetSmoothness.
											LlMath.Vector3Lerp(out vPos, ref pNodeCache.vTranslation, ref pPoint.m_vPosition, pData.fOffsetSmoothness);
										}

										if (pData.nColourRandR != 0 || pData.nColourRandG != 0 || pData.nColourRandB != 0)
										{
											// Random shift in colour.
											Vector3 vC = new Vector3((float)pLight.nColourR, (float)pLight.nColourG, (float)pLight.nColourB);
											// One random value scales all three ranges, so the
											// channels shift together. Example: base red 200,
											// range 40 and a draw of 0.5 give 220, which the 1/255
											// scale turns into about 0.863.
											float fT = LlMath.RandomUnitFloat();
											vC.X += fT * (float)pData.nColourRandR;
											vC.Y += fT * (float)pData.nColourRandG;
											vC.Z += fT * (float)pData.nColourRandB;
											LlMath.Vector3Scale(out vC, ref vC, 0.003921569f);
											// The shifted colour is blended with the light's
											// current colour by fColourSmoothness rather than
											// replacing it.
											LlMath.Vector3Lerp(out pPoint.m_vColour, ref vC, ref pPoint.m_vColour, pData.fColourSmoothness);
										} 
									}
									break;
								}

								// Runs for every animation type, so lights without flicker simply
								// track their node.
								pPoint.m_vPosition = vPos;
							}
						}
					}
				}
			}
		}
	}

	// Object type.
	public class SLightAnimationFlicker
	{
		/// <summary>
		/// Colour jitter ranges, in the same 0–255 units as the base colour.
		/// </summary>
		public uint nColourRandR;
		public uint nColourRandG;
		public uint nColourRandB;
		public float fColourSmoothness;
		public float fAttConstantRand;
		public float fAttConstantSmoothness;
		public Vector3 vOffsetRand;
		public float fOffsetSmoothness;
	}

	// Object type.
	public class SAttachedLight
	{
		/// <summary>
		/// Hash of the shape node the light is attached to, looked up with GetNode.
		/// </summary>
		public uint nHash;
		public uint nLightType;
		/// <summary>
		/// Channels in 0–255, divided by 255 when the light is created.
		/// </summary>
		public uint nColourR;
		public uint nColourG;
		public uint nColourB;
		public float fRadius;
		public float fConstant;
		public float fQuadratic;
		public ELightAnimationType nAnimationType;
		public SLightAnimationFlicker pAnimationData;
	}
}
