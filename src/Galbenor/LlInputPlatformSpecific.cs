/*
 * Translates the PlayStation Mobile gamepad into a table of per-element values and edge/repeat
 * flags consumed through LlInput. InitPlatformSpecific allocates the controller-by-element table
 * and marks the gamepad elements analog. After that, UpdatePlatformSpecific runs per update: it
 * reads GamePad index 0, converts sticks and buttons into one float per element, and hands them to
 * UpdateElements. UpdateElements applies the dead zone, derives pressed state, and sets trigger
 * and key-repeat flags using LlSystem time. All state lives in the single static g_sInputGlobal,
 * so element lookups need Init to have run and Term not yet.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace Galbenor
{
public class LlInputPlatformSpecific
{
  /// <summary>
  /// Row index into the element table is the enum value minus one, so EC_UNMAPPED has no row and
  /// EC_CONTROLLER_COUNT (2) yields one gamepad row.
  /// </summary>
  public enum EController
  {
    EC_UNMAPPED,
    EC_GAMEPAD_0,
    EC_CONTROLLER_COUNT,
  }

  /// <summary>
  /// Column index into the element table; ECE_GAMEPAD_ELEMENT_COUNT (24) sizes each row and the
  /// per-update value array.
  /// </summary>
  public enum EControllerElement
  {
    ECE_GAMEPAD_UNMAPPED,
    ECE_GAMEPAD_LSTICK_X,
    ECE_GAMEPAD_LSTICK_Y,
    ECE_GAMEPAD_LSTICK_LEFT,
    ECE_GAMEPAD_LSTICK_RIGHT,
    ECE_GAMEPAD_LSTICK_UP,
    ECE_GAMEPAD_LSTICK_DOWN,
    ECE_GAMEPAD_DPAD_X,
    ECE_GAMEPAD_DPAD_Y,
    ECE_GAMEPAD_DPAD_LEFT,
    ECE_GAMEPAD_DPAD_RIGHT,
    ECE_GAMEPAD_DPAD_UP,
    ECE_GAMEPAD_DPAD_DOWN,
    ECE_GAMEPAD_TRIANGLE,
    ECE_GAMEPAD_CIRCLE,
    ECE_GAMEPAD_CROSS,
    ECE_GAMEPAD_SQUARE,
    ECE_GAMEPAD_LTRIGGER,
    ECE_GAMEPAD_RTRIGGER,
    ECE_GAMEPAD_SELECT,
    ECE_GAMEPAD_START,
    ECE_GAMEPAD_HOLD,
    ECE_GAMEPAD_INTERCEPTED,
    ECE_GAMEPAD_ELEMENT_COUNT,
  }


//----------------------------------------------------------------//

	private const float INPUT_PRESSED_THRESH        = 0.01f;
	/// <summary>
	/// Analog magnitudes below this read as zero; the remaining span up to 1 is stretched back to
	/// 0..1 by INPUT_DEAD_ZONE_SCALE.
	/// </summary>
	private const float INPUT_DEAD_ZONE             = 0.25f;
	/// <summary>
	/// Raw stick magnitude needed for the digital stick-direction elements; it is tested before the
	/// dead zone is applied.
	/// </summary>
	private const float INPUT_STICK_DIR_THRESH      = 0.9f;
	/// <summary>
	/// Seconds a held element waits before its first repeat; the next constant is the gap between
	/// later repeats.
	/// </summary>
	private const float INPUT_INITIAL_KEY_REPEAT    = 0.5f;
	private const float INPUT_SUCCESSIVE_KEY_REPEAT = 0.1f;
	private const float INPUT_DEAD_ZONE_SCALE = 1.0f / 0.75f;
	private const int			EC_GAMEPAD_MAX		= 1;

/// <summary>
/// Holds all module state: the element table, the two repeat delays copied in at init, and the
/// latest gamepad snapshot returned by getGamePadData.
/// </summary>
class SInputGlobal
{
	public LlInput.SControllerElement[,]	asControllerElement;
	public float						fInitialKeyDelay;
	public float						fSuccessiveKeyDelay;

	public Sce.PlayStation.Core.Input.GamePadData sInput;
}

static SInputGlobal g_sInputGlobal = new SInputGlobal();

//----------------------------------------------------------------//
static void createArray()
{
	// Sized 2 x 24, though InitPlatformSpecific and UpdateElements only touch row 0 (EC_GAMEPAD_0
	// - 1).
	g_sInputGlobal.asControllerElement = new LlInput.SControllerElement [ (int)EController.EC_CONTROLLER_COUNT, (int)EControllerElement.ECE_GAMEPAD_ELEMENT_COUNT];		
	for (int i=0; i<(int)EController.EC_CONTROLLER_COUNT; ++i)
	{
		for (int j=0; j<(int)EControllerElement.ECE_GAMEPAD_ELEMENT_COUNT; ++j)
		{
			// Every slot gets an object up front so later code can change elements in place
			// without null checks.
			g_sInputGlobal.asControllerElement[i,j] = new LlInput.SControllerElement();
		}
	}

}
//----------------------------------------------------------------//
static void destroyArray()
{
	for (int i=0; i<(int)EController.EC_CONTROLLER_COUNT; ++i)
	{
		for (int j=0; j<(int)EControllerElement.ECE_GAMEPAD_ELEMENT_COUNT; ++j)
		{
			g_sInputGlobal.asControllerElement[i,j] = null;
		}
	}
	
	g_sInputGlobal.asControllerElement = null;
}
//----------------------------------------------------------------//
public static bool InitPlatformSpecific ()
{
	
  createArray();
  SInputGlobal sGlobal = g_sInputGlobal;

  sGlobal.fInitialKeyDelay = INPUT_INITIAL_KEY_REPEAT;
  sGlobal.fSuccessiveKeyDelay = INPUT_SUCCESSIVE_KEY_REPEAT;
  // Marks elements 1 through 22 of the gamepad row analog, buttons included, so all pass through
  // the dead-zone step; a 0 or 1 button value comes out of it unchanged.
  for ( int i = (int)EControllerElement.ECE_GAMEPAD_LSTICK_X; i <= (int)EControllerElement.ECE_GAMEPAD_INTERCEPTED; ++i )
  {
    sGlobal.asControllerElement[(int)EController.EC_GAMEPAD_0 - 1,i].nFlags |= (uint)LlInput.EElementFlags.EF_ANALOG;
  }  
  
  return true;
}

//----------------------------------------------------------------//
public static void TermPlatformSpecific ()
{
  destroyArray();
}

//----------------------------------------------------------------//
public static void UpdatePlatformSpecific ()
{
  // Registers the pad as logical controller 0 on the first update and again whenever it is found
  // detached.
  if ( !LlInput.IsLogicalControllerAttached ( LlInput.ELogicalController.ELC_CONTROLLER_0 ))
  {
    LlInput.AddLogicalController ( 0, EController.EC_GAMEPAD_0, "PSM Pad", null, false );
  }
	
  // The snapshot is kept for getGamePadData as well as decoded below.
  g_sInputGlobal.sInput = GamePad.GetData(0);
  
  // One less than the count because EC_UNMAPPED has no row; with this enum the result is 1.
  int nControllers = (int)EController.EC_CONTROLLER_COUNT - 1;
  if(nControllers > 0)
  {
    // A fresh array each update, so HOLD and INTERCEPTED, never assigned here, read 0.
    float[] afValue = new float[(int)EControllerElement.ECE_GAMEPAD_ELEMENT_COUNT];
    
    afValue[ (int)EControllerElement.ECE_GAMEPAD_UNMAPPED ] = 0;
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_X ] = g_sInputGlobal.sInput.AnalogLeftX;
    // Negated so pushing the stick up gives a positive Y, which LSTICK_UP tests for.
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_Y ] = -g_sInputGlobal.sInput.AnalogLeftY;
    // Directions use the raw value, so only a near-full deflection registers; for example X =
    // -0.95 sets LEFT to 1, X = -0.8 does not.
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_LEFT ] = ((afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_X] < -INPUT_STICK_DIR_THRESH) ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_RIGHT ] = ((afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_X] > INPUT_STICK_DIR_THRESH) ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_UP ] = ((afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_Y] > INPUT_STICK_DIR_THRESH) ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_DOWN ] = ((afValue[ (int)EControllerElement.ECE_GAMEPAD_LSTICK_Y] < -INPUT_STICK_DIR_THRESH) ? 1 : 0);
    
    afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_LEFT ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Left) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_RIGHT ] =((g_sInputGlobal.sInput.Buttons & GamePadButtons.Right) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_UP ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Up) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_DOWN ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Down) != 0 ? 1 : 0);
    // Left wins if both are held, giving -1; DPAD_Y likewise maps up to -1 and down to 1, the
    // opposite sign from LSTICK_Y.
    afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_X ] = (afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_LEFT ] > 0 ? -1 : (afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_RIGHT ] > 0 ? 1 : 0));
    afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_Y ] = (afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_UP ] > 0 ? -1 : (afValue[ (int)EControllerElement.ECE_GAMEPAD_DPAD_DOWN ] > 0 ? 1 : 0));
    
    afValue[ (int)EControllerElement.ECE_GAMEPAD_SQUARE ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Square) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_TRIANGLE ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Triangle) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_CIRCLE ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Circle) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_CROSS ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Cross) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_LTRIGGER ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.L) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_RTRIGGER ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.R) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_START ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Start) != 0 ? 1 : 0);
    afValue[ (int)EControllerElement.ECE_GAMEPAD_SELECT ] = ((g_sInputGlobal.sInput.Buttons & GamePadButtons.Select) != 0 ? 1 : 0);
    
    UpdateElements(afValue);	
  }
}

//----------------------------------------------------------------//
static void UpdateElements (float[] pNewValues )
{
  float				fTime;
  LlInput.SControllerElement	pElement;
  uint				nButton;
  float				fValue;
  int				i;
  uint				nElements;
  float				fThreshold;
  
  // One timestamp for the whole pass, so every element shares the same update time.
  fTime = LlSystem.GetTime ();
  nElements = ((int)EControllerElement.ECE_GAMEPAD_ELEMENT_COUNT);
  for ( i = 0; i < nElements; ++i )
  {
    pElement = g_sInputGlobal.asControllerElement[(int)EController.EC_GAMEPAD_0 - 1, i];
    fValue = pNewValues[i];
    
    // This sentinel keeps the element's previously stored value instead of taking a new one.
    if (fValue == LlInput.IGNORE_ELEMENT_NEW_VALUE)
    {
      fValue = pElement.fValue;
    }
    
    //perform deadzone scaling if applicable
    if((pElement.nFlags & (uint)LlInput.EElementFlags.EF_ANALOG) != 0)
    {
      // Example: 0.625 becomes (0.625 - 0.25) * 4/3 = 0.5 with its sign kept; magnitudes of 1 or
      // more skip the rescale.
      if(LlMath.Fabs(fValue) < INPUT_DEAD_ZONE)
      {
	fValue = 0;
      }
      else if(LlMath.Fabs(fValue) < 1)
      {
	fValue = (fValue < 0 ? -1 : 1) * ((LlMath.Fabs(fValue) - INPUT_DEAD_ZONE) * INPUT_DEAD_ZONE_SCALE);
      }
    }
    

    // Pressed means magnitude above 0.01 after dead-zone handling.
    nButton = (LlMath.Fabs(fValue) > INPUT_PRESSED_THRESH) ? (uint)1 : (uint)0;

    // The shorter successive delay applies once the element has already repeated during this hold,
    // otherwise the initial delay.
    fThreshold = (pElement.nFlags & (uint)LlInput.EElementFlags.EF_HAS_REPEATS) != 0  ? g_sInputGlobal.fSuccessiveKeyDelay : g_sInputGlobal.fInitialKeyDelay;      
    // TRIGGERED lasts a single update; it is cleared here and possibly set again below.
    pElement.nFlags &= unchecked((uint)~LlInput.EElementFlags.EF_TRIGGERED);
    {
      // Repeat case: EF_REPEATS and EF_TOGGLED set, pressed now, and more than the threshold
      // elapsed since fTime. Adding the threshold keeps a steady cadence: pressed at 10.0, an
      // update at 10.55 triggers and sets fTime to 10.5, so the next repeat needs time past 10.6.
      if ( ((pElement.nFlags & (uint)LlInput.EElementFlags.EF_REPEATS) != 0) && ((pElement.nFlags & (uint)LlInput.EElementFlags.EF_TOGGLED) != 0) && (nButton > 0) && (( fTime - pElement.fTime ) > fThreshold ))
      {
	pElement.fTime += fThreshold;
	pElement.nFlags |= (uint)(LlInput.EElementFlags.EF_TRIGGERED | LlInput.EElementFlags.EF_HAS_REPEATS);
      }
      else if ((pElement.nFlags & (uint)LlInput.EElementFlags.EF_TOGGLED) == 0 && ( nButton == 1 )) // KEY_DOWN
      {
	pElement.nFlags |= (uint)LlInput.EElementFlags.EF_TRIGGERED;
	pElement.fTime = fTime;
      }
    }

    // When pressed the value 1 is ORed into the flags; when released, HAS_REPEATS is cleared so
    // the next hold waits the initial delay again.
    pElement.nFlags &= unchecked((uint)~(LlInput.EElementFlags.EF_TOGGLED));
    if ( nButton == 1 )
      pElement.nFlags |= nButton;
    else
      pElement.nFlags &= unchecked((uint)~(LlInput.EElementFlags.EF_HAS_REPEATS));
    // Stores the dead-zone-adjusted value, which the ignore sentinel above reuses on a later
    // update.
    pElement.fValue = fValue;
  }
}

//----------------------------------------------------------------//
public static Sce.PlayStation.Core.Input.GamePadData getGamePadData()
{
  // Returns the snapshot taken by the most recent UpdatePlatformSpecific call.
  return g_sInputGlobal.sInput;
}


//----------------------------------------------------------------//
public static LlInput.SControllerElement LlInputGetControllerElement ( uint eController, uint eElement )
{
  // Row is the controller value minus one; EC_UNMAPPED returns null rather than indexing row -1.
  return eController != (uint)EController.EC_UNMAPPED ? g_sInputGlobal.asControllerElement[ eController - 1, (int)eElement ] : null;
}

//----------------------------------------------------------------//
public static bool LoadLogicalControllerConfiguration(LlInput.SLogicalController pConstController )
{
  // Only marks the controller configured and reports success; nothing is read.
  pConstController.bConfigured = 1;
  return true;
}

//----------------------------------------------------------------//
public static bool SaveLogicalControllerConfiguration(LlInput.SLogicalController  pController )
{
  // Writes nothing and always reports success.
  return true;
}
}
}
