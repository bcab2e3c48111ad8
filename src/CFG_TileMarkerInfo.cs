/*
 * Lists which marker type each marker shape hash stands for, as one static array of type and hash
 * pairs that is built when the class is first initialised.
 */
namespace TelviLin
{
	// Begin Info Struct Definitions
	
	/* TileMarkerInfo charts all the markers stored in the Tile to Resource Map */
	public class CFG_TileMarkerInfo
	{
		/// <summary>
		/// eType is stored as a uint cast from ETileMarkerType rather than as the enum itself. A
		/// marker type may appear more than once, as MARKER_DROPSHIP does with three shape hashes.
		/// The MARKER_NONE entry with hash 0 ends the list.
		/// </summary>
		public static STileMarkerInfo[] resource =
		{
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_IGLOO,				nShapeHash = 770652537 },		// PROP_IGLOO_MARKER_01
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_TRUCK,				nShapeHash = 2407766106 },		// PROP_ICETRUCK01_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_CAMPSITE,			nShapeHash = 3696796446 },		// PROP_CAMPSCENE_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_ICELIFTHANDLES,	nShapeHash = 648939450 },		// PROP_ICEBLOCKLIFTHANDLES_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_MAMMOTHHEAD,		nShapeHash = 1605960529 },		// PROP_MAMMOTHHEAD_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_ICECAVEHOLE,		nShapeHash = 2305146500 },		// PROP_ICECAVEFRONT01_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_ROCK,				nShapeHash = 2994107909 },		// PROP_EXTRAROCKS01_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_DOOR,				nShapeHash = 1911890930 },		// PROP_DOOR01_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_DROPSHIP,			nShapeHash = 3089003803 },		// PROP_MOOSEDROPSHIP_MARKER
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_DROPSHIP,			nShapeHash = 864586876 },		// PROP_MOOSEDROPSHIP_SPLINETIMINGS01
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_DROPSHIP,			nShapeHash = 683009931 },		// PROP_MOOSEDROPSHIP_SPLINETIMINGS02
			new STileMarkerInfo() { eType = (uint)ETileMarkerType.MARKER_NONE,				nShapeHash = 0 },				// No Match
		};
	}
}
