using System;
using System.Linq;

using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;

using Sce.PlayStation.HighLevel.UI;
using Galbenor;
 
namespace Galbenor
{
    // = SGamePropertyTemplateEnty ==============================================================
    // m_eType: indicates the type of variable
    // m_nNameHash: the hash of the variables name.  this can be used to find a variable through RTTI
    // m_pData: wrap data up to avoid using typed reference
    // --------------------------------------------------
    public class SGamePropertyTemplateEnty
    {
        public UInt32 eType;
        public UInt32 nNameHash;
        /// <summary>
        /// Holds a value of any type as object, so readers have to cast it back according to eType.
        /// </summary>
        public object pData;        //NOTE: changed from: CBaseValue*(passed in via pointer later) & uint32 64-bit platform

        public SGamePropertyTemplateEnty() {}
    };

    // = SGamePropertyTemplateVars ==============================================
    // m_nEntries: how many entries the template has for this class
    // m_pasEntry: array of SGamePropertyTemplateEnty
    // --------------------------------------------------
    public class SGamePropertyTemplateVars
    {
        /// <summary>
        /// Should match the length of asEntry.
        /// </summary>
        public UInt32 nEntries;
        public SGamePropertyTemplateEnty[] asEntry;

        public SGamePropertyTemplateVars() {}
    };

    // = SGamePropertyTemplate ==================================================
    // m_nTypeHash: what class this template refers to
    // m_sVars: list of variables in this class
    // --------------------------------------------------
    public class SGamePropertyTemplate
    {
        public UInt32 nTypeHash;
        public SGamePropertyTemplateVars sVars;

        public SGamePropertyTemplate() {}
    };

    // = GamePropertyObject ==============================================
    // --------------------------------------------------
    public class GamePropertyObject
    {
        public GamePropertyObject() {}
    }//class GamePropertyObject

    #region TEMP STAT RESOURCE DEFINISIONS

    public class SGameStatResource
    {
        // Stat ID - LOOK AT GAMESTATS ENUM FOR REFERENCES
        public UInt32 m_nType;

        // Display ID - FOR UI USE, THIS ISN'T AN INDEX INTO THE ARRAY...
        public UInt32 m_nID;

        // UI Display Name
        public string m_szName;

        public SGameStatResource() {}
        }

    public class SGameStatSettingsResource
    {
        public UInt32 m_nStatCount; // Count of stats inside array
        public UInt32 m_nMaxDisplay; // The maximum number of stats utilised at any one time
        public SGameStatSettingsResource() {}
    }

    public class SGameStatsResources
    {
        //pointer to settings struct
        public SGameStatSettingsResource m_pSettings;

        //pointer to array of stat resources
        public SGameStatResource m_pStats;

        public SGameStatsResources() {}
    }

    #endregion TEMP STAT RESOURCE DEFINISIONS
}//namespace


namespace Galbenor
{
    // = SCamera ==============================================================
    public class SCamera
    {
        public Sce.PlayStation.Core.Matrix4 m4Position;   // 4x3 camera location and rotation
        public Sce.PlayStation.Core.Matrix4 m4Perspective;

        public float fFOV;           // vertical angle of a camera in radians
        public float fAspect;		// aspect ratio
        public float fNear, fFar;   // clip planes

        public Sce.PlayStation.Core.Vector3 vDebugPosition;
        public Sce.PlayStation.Core.Vector3 vDebugRotation;

        /// <summary>
        /// ELCM_NONE means free look is off; UpdateDebugControl toggles it.
        /// </summary>
        public LlInput.ELogicalControllerMask eController;  // currently bound controller. -1 if disabled

        public SCamera()
        {
            // Starts bound to player 0, so free look is on as soon as the camera is created.
            eController = LlInput.ELogicalControllerMask.ELCM_PLAYER_0;
        }
    };

    /// <summary>
    /// Methods here are static and act on the SCamera they are given.
    /// </summary>
    public class LlCamera				// primarily a matrix where z axis is "into" screen
    {
        public static void SetMatrix(SCamera pCamera, Sce.PlayStation.Core.Matrix4 pMatrix)
        {
            pCamera.m4Position = pMatrix;
        }

        // = UpdateDebugControl =======================================================
        // - allows movement of camera via controller input
        // --------------------------------------------------
        public static bool UpdateDebugControl(uint nActivate, 
                                                    uint nMoveX, uint nMoveY,
                                                    uint nRotX, uint nRotY, 
                                                    uint nMoveUp, uint nMoveDown, 
                                                    SCamera pCamera)
        {
            // Scales movement to 60 fps: a 33 ms frame gives fFrameScale of about 2, so each
            // frame moves twice as far.
            float fFrameScale = LlSystem.GetTimeDelta() / 0.016666668f;

            // When off, any controller pressing nActivate takes control; when on, the bound
            // controller pressing it again releases control.
            if (pCamera.eController == LlInput.ELogicalControllerMask.ELCM_NONE)
            {
                pCamera.eController = LlInput.IsLogicalControllerElementPressed(LlInput.ELogicalControllerMask.ELCM_CONTROLLER_MASK, nActivate);
                if (pCamera.eController != LlInput.ELogicalControllerMask.ELCM_NONE)
                {
                    Matrix4 m;
                    Matrix4.Inverse(ref pCamera.m4Position, out m);
                }
            }
            else
            {
                if (LlInput.IsLogicalControllerElementPressed(pCamera.eController, nActivate) != LlInput.ELogicalControllerMask.ELCM_NONE)
                {
                    pCamera.eController = LlInput.ELogicalControllerMask.ELCM_NONE;
                }
            }

            if (pCamera.eController != LlInput.ELogicalControllerMask.ELCM_NONE)
            {
                // Stick values are always read from controller 0, whichever controller pressed
                // activate.
                var eController = LlInput.ELogicalController.ELC_CONTROLLER_0;
                var fMoveX = LlInput.GetLogicalControllerElementValue(eController, nMoveX);
                var fMoveZ = LlInput.GetLogicalControllerElementValue(eController, nMoveY);
                var fMoveY = LlInput.GetLogicalControllerElementValue(eController, nMoveUp) - LlInput.GetLogicalControllerElementValue(eController, nMoveDown);

                var fRotStickX = LlInput.GetLogicalControllerElementValue(eController, nRotX);
                var fRotStickY = LlInput.GetLogicalControllerElementValue(eController, nRotY);

                if (LlMath.Fabs(fMoveX) > 0.0 || LlMath.Fabs(fMoveZ) > 0.0 || LlMath.Fabs(fMoveY) > 0.0)
                {
                    // Scaling by 0.6 and then squaring keeps the sign: full deflection gives 0.36
                    // per frame and half gives 0.09, which softens small stick moves.
                    fMoveX *= 0.6f;
                    fMoveZ *= 0.6f;
                    fMoveY *= 0.6f;

                    // Square control's response
                    fMoveX = fMoveX < 0.0 ? -(fMoveX * fMoveX) : fMoveX * fMoveX;
                    fMoveZ = fMoveZ < 0.0 ? -(fMoveZ * fMoveZ) : fMoveZ * fMoveZ;
                    fMoveY = fMoveY < 0.0 ? -(fMoveY * fMoveY) : fMoveY * fMoveY;

                    // The stick Y axis drives Z and the up/down pair drives Y; the move is rotated
                    // into the camera's facing before it is added to the position.
                    var vMove = new Vector3(fMoveX * fFrameScale, fMoveY * fFrameScale, fMoveZ * fFrameScale);
                    Matrix4 m4Rot;
                    Matrix4.RotationXyz(ref pCamera.vDebugRotation, out m4Rot);
                    Matrix4.TransformVector(ref m4Rot, ref vMove, out vMove);
                    Vector3.Add(ref pCamera.vDebugPosition, ref vMove, out pCamera.vDebugPosition);
                }

                if (LlMath.Fabs(fRotStickX) > 0.0 || LlMath.Fabs(fRotStickY) > 0.0)
                {
                    // Rotation uses 0.2 before squaring, so at most 0.04 radians per frame at 60
                    // fps.
                    fRotStickX *= 0.2f;
                    fRotStickY *= 0.2f;

                    fRotStickX = fRotStickX < 0.0 ? -(fRotStickX * fRotStickX) : fRotStickX * fRotStickX;
                    fRotStickY = fRotStickY < 0.0 ? -(fRotStickY * fRotStickY) : fRotStickY * fRotStickY;

                    // The vertical stick turns about X and the horizontal stick turns about Y.
                    pCamera.vDebugRotation.X += fRotStickY * fFrameScale;
                    pCamera.vDebugRotation.Y += fRotStickX * fFrameScale;
                }

                Matrix4 m4Matrix = Matrix4.Identity;
                Matrix4.RotationXyz(ref pCamera.vDebugRotation, out m4Matrix);

                Vector4 vColumnW = m4Matrix.ColumnW;
                vColumnW.X = pCamera.vDebugPosition.X;
                vColumnW.Y = pCamera.vDebugPosition.Y;
                vColumnW.Z = pCamera.vDebugPosition.Z;
                m4Matrix.ColumnW = vColumnW;

                // m4Position holds the inverse of the rotation matrix, which makes it a view
                // matrix rather than a world transform.
                Matrix4.Inverse(ref m4Matrix, out pCamera.m4Position);
            }

            // True while free look is active, so the caller knows the camera is being driven by
            // the controller.
            return pCamera.eController != LlInput.ELogicalControllerMask.ELCM_NONE;
        }

        // = SetPespective ==============================================================
        // --------------------------------------------------
        public static void SetPerspective(SCamera pCamera, float fFOV, float fAspect, float fNear, float fFar)
        {
           // The projection is rebuilt straight away and the four parameters are stored beside it
           // so they can be read back later.
           LlMath.Matrix4SetPerspective(out pCamera.m4Perspective, fFOV, fAspect, fNear, fFar);

           pCamera.fAspect = fAspect;
            pCamera.fFOV = fFOV;
            pCamera.fFar = fFar;
            pCamera.fNear = fNear;
        }
    }

    // = SCameraState ==============================================================
    public class SCameraState
    {
        public Sce.PlayStation.Core.Quaternion qRotation;
        public Sce.PlayStation.Core.Vector3 vTranslation;
        public float fFOV;

        public SCameraState()
        {
        }
    };
}
