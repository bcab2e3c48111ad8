/*
 * Keeps a scene as a doubly linked list of nodes, each wrapping a shape or a light and carrying a
 * group bitmask. Nodes are added with LlRenderSceneAdd. Each frame LlRenderSceneUpdate pushes each
 * shape's world matrix into its model, advances its animation and rebuilds the scene's light list.
 * LlRenderSceneRender then walks the same list and draws each enabled shape lit only by lights
 * whose group mask overlaps its own. Render reads aLights, so it depends on Update having run
 * first. Two static matrices set by LlRenderSetTransforms let LlRenderProjectPoint map a 3D point
 * to viewport coordinates.
 */
using Galbenor;
using System;
using System.Collections;
using TelviLin;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Galbenor {

    /// <summary>
    /// pScene lets LlRenderSceneRemove move the list head, and nGroupID is ANDed with light group
    /// IDs to decide lighting.
    /// </summary>
    public class SRenderSceneNode
    {
        public  SRenderSceneNode pNext;
        public  SRenderSceneNode pPrev;
        public  ESceneNodeType	 eType;
        public  uint            nGroupID;
        public  bool            bOwned;
        public  uint            nHash;
        public  Object          pObject;
        public  SRenderSceneGraph pScene;
    }

    public class SRenderSceneGraph
    {
        /// <summary>
        /// aLights holds the light nodes themselves, not SLight objects, in list order, and
        /// LlRenderSceneUpdate refills it on every call.
        /// </summary>
        public ArrayList            aLights;
        public SRenderSceneNode     pFirstNode;
        public uint		            nUsedLightGroups;

        ~SRenderSceneGraph()
        {
            
        }

        public SRenderSceneGraph()
        {
            aLights = new ArrayList();
        }
    }

    public class SSceneData
    {
        public uint              nEntities;
        public SGamePropertyTemplate[] pEntity;
    }

    public class LlScene
    {
        /// <summary>
        /// m_nID is shared by all scenes, so each added node gets the next number as its nHash.
        /// </summary>
        protected static int m_nID = 0;
        protected static Matrix4   m4PosPerspective;		    //!< matrix for transformation from 3d to 2d space
        protected static Matrix4   m4Position;

        /// <summary>
        /// nParticles is ignored, and the result is an empty graph with an empty light list.
        /// </summary>
        public static SRenderSceneGraph LlRenderSceneCreate(uint nParticles)
        {
            return new SRenderSceneGraph();
        }

        public static SRenderSceneNode LlRenderSceneAddShape(SRenderSceneGraph pScene, uint nGroupID, SShapeObject pObject)
        {
            return LlRenderSceneAdd(pScene, nGroupID, pObject, ESceneNodeType.ESNT_SHAPE, false);
        }

        public static SRenderSceneNode LlRenderSceneAddLight(SRenderSceneGraph pScene, uint nGroupID, SLight pLight, bool bOwnedByScene)
        {
            return LlRenderSceneAdd(pScene, nGroupID, pLight, ESceneNodeType.ESNT_LIGHT, bOwnedByScene);
        }

        public static void LlRenderSceneNodeSetGroupID(SRenderSceneNode pNode, uint nGroup)
        {
            pNode.nGroupID = nGroup;
        }

        public static void LlRenderSceneUpdate(SRenderSceneGraph pScene, float fTimeDelta)
        {
            // Clearing first means a light appears once per update and removed lights drop out.
            pScene.aLights.Clear();

            for (SRenderSceneNode pNode = pScene.pFirstNode; pNode != null; pNode = pNode.pNext)
            {
                if (pNode.eType == ESceneNodeType.ESNT_SHAPE)
                {
                    // Shape
                    SShapeObject pObject = (SShapeObject)pNode.pObject;

                    Matrix4 mPosition = pObject.mPosition;
                    // Matrix4 is a struct, so only this local copy has its Z axis negated and the
                    // object's stored mPosition is unchanged.
                    mPosition.AxisZ = -mPosition.AxisZ; // negates the z axis

                    // A shape whose model failed to load has a null mModel and is skipped.
                    if (pObject.mModel != null)
                    {
                        pObject.mModel.SetWorldMatrix(ref mPosition);

                        // The animation is advanced by fTimeDelta before Update is called on the
                        // model.
                        pObject.mModel.Animate(fTimeDelta);

                        pObject.mModel.Update();
                    }
                } else if (pNode.eType == ESceneNodeType.ESNT_LIGHT)
                {
                    pScene.aLights.Add(pNode);
                }
            }
        }

        public static void LlRenderSceneRender(SRenderSceneGraph pScene, SCamera sCamera)
        {
            GraphicsContext gcMain = AppMain.GetContext();

            BasicProgram bpMain = AppMain.GetBasicProgram();

            Vector3 vNoLight = new Vector3(0f, 0f, 0f);
            Matrix4 mModelView;
            LlMath.Matrix4Invert(out mModelView, ref sCamera.m4Position);

            SFrustum sFrustum;
            LlMath.FrustumBuild(out sFrustum, sCamera.fFOV, sCamera.fAspect, sCamera.fNear, sCamera.fFar, Matrix4.Identity);

            int iPointLight = 0;
            int iDirectionalLight = 0;

            // The static draw-call counter is reset so that it counts this frame's draws only.
            BasicModel.DrawCalls = 0;
            
            for (SRenderSceneNode pNode = pScene.pFirstNode; pNode != null; pNode = pNode.pNext)
            {
                if (pNode.eType == ESceneNodeType.ESNT_SHAPE)
                {
                    // Shape
                    SShapeObject pObject = (SShapeObject)pNode.pObject;

                    // bEnabled is only set once the model has loaded, so mModel is non-null for
                    // drawn shapes.
                    if (pObject.bEnabled)
                    {
                            BasicParameters basicParam = bpMain.Parameters;

                            ArrayList aPointLights;
                            ArrayList aDirLights;
                            Vector3 pAmbientLight;
                            // Lights are gathered again for every shape from its group mask, and a
                            // shape with group 0 matches no light.
                            LlScene.LlRenderSceneGetLights(pScene, out aPointLights, out aDirLights, out pAmbientLight, pNode.nGroupID);

                            basicParam.SetLightAmbient(ref pAmbientLight);

                            if (aDirLights.Count > 0)
                            {
                                // iDirectionalLight stays 0, so only the first matching
                                // directional light in list order is applied.
                                SLightDirectional pLight = (SLightDirectional)aDirLights[iDirectionalLight];
                                basicParam.SetLightDirection(ref pLight.m_vDirection);
                                basicParam.SetLightDiffuse(ref pLight.m_vColour);
                                basicParam.SetLightSpecular(ref vNoLight);
                            }
                            else
                            {
                                // Without a directional light, diffuse and specular are zeroed and
                                // the shape is lit only by ambient and point lights.
                                basicParam.SetLightDiffuse(ref vNoLight);
                                basicParam.SetLightSpecular(ref vNoLight);
                            }

                            // Every matching point light is passed on, with the attenuation terms
                            // precomputed in the SLightPoint constructor.
                            basicParam.SetPointLightCount(aPointLights.Count);
                            for (int i = 0; i < aPointLights.Count; i++)
                            {
                                SLightPoint pLight = (SLightPoint)aPointLights[i];
                                basicParam.SetPointLightDiffuse(i, ref pLight.m_vColour);
                                basicParam.SetPointLightPosition(i, ref pLight.m_vPosition);
                                basicParam.SetPointLightSpecular(i, ref vNoLight);
                                basicParam.SetPointLightFalloff(i, pLight.m_fAttLinear, pLight.m_fAttConstant, pLight.m_fAttQuadratic, pLight.m_fRadius);
                            }

                            pObject.mModel.Draw(gcMain, bpMain);
                    }
                }
            }
        }

        /// <summary>
        /// Walks to the tail and creates a node with the next nHash. The node is appended at the
        /// tail unless the list is empty or it is a shape whose filename contains "ENV_", in which
        /// case it becomes the new head. Update and Render walk from the head, so ENV_ shapes are
        /// processed and drawn before earlier-added nodes. bOwned is stored here for
        /// LlRenderSceneRemove to check.
        /// </summary>
        public static SRenderSceneNode LlRenderSceneAdd(SRenderSceneGraph pScene, uint nGroupID, Object pObject, ESceneNodeType eType, bool bOwned = false)
        {
            SRenderSceneNode pPos = null;

            SRenderSceneNode pTail = pScene.pFirstNode;
            // The loop stops on the last node, leaving pTail null for an empty list.
            for (; pTail != null && pTail.pNext != null; pTail = pTail.pNext)
            {
                //Empty loop needed to find the last node
            }

            pPos = pTail;

            SRenderSceneNode pNode = new SRenderSceneNode();
            pNode.eType = eType;
            pNode.nGroupID = nGroupID;
            pNode.bOwned = bOwned;
            pNode.pObject = pObject;
            pNode.pScene = pScene;
            pNode.nHash = (uint)(m_nID++);

            // For an empty list, insertion at the front and at the tail give the same result.
            bool bSortLast = (pPos == null);

            if (eType == ESceneNodeType.ESNT_SHAPE)
            {
                // string.Contains is an ordinal, case-sensitive check, so "env_" does not match.
                if (((SShapeObject)pObject).strFilename.Contains("ENV_"))
                {
                    bSortLast = true;
                }
            }

            if (bSortLast)
            {
                // New front node
                pNode.pNext = pScene.pFirstNode;
                pNode.pPrev = null;

                // The old head, if any, gets its back link pointed at the new node.
                if (pScene.pFirstNode != null)
                {
                    pScene.pFirstNode.pPrev = pNode;
                }

                pScene.pFirstNode = pNode;
            }
            else
            {
                // New last node
                pNode.pNext = null;
                pNode.pPrev = pPos;
                pPos.pNext = pNode;
            }

            return pNode;
        }

        /// <summary>
        /// Rebuilds three outputs from pScene.aLights for lights whose group ANDed with nGroupID is
        /// non-zero. Ambient colours are summed, and directional and other lights are listed in
        /// aLights order. Any light type other than ambient or directional ends up in the point
        /// list.
        /// </summary>
        public static void LlRenderSceneGetLights(SRenderSceneGraph pScene, out ArrayList aPointLights, out ArrayList aDirLights, out Vector3 pAmbientLight, uint nGroupID)
        {
            pAmbientLight = new Vector3(0.0f, 0.0f, 0.0f);
            aPointLights = new ArrayList();
            aDirLights = new ArrayList();

            for (int nLight = 0; nLight < pScene.aLights.Count; nLight++)
            {
                SRenderSceneNode pLNode = (SRenderSceneNode)pScene.aLights[nLight];

                if ((pLNode.nGroupID & nGroupID) != 0)
                {
                    SLight pLightObject = (SLight)pLNode.pObject;
                    
                    if (pLightObject.m_eType == ELightType.ELT_AMBIENT)
                    {
                        // Ambient lights add up, e.g. (0.2,0.2,0.2) plus (0.1,0,0) gives
                        // (0.3,0.2,0.2).
                        LlMath.Vector3Add(out pAmbientLight, ref pAmbientLight, ref pLightObject.m_vColour);
                    }
                    else
                    {
                        if (pLightObject.m_eType == ELightType.ELT_DIRECTIONAL)
                        {
                            aDirLights.Add(pLightObject);
                        }
                        else
                        {
                            aPointLights.Add(pLightObject);
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// A removed light node stays in pScene.aLights until the next LlRenderSceneUpdate clears
        /// it.
        /// </summary>
        public static void LlRenderSceneRemove(SRenderSceneNode pNode)
        {
            // The neighbours are relinked; a front node hands pFirstNode on to the next one.
            if (pNode.pNext != null)
            {
                pNode.pNext.pPrev = pNode.pPrev;
            }
            if (pNode.pPrev != null)
            {
                pNode.pPrev.pNext = pNode.pNext;
            }
            else if (pNode.pScene.pFirstNode == pNode)
            {
                pNode.pScene.pFirstNode = pNode.pNext;
            }
            if (pNode.bOwned)
            {
                switch (pNode.eType)
                {
                    case ESceneNodeType.ESNT_SHAPE:
                        break;
                    case ESceneNodeType.ESNT_WATERPLANE:
                        break;
                    case ESceneNodeType.ESNT_LIGHT:
                        break;
                }
            }
            pNode = null;
        }


        public static void LlRenderPauseAnimation()
        {
        }

        public static void LlRenderResumeAnimation()
        {
        }

        /// <summary>
        /// Treats the point as homogeneous with W = 1, transforms it by m4PosPerspective from
        /// LlRenderSetTransforms and divides by W. It then maps the -1..1 range onto the viewport,
        /// e.g. viewport width 960 at X 0 with r.X 0.5 gives 0.5*480 + 480 = 720. Z keeps the
        /// divided depth. The return value is 1/W.
        /// </summary>
        public static float LlRenderProjectPoint(out Vector3 pPointOut, ref Vector3 pPointIn, float fWidth, float fHeight)
        {
            Vector4 r;
            Vector4 tmp;

            tmp.X = pPointIn.X;
            tmp.Y = pPointIn.Y;
            tmp.Z = pPointIn.Z;
            tmp.W = 1.0f;

            LlMath.Matrix4TansformVector4(out r, ref tmp, ref m4PosPerspective);

            float fPi = 1.0f / r.W;

            r.X *= fPi;
            r.Y *= fPi;
            r.Z *= fPi;

            GraphicsContext gcMain = AppMain.GetContext();
            ImageRect irMain = gcMain.GetViewport();

            float fWidth2 = irMain.Width * 0.5f;
            float fHeight2 = irMain.Height * 0.5f;

            // The viewport origin is scaled by fWidth and fHeight before being added.
            pPointOut.X = r.X * fWidth2 + irMain.X * fWidth + fWidth2;
            pPointOut.Y = r.Y * fHeight2 + irMain.Y * fHeight + fHeight2;
            pPointOut.Z = r.Z;

            return fPi;
        }

        /// <summary>
        /// Returns the camera matrix last stored by LlRenderSetTransforms.
        /// </summary>
        public static Matrix4 LlRenderGetCameraMatrix()
        {
            return m4Position;
        }

        /// <summary>
        /// Must be called before LlRenderProjectPoint, which reads the combined matrix.
        /// </summary>
        public static void LlRenderSetTransforms(ref Matrix4 pPos, ref Matrix4 pPerspective)
        {
            m4Position = pPos;
            // The projection matrix is pPos multiplied by pPerspective.
            LlMath.Matrix4Multiply(out m4PosPerspective, ref pPos, ref pPerspective);
        }
    };
}
