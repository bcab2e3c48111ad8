using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;

namespace Galbenor
{
	public class LlCameraState
	{
		public class SCameraStateGlobal
		{
			public float fNearPlane;
			public float fFarPlane;
		}

		public static LlCameraState.SCameraStateGlobal/* SCameraStateGlobal */ g_CameraStateGlobal = new LlCameraState.SCameraStateGlobal()
		{
			fNearPlane = 0.1f,
			fFarPlane = 150f
		};

		//===================================================================
		//  cameraConfigSetGlobalNearFarPlanes
		//===================================================================
		public static void SetGlobalNearFarPlanes (float /*f32*/ fNear, float /*f32*/ fFar)
		{
			// These are only read by SetCameraMatrices, so a change shows up when a camera's
			// matrices are next set.
			g_CameraStateGlobal.fNearPlane = fNear;
			g_CameraStateGlobal.fFarPlane = fFar;
		}

		//===================================================================
		//  cameraConfigInterpolate
		//===================================================================
		public static void Interpolate (SCameraState pOut, SCameraState pIn1, SCameraState pIn2, float /*f32*/ fParametric)
		{
			// rotations use slerp
			Quaternion qResult;
			// Slerp keeps the blended rotation unit length. An fParametric of 0 gives pIn1 and 1
			// gives pIn2.
			Quaternion.Slerp (ref pIn1.qRotation, ref pIn2.qRotation, fParametric, out qResult);
			pOut.qRotation = qResult;

			// vectors use a vector lerp
			Vector3 vResult;
			Vector3.Lerp (ref pIn1.vTranslation, ref pIn2.vTranslation, fParametric, out vResult);
			pOut.vTranslation = vResult;

			// fov is a float value and needs no further operation
			pOut.fFOV = pIn1.fFOV + (fParametric * (pIn2.fFOV - pIn1.fFOV));
		}

		//===================================================================
		//  cameraConfigSetPositionUp
		//  Setting the screen position and using a vector to define where the
		//	camera is looking at.
		//	This function determines the camera's spin on the spot so that 
		//  it will be level to a floor and the up vector will be up
		//===================================================================
		public static void SetLookAt (SCameraState pStateOut, Vector3 pvCameraPos, Vector3 pvLookPos, float /*f32*/ fFOV, float /*f32*/ fRoll = 0f)
		{
			// calculate a vector from the camera position to the look at position to determine the direction vector
			Vector3 vDir;
			// The vector runs from the look position to the camera, and it is used as the camera's
			// Z axis below.
			Vector3.Subtract (ref pvCameraPos, ref pvLookPos, out vDir);

			// use the SetPositionDirection function to calcualte the camera angles and matrix
			SetPositionDirection (pStateOut, vDir, pvCameraPos, fFOV, fRoll);
		}

		//=====================================================================
		//  cameraConfigSetPosition
		//	pvDir		Direction that the camera is pointing in
		//	pvCameraPos	Camera position
		//  fFOV		field of view of the camera
		//  fRoll		Angle around z axis that to to spin camera (degrees)
		//=====================================================================
		public static void SetPositionDirection (SCameraState pStateOut, Vector3 pvDir, Vector3 pvCameraPos, float /*f32*/ fFOV, float /*f32*/ fRoll = 0f)
		{
			Vector3 vUpVector;
			Matrix4 mLocalToWorld;
			Vector3 vLookNormal, vLookCrossU;

			// Set the basic world rotation
			// determine a vector that is up
			vUpVector = new Vector3 (0f, 1f, 0f); // could possibly be changed in future to allow the camera to freefloat

			// create the look normal
			vLookNormal = pvDir.Normalize ();

			// now cross the up vecotr with the look normal and you get the vector from the VIEWER through Px (if the camera is not rolled]
			// this gives us the RIGHT vector so call it that
			vLookCrossU = Vector3.Cross (vUpVector, vLookNormal);

			// normalize this vector too
			vLookCrossU = vLookCrossU.Normalize ();

			// create a vector 90 degrees to the vUp and vPx71 to get the vector up from the screen - this should be UP vector
			Vector3 vCamUp;
			// cross the sum of them to get a proper check vector
			vCamUp = Vector3.Cross (vLookNormal, vLookCrossU);

			// normalize the vector
			vCamUp = vCamUp.Normalize ();

			// now an estimated up normal is in vCamUp, so we can use that information to make our matrix
			mLocalToWorld = Matrix4.Identity;

			// set its axis
			mLocalToWorld.AxisX = vLookCrossU;
			mLocalToWorld.AxisY = vCamUp;
			mLocalToWorld.AxisZ = vLookNormal;

			// now take care of roll
			if (fRoll != 0) {
				// create a z axis rotation matrix to apply to the base Rotation Matrix
				Matrix4 mCamRotation;
				mCamRotation = Matrix4.Identity;

				// set to a roll rotation matrix
				mCamRotation = Matrix4.RotationZ (LlMath.DegreesToRadians (fRoll));

				// apply the roll correction to the camera rotation matrix
				mLocalToWorld = mLocalToWorld.Multiply (mCamRotation);
			}

			// now time to calculate the translations. Not entirely sure this is correct here but it is the 
			// correct approach for it anyway.
			Vector3 daTransPos;
			// The position is negated and then rotated, so the stored translation is in view
			// space, not the world position.
			daTransPos.X = -pvCameraPos.X;
			daTransPos.Y = -pvCameraPos.Y;
			daTransPos.Z = -pvCameraPos.Z;

			// now set the CameraState structure
			pStateOut.vTranslation = mLocalToWorld.TransformPoint (daTransPos);
			// The rotation comes from the same matrix as the translation, so both include any
			// roll.
			pStateOut.qRotation = Quaternion.FromMatrix4 (mLocalToWorld);
			pStateOut.fFOV = fFOV;
		}

		//=====================================================================
		//  cameraConfigSetRotation
		//	Camera rotation, specifies the pan horizontally, the tilt vertically, followed by the roll - all in radians
		//  Camera position
		//  FOV of the camera
		//=====================================================================
		public static void SetPositionRotation (out SCameraState pStateOut, Vector3 pvCameraPos, Vector3 pvCameraRot, float /*f32*/ fFOV)
		{
			// The out parameter is always given a new default state.
			pStateOut = new SCameraState ();
		}

		//===================================================================
		//  cameraStateSetCameraMatrices
		//  Set up all the camera related variables
		//===================================================================
		public static void SetCameraMatrices (SCamera pCamera, SCameraState pState, float /*f32*/ fAspect, Matrix4 pmCameraOut)
		{
			// create a rotation matrix from the current matrix
			Matrix4 mMatrix;
			// The matrix is rebuilt from the quaternion and translation each call, so the state
			// itself stays the single source.
			LlMath.Matrix4SetQuaternion (out mMatrix, ref pState.qRotation, ref pState.vTranslation);
			LlCamera.SetMatrix (pCamera, mMatrix);
			
			// snap the perspective to the camera
			LlCamera.SetPerspective (pCamera, pState.fFOV, fAspect, LlCameraState.g_CameraStateGlobal.fNearPlane, LlCameraState.g_CameraStateGlobal.fFarPlane);
		}

		//===================================================================
		//  cameraConfigGetPosition	- gets the actual position of the camera, not the
		//  location matrix.
		//===================================================================
		public static void GetPosition (out Matrix4 pmPosOut, SCameraState pCameraState)
		{
			// create a rotation matrix from the quaternion and translation
			Matrix4 mMatrix;
			// This is the view matrix. Inverting it gives the camera's placement in the world.
			LlMath.Matrix4SetQuaternion (out mMatrix, ref pCameraState.qRotation, ref pCameraState.vTranslation);
			// get the position as an inverse lookup of that matrix
			LlMath.Matrix4Invert (out pmPosOut, ref mMatrix);
		}
	}

	public class LlInput
	{
		public const float INPUT_MAX_VALUE = 1f;
		/// <summary>
		/// Large sentinel far above INPUT_MAX_VALUE, so it cannot be mistaken for a real axis
		/// reading.
		/// </summary>
		public const float INPUT_INVALID_VALUE = 1.234568e9f;

		///@name LlControlElement flags
		///@{
		public const uint CONTROL_FLAG_DOWN = (1 << 0);                                        /// Down last frame
		public const uint CONTROL_FLAG_PRESSED = (1 << 1);                                        /// Pressed this frame
		public const uint CONTROL_FLAG_REPEATING = (1 << 2);                                        /// Currently repeating
		public const uint CONTROL_FLAG_REPEATS = (1 << 3);                                        /// Does repeat
		public const uint CONTROL_FLAG_NORMALISE = (1 << 4);                                        /// normalise input axis value (if axis >= 0 then this will make the max axis

		///@}
		/// Controller element flags: the LlControlElement flags they are tested as
		public enum EElementFlags : uint
		{
			EF_TOGGLED = CONTROL_FLAG_DOWN,
			EF_TRIGGERED = CONTROL_FLAG_PRESSED,
			EF_HAS_REPEATS = CONTROL_FLAG_REPEATING,
			EF_REPEATS = CONTROL_FLAG_REPEATS,
			EF_ANALOG = CONTROL_FLAG_NORMALISE,
		}
		public const float IGNORE_ELEMENT_NEW_VALUE = INPUT_INVALID_VALUE;                          /// new element value that keeps the old one
		public const uint INPUT_RECORD_MAX_BUTTONS = (32);
		public const uint INPUT_RECORD_MAX_VALUES = (16);
		public const uint INPUT_MAX_MOTORS = (2);

		/// Control controller mapping details
		///@{
		public const short INPUT_BOOLEAN_FLAG = (1 << 9);                                       /// if bit is set boolean controller, false if cotnroller > nInputButtonPressThreshold
		public const short INPUT_NEGATE_FLAG = (1 << 8);                                       /// if bit is set then negate the logical controller
		/// <summary>
		/// Element ids use the low 8 bits. Bit 8 is negate and bit 9 is boolean, so 0x205 means
		/// element 5 read as a boolean.
		/// </summary>
		public const short INPUT_ELEMENT_MASK = (256 - 1);                                     /// mask to get the element out of the LC element
		///@}
		public const uint CONTROLLER_NAME_SIZE = 128;                                          /// max size of a controller name	 

		///@enum EControllerID
		public enum EControllerID
		{
			ECONTROLLER_ID_0 = 1,
			ECONTROLLER_ID_1 = 2,
			ECONTROLLER_ID_2 = 4,
			ECONTROLLER_ID_3 = 8,
			ECONTROLLER_ID_4 = 16,
			ECONTROLLER_ID_5 = 32,
			ECONTROLLER_ID_6 = 64,
			ECONTROLLER_ID_7 = 128,
			EMAX_CONTROLLERS_IDS = 8,
		}

		///@enum ELogicalController
		public enum ELogicalController
		{
			ELC_CONTROLLER_0 = 0,
			ELC_CONTROLLER_1,
			ELC_CONTROLLER_2,
			ELC_CONTROLLER_3,
			ELC_CONTROLLER_4,
			ELC_CONTROLLER_5,
			ELC_CONTROLLER_6,
			ELC_CONTROLLER_7,
			MAX_LOGICAL_CONTROLLERS,

			ELC_CONTROLLER_MASK = 7,
			ELC_PLAYER_FLAG_SHIFT = 3,
			/// <summary>
			/// Player ids are the physical ids plus 8, so ELC_PLAYER_n equals 8 + n and
			/// ELC_CONTROLLER_MASK recovers n.
			/// </summary>
			ELC_PLAYER_FLAG = (1 << LlInput.ELogicalController.ELC_PLAYER_FLAG_SHIFT),
			ELC_PLAYER_0 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_0),
			ELC_PLAYER_1 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_1),
			ELC_PLAYER_2 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_2),
			ELC_PLAYER_3 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_3),
			ELC_PLAYER_4 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_4),
			ELC_PLAYER_5 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_5),
			ELC_PLAYER_6 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_6),
			ELC_PLAYER_7 = (LlInput.ELogicalController.ELC_PLAYER_FLAG | LlInput.ELogicalController.ELC_CONTROLLER_7),
		}

		///@enum ELogicalControllerMask
		public enum ELogicalControllerMask
		{
			ELCM_CONTROLLER_0 = 0x01,
			ELCM_CONTROLLER_1 = 0x02,
			ELCM_CONTROLLER_2 = 0x04,
			ELCM_CONTROLLER_3 = 0x08,
			ELCM_CONTROLLER_4 = 0x10,
			ELCM_CONTROLLER_5 = 0x20,
			ELCM_CONTROLLER_6 = 0x40,
			ELCM_CONTROLLER_7 = 0x80,
			ELCM_CONTROLLER_MASK = 0x0FF,

			ELCM_PLAYER_FLAG_SHIFT = 8,
			/// <summary>
			/// Bit 8, just above the eight controller bits.
			/// </summary>
			ELCM_PLAYER_FLAG = (1 << LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG_SHIFT),
			ELCM_PLAYER_0 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_0),
			ELCM_PLAYER_1 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_1),
			ELCM_PLAYER_2 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_2),
			ELCM_PLAYER_3 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_3),
			ELCM_PLAYER_4 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_4),
			ELCM_PLAYER_5 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_5),
			ELCM_PLAYER_6 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_6),
			ELCM_PLAYER_7 = (LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG | LlInput.ELogicalControllerMask.ELCM_CONTROLLER_7),
			ELCM_NONE = 0,
			ELCM_ANY_PLAYER = 0x1FF,
			/// <summary>
			/// Equals 0xFF: every controller bit without the player flag.
			/// </summary>
			ELCM_ANY_CONTROLLER = (0x1FF & ~LlInput.ELogicalControllerMask.ELCM_PLAYER_FLAG),
		}

		///
		public enum ELogicalInputType
		{
			ELIT_AXIS_X,
			ELIT_AXIS_Y,
			ELIT_BUTTON,
			ELIT_ALIAS,
		}

		public enum EInputRecordMode
		{
			EINPUT_RECORD_OFF = 0,			/// Record off
			EINPUT_RECORDING,				/// Recording input
			EINPUT_REPLAYING,				/// Replaying input
		}

		/// Controller value
		///@struct SControllerElement
		public class SControllerElement
		{
			public float fValue;
			public uint nFlags;
			public float fTime;
		}

		/// Mapping from logical controller to logical input
		///@struct SLogicalMapping
		public class SLogicalMapping
		{
			public ushort nController;              /// Logical device
			public ushort nElement1;                /// first control element
			public ushort nElement2;            /// second control element
			public ushort nElement3;            /// third control element
		}

		/// Description of a logical controller Element
		///@struct SLogicalControllerElement
		public class SLogicalControllerElement
		{
			public string pDescription;             /// Description for config menu
			public ushort eType;                    /// input type
			public ushort nElement1;                /// first control element
			public ushort nElement2;            /// second control element
			public ushort nElement3;            /// third control element

			public static class ELogicalControllerElementType
			{
				public const ushort E_CURSOR = (ushort)ELogicalInputType.ELIT_AXIS_X;
				public const ushort E_BUTTON = (ushort)ELogicalInputType.ELIT_BUTTON;
			}
		}

		/// Description of logical controller
		///@struct SLogicalControllerDefinition
		public class SLogicalControllerDefinition
		{
			public uint nElements;
			public LlInput.SLogicalControllerElement[] pElement;                 /// Elements that make up the controller
		}

		/// Definition of a default controller
		///@struct SDefaultControllerDefinition
		public class SDefaultControllerDefinition
		{
			public string pDescription;                                       /// Name of controller
			public LlInput.SLogicalControllerDefinition pDefinition;                               /// Controller definition
		}

		///@struct SDefaultControllers
		public class SDefaultControllers
		{
			public uint nControllers;
			public LlInput.SDefaultControllerDefinition[] pController;                            /// List of default controllers
		}

		/// Description of logical controller at runtime
		///@struct SLogicalController
		public class SLogicalController
		{
			public string szControllerDescription;        /// Description of the controller
			public uint nController;                     /// Hardware controller
			public uint bConfigured;                    /// has this been configured
			public LlInput.SLogicalControllerDefinition pDefinition;                       /// Configuration
		}

		public class SInputMotor
		{
			public float m_fValue;
			public float m_fDuration;
			public float m_fScale;

			public float m_fMaxDuration;
			public float m_fOnTime;
			public float m_fOffTime;
		}

		public class SInputRumble
		{
			public bool m_bEnabled;
			public uint m_nMotorCount;
			public LlInput.SInputMotor[] m_asMotor;
		}

		///@struct SInputGlobal
		private class SInputGlobal
		{
			public uint nElements;                                                   /// Number of logical elements

			public  LlInput.SLogicalMapping[] pLogicalMap;                                          /// Mapping of hardware devices to logical controllers
			public  LlInput.SLogicalControllerDefinition pLogicalControllerDefinition;                             /// Mapping of a logical controller
			public  LlInput.SLogicalController[] apLogicalController;                                /// logical controllers attached

			public  byte[] anPlayerMapping;                                                 /// player to physical controller mapping.

			public LlInput.EInputRecordMode eRecordMode;                                                  /// Are we recording or replaying input.
			public  int nBadReads;                                                  /// Tally of bad reads for burst load balancing
			public  int nCalibrated;                                                 /// flag for first read
			public  int nCalibrationReads;                                           /// no of calibration reads
			public  float fCalibrationLeft;                                          /// calibrated left d pad left value
			public  float fCalibrationRight;                                         /// calibrated left d pad right value
			public  float fHorizontalSeperation;                                     /// distance in mm between the controller handles

			public  int nTimeoutTally;
			public  int nFrameTally;

			public LlInput.SInputRumble[] m_sRumble;

			public bool bAllowControllerConfig;
			public LlInput.SDefaultControllers pDefaultControllers;                            /// Default controller configurations.
		}
		private static LlInput.SInputGlobal/* SInputGlobal */ g_sInputGlobal = new LlInput.SInputGlobal ();

		public LlInput ()
		{
		}

		//===================================================================
		//  Function:   LlInputInit
		//	Description:Initialise input manager
		//	Returns:    Returns true if succuessful else false.
		//===================================================================
		public static bool Init ()
		{
			// allocate space for logical controllers
			g_sInputGlobal.apLogicalController = new LlInput.SLogicalController[(int)LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS];

			// initialise platform specific input code
			bool bSuccess = LlInputPlatformSpecific.InitPlatformSpecific ();

			// initialise rumble
			InitRumble ();

			// Allocated after the platform init and rumble init, and filled even when bSuccess is
			// false, so lookups never see a null table after Init.
			g_sInputGlobal.anPlayerMapping = new byte[(int)LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS];
			for (int i = 0; i < (int)LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS; i++) {
				// Default mapping is the identity: player i reads physical controller i until the
				// table is changed.
				g_sInputGlobal.anPlayerMapping [i] = (byte)i;
			}
			// and init other vars
			g_sInputGlobal.nTimeoutTally = 0;
			g_sInputGlobal.nFrameTally = 0;

			// the distance in mm between the handheld controller handles (changes if they are using moves effectively)
			g_sInputGlobal.fHorizontalSeperation = 500F;
			return bSuccess;
		}

		//===================================================================
		//  Function:   LlInputTerm
		//	Description:Terminate input manager
		//===================================================================
		public static void Term ()
		{
			for (int i = 0; i < (int)LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS; i++) {
				RemoveLogicalController (i);
			}

			// terminate platform specific input code
			LlInputPlatformSpecific.TermPlatformSpecific ();

			// Dropped after the platform term so nothing reads the slots afterwards. Lookups
			// before the next Init will fail.
			g_sInputGlobal.apLogicalController = null;
			g_sInputGlobal.anPlayerMapping = null;
		}

		//===================================================================
		//  Function:   LlInputUpdate
		//	Description:Update input manager
		//===================================================================
		public static void Update ()
		{
			// Update rumble
			UpdateRumble ();

			// Update platform specific input code
			LlInputPlatformSpecific.UpdatePlatformSpecific ();
		}

		//===================================================================
		//  Function:   LlInputIsLogicalElementPressed
		//	Description:Test to see if the specified logical element was pressed
		//				this frame
		//	Returns:    Returns true if it was
		//===================================================================
		public static bool IsLogicalElementPressed (uint nLogicalElement, bool bIgnoreReplay = false)
		{
			// Pressed means this frame only. Compare IsLogicalElementDown, which reports held.
			return (CheckLogicalElementFlag (nLogicalElement, bIgnoreReplay, CONTROL_FLAG_PRESSED));
		}

		//===================================================================
		//  Function:   LlInputIsLogicalElementDown
		//	Description:Test to see if the specified logical controller was down
		//				last frame
		//	Returns:    Returns true if it was
		//===================================================================
		public static bool IsLogicalElementDown (uint nLogicalElement, bool bIgnoreReplay = false)
		{
			return (CheckLogicalElementFlag (nLogicalElement, bIgnoreReplay, CONTROL_FLAG_DOWN));
		}

		//===================================================================
		//  Function:   LlInputGetControllerMapping
		//	Description:Return the controller mapping for the given player.
		//===================================================================
		public static LlInput.ELogicalController GetControllerMapping (LlInput.ELogicalController eInput)
		{
			var sInputGlobal = g_sInputGlobal;
			// player input selected ?
			if ((eInput & LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS) != 0) {
				// remap input
				uint nInput = (uint)eInput & (uint)0x7;
				// Player ids go through the player-to-controller table. Init fills it so that
				// player i maps to controller i.
				return (LlInput.ELogicalController)sInputGlobal.anPlayerMapping [nInput];
			} else {
				// if it is a physical input then just send it back.
				return (eInput & ELogicalController.ELC_CONTROLLER_7);
			}

		}

		//===================================================================
		//  Function:   LlInputIsLogicalControllerAttached
		//	Description:Test to see if the specified logical controller is attached
		//				last frame
		//	Returns:    Returns true if it is
		//===================================================================
		public static bool IsLogicalControllerAttached (LlInput.ELogicalController eController)
		{
			// Mapping comes first so player ids and physical ids are both checked against the
			// physical slot.
			eController = GetControllerMapping (eController);
			if (eController < LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS) {
				var sInputGlobal = g_sInputGlobal;
				return(sInputGlobal.apLogicalController [(int)eController] != null);
			}

			return (false);
		}

		//===================================================================
		//  Function:   LlInputAddLogicalController
		//	Description:Add a logical controller for a given logical controller
		//===================================================================
		public static void AddLogicalController (uint nIndex, LlInputPlatformSpecific.EController nController, string pName = null, LlInput.SLogicalControllerDefinition pDefinition = null, bool bConfigured = false)
		{
			// is it legal to add this controller
			if (nIndex >= (uint)LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS) {
				// Out-of-range indices are silently ignored, with no error reported.
				return;
			}
			var sInputGlobal = g_sInputGlobal;

			// first off, use the default controller if one is not passed in with the definition. If there
			// is no definition specified.
			if (pDefinition == null) {
				// With no definition passed and no default set, nothing is added and the slot
				// keeps its current contents.
				if (sInputGlobal.pLogicalControllerDefinition == null) {
					return;
				}

				pDefinition = sInputGlobal.pLogicalControllerDefinition;
			}

			// The new controller is built before the old one in this slot is removed. A missing
			// definition returns early above and leaves any existing controller in place.
			LlInput.SLogicalController pController = CreateLogicalController (pDefinition, pName, nController, bConfigured);

			// first free any logical controllers on this index that already exist
			RemoveLogicalController (nIndex);

			// assign pointer
			sInputGlobal.apLogicalController [nIndex] = pController;
		}

		//============================================================================================
		//  Function:   LlInputSetLogicalControlMap
		//  Description:Set the logical control mapping.
		//============================================================================================
		public static void SetLogicalControlMap (LlInput.SLogicalMapping[] pMap, uint nElements)
		{
			var sGlobal = g_sInputGlobal;

			sGlobal.pLogicalMap = pMap;
			sGlobal.nElements = nElements;
		}
		//============================================================================================
		//  Function:   LlInputSetLogicalControllerMap
		//  Description:Set a logical controller definition that will be used as default for controllers
		//				that are added.
		//============================================================================================
		public static void SetLogicalControllerMap (LlInput.SLogicalControllerDefinition pMap)
		{
			var sGlobal = g_sInputGlobal;

			sGlobal.pLogicalControllerDefinition = pMap;
		}

		//============================================================================================
		//  Function:   LlInputIsLogicalControllerElementPressed
		//  Description:Test to see if the specified logical index of the specified logical controller
		//				and return a mask of the logical controllers that have the element pressed.
		// NOTE: Set the ELCM_PLAYER_FLAG bit in the nMask if you want player input devices back
		// otherwise its physical input devices.
		//============================================================================================
		public static LlInput.ELogicalControllerMask IsLogicalControllerElementPressed (LlInput.ELogicalControllerMask nMask, uint nLogicalElement = 0xFFFFFFFF, bool bIgnoreReplay = false)
		{
			uint nPressed = 0;

			for (int nController = 0; nController < (int)ELogicalController.MAX_LOGICAL_CONTROLLERS; nController++) {
				// Bit n of nMask selects controller n. Only the low 8 bits are walked, and the
				// player flag at bit 8 is read separately.
				if ((nMask & ((ELogicalControllerMask)(0x1 << nController))) != 0) {
					int bIsPlayerFlag = (((int)nMask) & (int)ELogicalControllerMask.ELCM_PLAYER_FLAG);

					// With the player flag in the mask, each index is sent as a player id and
					// remapped. Without it, the index is used as a physical controller.
					int nPlayerFlags = bIsPlayerFlag > 0 ? (int)ELogicalController.ELC_PLAYER_FLAG : 0;

					ELogicalController nControllerIndex = (ELogicalController)(nPlayerFlags | nController);
					// is this controller pressed?
					bool bPressed = CheckLogicalControllerElementFlag (nControllerIndex, nLogicalElement, bIgnoreReplay, LlInput.CONTROL_FLAG_PRESSED);

					nPressed |= (uint)(bPressed ? (0x1 << nController) : 0);
				}
			}
			if (nPressed != 0) {
				// The player flag is copied into the result only when something was pressed.
				// ELCM_NONE therefore always means nothing was pressed, whatever mode was asked
				// for.
				nPressed |= (uint)(((int)ELogicalControllerMask.ELCM_PLAYER_FLAG) & (int)nMask);
			}

			// return the controllers pressed
			return (LlInput.ELogicalControllerMask)nPressed;
		}

		//============================================================================================
		//  Function:   LlInputUpdateRumble
		//  Description:Update the rumble.
		//============================================================================================
		private static void UpdateRumble ()
		{
		}

		//===================================================================
		//  Function:   LlInputCreateLogicalController
		//	Description:Create a logical controller from the given description
		//				and controller.
		//===================================================================
		private static LlInput.SLogicalController CreateLogicalController (LlInput.SLogicalControllerDefinition pDefinition, string pName, LlInputPlatformSpecific.EController eController, bool bConfigured)
		{
			var pController = new LlInput.SLogicalController ();

			var pDef = new LlInput.SLogicalControllerDefinition ();
			pDef.nElements = pDefinition.nElements;
			// The element array is new, but the elements it holds are the same objects as in
			// pDefinition. Changing an element's fields changes the shared definition.
			pDef.pElement = new LlInput.SLogicalControllerElement[pDefinition.nElements];
			for (int i = 0; i < pDef.nElements; i++) {
				pDef.pElement [i] = pDefinition.pElement [i];
			}

			// remember where the description came from
			if (pName != null) {
				pController.szControllerDescription = pName;
			}
			pController.nController = (uint)eController;
			// assign controller definition
			pController.pDefinition = pDef;

			// load configuration if possible
			LlInputPlatformSpecific.LoadLogicalControllerConfiguration (pController);

			// record if user configured
			pController.bConfigured |= bConfigured ? 1U : 0U;

			if (pController.bConfigured == 0) {
				var sInputGlobal = g_sInputGlobal;
				if (sInputGlobal.pDefaultControllers != null) {
					// use name to load default configuration if not configured
					for (int i = 0; i < sInputGlobal.pDefaultControllers.nControllers; i++) {
						// The lookup matches by name with string equality. A null pName matches
						// only a default whose description is also null.
						if (sInputGlobal.pDefaultControllers.pController [i].pDescription == pName) {
							// Clone copies the array only, so its elements stay shared with the
							// default definition.
							pDef.pElement = (LlInput.SLogicalControllerElement[])sInputGlobal.pDefaultControllers.pController [i].pDefinition.pElement.Clone();

							pController.bConfigured = 1;
							break;
						}
					}
				}
			}
			return (pController);
		}

		//===================================================================
		//  Function:   LlInputRemoveLogicalController
		//	Description:Remove the specified logical controller
		//===================================================================
		private static void RemoveLogicalController (uint nIndex)
		{

			// is it legal to remove this controller
			if (nIndex >= (uint)LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS) {
				// Out-of-range indices do nothing, so callers need not check the range first.
				return;
			}

			var sInputGlobal = g_sInputGlobal;

			// The slot is nulled whether or not it held a controller, so empty slots are fine.
			if (sInputGlobal.apLogicalController [nIndex] != null) {
				FreeLogicalController (sInputGlobal.apLogicalController [nIndex]);
			}
			sInputGlobal.apLogicalController [nIndex] = null;
		}

		//===================================================================
		//  Function:   LlInputFreeLogicalControllerDescription
		//	Description:Free down logical controller
		//===================================================================
		private static void FreeLogicalController (LlInput.SLogicalController pController)
		{
			// The definition is dropped from this controller only. Other holders of the same
			// element objects keep them.
			pController.pDefinition.pElement = null;
			pController.pDefinition = null;
		}

		//============================================================================================
		//  Function:   LlInputInitRumble
		//  Description:Initialise rumble
		//============================================================================================
		private static void InitRumble ()
		{
		}

		//===================================================================
		//  Function:   RemoveLogicalController
		//	Description:Does nothing.
		//===================================================================
		private static void RemoveLogicalController (int controller)
		{
		}

		//===================================================================
		//  InputCheckLogicalElementFlag
		//	Description:	Check flag passed to see if it is on the logical element given by index
		//	Inputs	:		nLogicalElement - index
		//			:		bIgnoreReplay	- ignore any replay data and return real world data
		//			:		nFlag			- check this flag
		//	Outputs	:
		//	Returns	:		true/false		true if the flag is set false if not
		//	Global	:
		//===================================================================

		private static bool CheckLogicalElementFlag (uint nLogicalElement, bool bIgnoreReplay, uint nFlag)
		{

			var sInputGlobal = g_sInputGlobal;

			// make sure the logical input is valid.
			if (nLogicalElement >= sInputGlobal.nElements) {
				return (false);
			}

			LlInput.SLogicalMapping pLogicalElement = sInputGlobal.pLogicalMap [nLogicalElement];

			uint nMaxElements = 3;
			ushort nElement = pLogicalElement.nElement1;
			// Up to three hardware elements can drive one logical element. Any one of them having
			// the flag is enough.
			for (int nChart = 0; nChart < nMaxElements; nChart++) {
				switch (nChart) {
				case 0:
					nElement = pLogicalElement.nElement1;
					break;

				case 1:
					nElement = pLogicalElement.nElement2;
					break;

				case 2:
					nElement = pLogicalElement.nElement3;
					break;

				default:
					break;
				}

				// grab the current controller state from the hardware device which is currently owning
				// the controller.
				LlInput.SControllerElement pController;

				// While replaying, live hardware is skipped unless bIgnoreReplay is set, so
				// nothing is found and the result is false.
				if (!bIgnoreReplay && sInputGlobal.eRecordMode == EInputRecordMode.EINPUT_REPLAYING) {
					pController = null;
				} else {
					pController = LlInputPlatformSpecific.LlInputGetControllerElement (pLogicalElement.nController, nElement);
				}

				// blank then this elemeent was not set. try the other setting or fail.
				if (pController != null && (pController.nFlags & nFlag) != 0) {
					return (true);
				}
			}
			return (false);
		}

		//===================================================================
		//  Function:	LlInputGetLogicalControllerElementValue
		//	Description:Given a logical controller element get its value
		//===================================================================
		public static float InputGetLogicalControllerElementValue (LlInput.ELogicalController eLogicalController, uint nLogicalElement, bool bIgnoreReplay, ushort nSignOverride)
		{

			var sInputGlobal = g_sInputGlobal;
			eLogicalController = GetControllerMapping (eLogicalController);
			// If it is out of range then return zero
			if (eLogicalController >= ELogicalController.MAX_LOGICAL_CONTROLLERS) {
				return (0);
			}

			LlInput.SLogicalController pLogicalController = sInputGlobal.apLogicalController [(int)eLogicalController];
			if (pLogicalController == null) {
				return (0);
			}

			// An index past this controller's element count reads as 0 rather than failing.
			if (nLogicalElement >= pLogicalController.pDefinition.nElements) {
				return (0);
			}

			// local variables
			LlInput.SLogicalControllerElement pElement = pLogicalController.pDefinition.pElement [nLogicalElement];
			uint nController = pLogicalController.nController;
			float fValue = 0.0F;

			// Get the right value from the device
			uint nMaxElements = 3;
			int nChart;
			ushort nElement = pElement.nElement1;
			int nSignOverride2;
			float fReturn;

			// for each logical element that makes up this controller
			if (pElement.eType == (ushort)LlInput.ELogicalInputType.ELIT_ALIAS) {
				// recursive call for aliases
				for (nChart = 0; nChart < nMaxElements; nChart++) {
					switch (nChart) {
					case 0:
						nElement = pElement.nElement1;
						break;

					case 1:
						nElement = pElement.nElement2;
						break;

					case 2:
						nElement = pElement.nElement3;
						break;

					default:
						break;
					}

					// Boolean is sticky and negate toggles. BOOLEAN is OR'd in, so once any level
					// of an alias chain sets it, it stays set. NEGATE is XOR'd, so two negations
					// cancel. For example, an outer override of 0x100 and an element of 0x105 give
					// no negate and element 5.
					nSignOverride2 = ((nSignOverride | nElement) & LlInput.INPUT_BOOLEAN_FLAG) | ((nSignOverride ^ nElement) & LlInput.INPUT_NEGATE_FLAG);

					// Only the low 8 bits pass on as the element index. The flag bits travel in
					// nSignOverride2 instead, so each alias level adds its own flags to those of
					// its caller.
					fReturn = InputGetLogicalControllerElementValue (eLogicalController, (uint)(nElement & LlInput.INPUT_ELEMENT_MASK), bIgnoreReplay, (ushort)nSignOverride2);

					// current value bigger
					if (LlMath.Fabs (fReturn) > LlMath.Fabs (fValue)) {
						fValue = fReturn;
					}
				}
			} else {
				for (nChart = 0; nChart < nMaxElements; nChart++) {
					switch (nChart) {
					case 0:
						nElement = pElement.nElement1;
						break;

					case 1:
						nElement = pElement.nElement2;
						break;

					case 2:
						nElement = pElement.nElement3;
						break;

					default:
						break;
					}

					// Same flag combining as the alias branch. Here the flags are used at once on
					// the hardware value instead of being passed down.
					nSignOverride2 = ((nSignOverride | nElement) & LlInput.INPUT_BOOLEAN_FLAG) | ((nSignOverride ^ nElement) & LlInput.INPUT_NEGATE_FLAG);
					// Strip bits 8 and 9 before the hardware lookup so the flags are never read as
					// part of the element index.
					nElement &= (ushort)LlInput.INPUT_ELEMENT_MASK;
					// grab the current controller state from the hardware device which is currently owning
					// the controller.
					LlInput.SControllerElement pController;

					if (!bIgnoreReplay && sInputGlobal.eRecordMode == LlInput.EInputRecordMode.EINPUT_REPLAYING) {
						pController = null;
					} else {
						pController = LlInputPlatformSpecific.LlInputGetControllerElement (nController, nElement);
					}

					// blank then this elemeent was not set. try the other setting or fail.
					if (pController != null) {
						fReturn = pController.fValue;
						if ((nSignOverride2 & LlInput.INPUT_NEGATE_FLAG) != 0) {
							fReturn = -fReturn;
						}
						if ((nSignOverride2 & LlInput.INPUT_BOOLEAN_FLAG) != 0) {
							// if its a boolean then only ever make it a positive value
							if (fReturn < 0.0F) {
								fReturn = 0.0F;
							}
						}

						// current value bigger
						if (LlMath.Fabs (fReturn) > LlMath.Fabs (fValue)) {
							fValue = fReturn;
						}
					}
				}
			}

			return (fValue);
		}

		public static float GetLogicalControllerElementValue (LlInput.ELogicalController eController, uint nLogicalElement, bool bIgnoreReplay = false)
		{
			return InputGetLogicalControllerElementValue (eController, nLogicalElement, bIgnoreReplay, 0);
		}
		//===================================================================
		//  Function   :  InputCheckLogicalControllerElementFlag
		//	Description:  Check flag passed to see if it is on the logical element
		//				  given by index. nSignOverride can be set:
		//						INPUT_BOOLEAN_FLAG	- internal only.
		//						INPUT_NEGATE_FLAG	- negate the incoming results so
		//											that its positive or negative
		//											depending on the flags.
		//	Returns	:
		//===================================================================
		// if the dispatch index is set to uint.MaxValue then then we check all of the indexes
		private static bool CheckLogicalControllerElementFlag (LlInput.ELogicalController eLogicalController, uint nLogicalElement, bool bIgnoreReplay, uint nFlag, ushort nSignOverride = 0)
		{

			var sInputGlobal = g_sInputGlobal;
			eLogicalController = GetControllerMapping (eLogicalController);
			// If it is out of range then return zero
			if (eLogicalController >= LlInput.ELogicalController.MAX_LOGICAL_CONTROLLERS) {
				return (false);
			}

			LlInput.SLogicalController pLogicalController = sInputGlobal.apLogicalController [(int)eLogicalController];
			if (pLogicalController == null) {
				return (false);
			}

			// not valid
			if (nLogicalElement != uint.MaxValue && nLogicalElement >= pLogicalController.pDefinition.nElements) {
				return (false);
			}

			// nLogicalElement of uint.MaxValue means check every element of this controller. Any
			// other value checks just that one, so nEnd is nStart plus 1.
			uint nStart = nLogicalElement, nEnd = nLogicalElement + 1;
			if (nLogicalElement == uint.MaxValue) {
				nStart = 0;
				nEnd = pLogicalController.pDefinition.nElements;
			}

			// go check every element
			for (nLogicalElement = nStart; nLogicalElement < nEnd; nLogicalElement++) {
				// local variables
				LlInput.SLogicalControllerElement pElement = pLogicalController.pDefinition.pElement [nLogicalElement];
				uint nController = pLogicalController.nController;

				// Get the right value from the device
				uint nMaxElements = 3;
				int nChart;
				ushort nElement = pElement.nElement1;
				int nSignOverride2;

				// for each logical element that makes up this controller
				if (pElement.eType == (ushort)LlInput.ELogicalInputType.ELIT_ALIAS) {
					// recursive call for aliases
					for (nChart = 0; nChart < nMaxElements; nChart++) {
						switch (nChart) {
						case 0:
							nElement = pElement.nElement1;
							break;

						case 1:
							nElement = pElement.nElement2;
							break;

						case 2:
							nElement = pElement.nElement3;
							break;

						default:
							break;
						}

						// Same sticky-boolean, toggling-negate rule as the value path, so flag
						// checks and value reads agree on sign.
						nSignOverride2 = ((nSignOverride | nElement) & LlInput.INPUT_BOOLEAN_FLAG) | ((nSignOverride ^ nElement) & LlInput.INPUT_NEGATE_FLAG);

						// check the logical element
						if (CheckLogicalControllerElementFlag (eLogicalController, (uint)(nElement & LlInput.INPUT_ELEMENT_MASK), bIgnoreReplay, nFlag, (ushort)nSignOverride2)) {
							// An alias returns as soon as any of its three targets has the flag.
							// Later targets are not checked.
							return (true);
						}
					}
				} else {
					for (nChart = 0; nChart < nMaxElements; nChart++) {
						// grab the current controller state from the hardware device which is currently owning
						// the controller.
						LlInput.SControllerElement pController;

						switch (nChart) {
						case 0:
							nElement = pElement.nElement1;
							break;

						case 1:
							nElement = pElement.nElement2;
							break;

						case 2:
							nElement = pElement.nElement3;
							break;

						default:
							break;
						}

						// Flags are taken from the unmasked element, then masked. Reordering these
						// two lines would drop the per-element negate and boolean bits.
						nSignOverride2 = ((nSignOverride | nElement) & LlInput.INPUT_BOOLEAN_FLAG) | ((nSignOverride ^ nElement) & LlInput.INPUT_NEGATE_FLAG);
						nElement &= (ushort)LlInput.INPUT_ELEMENT_MASK;

						if (!bIgnoreReplay && sInputGlobal.eRecordMode == LlInput.EInputRecordMode.EINPUT_REPLAYING) {
							pController = null;
						} else {
							pController = LlInputPlatformSpecific.LlInputGetControllerElement (nController, nElement);
						}

						// blank then this elemeent was not set. try the other setting or fail.
						if (pController != null && (pController.nFlags & nFlag) != 0) {
							// state the state but pay attention to any state overrides
							float fValue = pController.fValue;
							if ((nSignOverride2 & LlInput.INPUT_NEGATE_FLAG) != 0) {
								fValue = -fValue;
							}
							if ((nSignOverride2 & LlInput.INPUT_BOOLEAN_FLAG) != 0) {
								// if its a boolean then only ever make it a positive value
								if (fValue < 0.0F) {
									fValue = 0.0F;
								}
							}
							// The flag alone is not enough. After negation and boolean clamping
							// the value must be non-zero, so a negated boolean source with the
							// flag set does not count and the remaining sources are checked.
							if (fValue != 0.0F) {
								return (true);
							}
						}
					}
				}
			}
			return (false);
		}

		//===================================================================
		//  Function   :  LlInputGetFirstInputFromMask
		//	Description:  This function works out what controller is attached
		//			      from the mask passed in.
		//	Returns	:
		//===================================================================
		public static LlInput.ELogicalController GetFirstInputFromMask (LlInput.ELogicalControllerMask eMask)
		{
			// assumes player 0 is physical 0 and there's only controller 0
			return ELogicalController.ELC_CONTROLLER_0;
		}

		public static float GetLogicalElementValue(uint n)
		{
			// Only nElement1 is read and record mode is not consulted.
			LlInput.SLogicalMapping pLogicalElement = g_sInputGlobal.pLogicalMap[n];
			LlInput.SControllerElement pController;
			float fValue = 0f;
			pController = LlInputPlatformSpecific.LlInputGetControllerElement(pLogicalElement.nController, pLogicalElement.nElement1);
			if(!(pController == null))
			{
				fValue = pController.fValue;
			}
			return fValue;
		}

	}

}
