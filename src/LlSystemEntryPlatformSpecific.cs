/*
 * Times the process with one static stopwatch started in Main, and runs the game only if system
 * initialisation succeeds, terminating afterwards.
 */
using System.Diagnostics;

namespace TelviLin
{
	public class LlSystemEntryPlatformSpecific
	{
		private static Stopwatch m_stopwatch = new Stopwatch();
		private static long m_offset = 0;

		public static void ResetTimer()
		{
			m_offset = m_stopwatch.ElapsedTicks;
		}

		public static float GetTimeSinceStart()
		{
			// Subtracting the offset makes ResetTimer the new zero; for example, 30M ticks minus
			// 10M at 10M ticks per second gives 2.0 seconds.
			return (float) (m_stopwatch.ElapsedTicks - m_offset) / Stopwatch.Frequency;
		}

		static void Main (string[] args)
		{
			m_stopwatch.Start();

			if (Galbenor.LlSystem.SystemInitialise2(args))
			{
				AppMain.GameMain(args);
				
				Galbenor.LlSystem.SystemTerminate2();
			}
		}
	}
}
