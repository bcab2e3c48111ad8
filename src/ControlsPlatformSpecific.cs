/*
 * Holds static input tables: a flat list of controller and element bindings, and a short list of
 * logical controller elements wrapped by a controller definition. Nothing is computed at run time;
 * static field initialisers build all three values once, when the class is first used. The arrays
 * are public and mutable. The definition holds a reference to the same element array rather than a
 * copy, so a change to one entry is seen through both.
 */
using static Galbenor.LlInput;

namespace TelviLin
{
	/// <summary>
	/// All members are static, so the tables are read through the class rather than through an
	/// instance.
	/// </summary>
	public class ControlsPlatformSpecific
	{
		/// <summary>
		/// Each entry names a controller index and up to three element indices; only two entries
		/// set nElement2, and one of those also sets nElement3, leaving the rest unset here.
		/// Entries carry no key, so position alone tells them apart, and inserting or reordering
		/// one shifts every later binding. Runs repeat: the sequence 20, 9, 10, 11, 12, 15, 1, 2,
		/// 14 appears once for controller 1 and three times for controller 0, and the sequence 3,
		/// 4, 5, 6, 10, 16, 13 appears three times for controller 0.
		/// </summary>
		public static SLogicalMapping[] g_asControlMap = {new SLogicalMapping { nController = 0, nElement1 = 0 }, 
		new SLogicalMapping { nController = 1, nElement1 = 20 }, 
		new SLogicalMapping { nController = 1, nElement1 = 9 }, 
		new SLogicalMapping { nController = 1, nElement1 = 10 }, 
		new SLogicalMapping { nController = 1, nElement1 = 11 }, 
		new SLogicalMapping { nController = 1, nElement1 = 12 }, 
		new SLogicalMapping { nController = 1, nElement1 = 15 }, 
		new SLogicalMapping { nController = 1, nElement1 = 1 }, 
		new SLogicalMapping { nController = 1, nElement1 = 2 }, 
		new SLogicalMapping { nController = 1, nElement1 = 14 }, 
		new SLogicalMapping { nController = 0, nElement1 = 20 }, 
		new SLogicalMapping { nController = 0, nElement1 = 9 }, 
		new SLogicalMapping { nController = 0, nElement1 = 10 }, 
		new SLogicalMapping { nController = 0, nElement1 = 11 }, 
		new SLogicalMapping { nController = 0, nElement1 = 12 }, 
		new SLogicalMapping { nController = 0, nElement1 = 15 }, 
		new SLogicalMapping { nController = 0, nElement1 = 1 }, 
		new SLogicalMapping { nController = 0, nElement1 = 2 }, 
		new SLogicalMapping { nController = 0, nElement1 = 14 }, 
		new SLogicalMapping { nController = 0, nElement1 = 20 }, 
		new SLogicalMapping { nController = 0, nElement1 = 9 }, 
		new SLogicalMapping { nController = 0, nElement1 = 10 }, 
		new SLogicalMapping { nController = 0, nElement1 = 11 }, 
		new SLogicalMapping { nController = 0, nElement1 = 12 }, 
		new SLogicalMapping { nController = 0, nElement1 = 15 }, 
		new SLogicalMapping { nController = 0, nElement1 = 1 }, 
		new SLogicalMapping { nController = 0, nElement1 = 2 }, 
		new SLogicalMapping { nController = 0, nElement1 = 14 }, 
		new SLogicalMapping { nController = 0, nElement1 = 20 }, 
		new SLogicalMapping { nController = 0, nElement1 = 9 }, 
		new SLogicalMapping { nController = 0, nElement1 = 10 }, 
		new SLogicalMapping { nController = 0, nElement1 = 11 }, 
		new SLogicalMapping { nController = 0, nElement1 = 12 }, 
		new SLogicalMapping { nController = 0, nElement1 = 15 }, 
		new SLogicalMapping { nController = 0, nElement1 = 1 }, 
		new SLogicalMapping { nController = 0, nElement1 = 2 }, 
		new SLogicalMapping { nController = 0, nElement1 = 14 }, 
		new SLogicalMapping { nController = 1, nElement1 = 3 }, 
		new SLogicalMapping { nController = 1, nElement1 = 4 }, 
		new SLogicalMapping { nController = 1, nElement1 = 5 }, 
		new SLogicalMapping { nController = 1, nElement1 = 6 }, 
		new SLogicalMapping { nController = 1, nElement1 = 15 }, 
		new SLogicalMapping { nController = 1, nElement1 = 14 }, 
		new SLogicalMapping { nController = 1, nElement1 = 16 }, 
		new SLogicalMapping { nController = 1, nElement1 = 13 }, 
		new SLogicalMapping { nController = 1, nElement1 = 15, nElement2 = 10, nElement3 = 4 }, 
		new SLogicalMapping { nController = 1, nElement1 = 9, nElement2 = 3 }, 
		new SLogicalMapping { nController = 1, nElement1 = 20 }, 
		new SLogicalMapping { nController = 1, nElement1 = 13 }, 
		new SLogicalMapping { nController = 1, nElement1 = 19 }, 
		new SLogicalMapping { nController = 1, nElement1 = 0 }, 
		new SLogicalMapping { nController = 0, nElement1 = 3 }, 
		new SLogicalMapping { nController = 0, nElement1 = 4 }, 
		new SLogicalMapping { nController = 0, nElement1 = 5 }, 
		new SLogicalMapping { nController = 0, nElement1 = 6 }, 
		new SLogicalMapping { nController = 0, nElement1 = 10 }, 
		new SLogicalMapping { nController = 0, nElement1 = 16 }, 
		new SLogicalMapping { nController = 0, nElement1 = 13 }, 
		new SLogicalMapping { nController = 0, nElement1 = 3 }, 
		new SLogicalMapping { nController = 0, nElement1 = 4 }, 
		new SLogicalMapping { nController = 0, nElement1 = 5 }, 
		new SLogicalMapping { nController = 0, nElement1 = 6 }, 
		new SLogicalMapping { nController = 0, nElement1 = 10 }, 
		new SLogicalMapping { nController = 0, nElement1 = 16 }, 
		new SLogicalMapping { nController = 0, nElement1 = 13 }, 
		new SLogicalMapping { nController = 0, nElement1 = 3 }, 
		new SLogicalMapping { nController = 0, nElement1 = 4 }, 
		new SLogicalMapping { nController = 0, nElement1 = 5 }, 
		new SLogicalMapping { nController = 0, nElement1 = 6 }, 
		new SLogicalMapping { nController = 0, nElement1 = 10 }, 
		new SLogicalMapping { nController = 0, nElement1 = 16 }, 
		new SLogicalMapping { nController = 0, nElement1 = 13 }, 
		new SLogicalMapping { nController = 0, nElement1 = 0 }, 
		new SLogicalMapping { nController = 0, nElement1 = 0 }, 
		new SLogicalMapping { nController = 0, nElement1 = 0 } };
		
		/// <summary>
		/// Every entry leaves pDescription null; the first seven are cursor elements and the last
		/// is a button. The second and fifth entries share element number 14.
		/// </summary>
		public static SLogicalControllerElement[] g_asLogicalControllerElements = {new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 15 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 14 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 12 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 11 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 14 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 10 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_CURSOR, nElement1 = 9 }, 
		new SLogicalControllerElement { pDescription = null, eType = SLogicalControllerElement.ELogicalControllerElementType.E_BUTTON, nElement1 = 2 } };
		
		/// <summary>
		/// Static initialisers run in textual order, so the element array must stay declared above
		/// this field; moved below it, the array would still be null here and reading Length would
		/// throw during type initialisation. Deriving nElements from Length keeps the count right
		/// when entries are added or removed.
		/// </summary>
		public static SLogicalControllerDefinition g_sLogicalController = new SLogicalControllerDefinition()
		{
			nElements = (uint)g_asLogicalControllerElements.Length,
			pElement = g_asLogicalControllerElements
		};
	}
}
