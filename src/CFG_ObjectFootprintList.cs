namespace TelviLin
{
	/* ObjectFootprintList charts the grid footprints of objects that cover more than one square */
	public class CFG_ObjectFootprintList
	{
		/// <summary>
		/// Matched by nShapeHash; the entry with hash 0 ends the list. No shape has a footprint
		/// of its own, so the terminator is the only entry.
		/// </summary>
		public static SObjectFootprintInfo[] resource =
		{
			new SObjectFootprintInfo() { nShapeHash = 0, pData = null },		// No Match
		};
	}
}
