/*
 * Gives the game one shared CGameStats instance, g_GameStats, and adds nothing else.
 */
namespace TelviLin
{
	public class CPolarPanicStats : Galbenor.CGameStats
	{
		// Singleton
		public static CPolarPanicStats g_GameStats = new CPolarPanicStats();
	}
}
