namespace Galbenor
{
	using Sce.PlayStation.Core.Environment;
	using Sce.PlayStation.Core.Diagnostics;
	using System.Diagnostics;

	public class LlSystem
	{
		// System globals data
		private static SSystemGlobal g_sSystemVar = new SSystemGlobal();

		// State
		private class SSystemGlobal
		{
			/// <summary>
			/// nTime and nDelta are counted in units of 1/3000 of a second.
			/// </summary>
			public uint nTime;
			public uint nDelta;
			public uint nFixedDelta;
			public uint nMaxDelta;
			public ulong nLastTime;
			public long nTicksPerSecond;

			public SSystemGlobal()
			{
				// The Sce version of LLTime seems to start at max, and back to 0.
				nTime  = System.UInt32.MaxValue;
				nMaxDelta = 0;
				nFixedDelta = 0;
			}
		};

		// Initialise input, sound, game state and save game info
		public static bool SystemInitialise2(string[] args)
		{
			// Initialise controller
			LlInput.Init();

			// Initialise sound
			LlSound.Initialise();

			// Initialise world state
			CGameState.LlStateMachineInit();

			// Set up save game save info
			LlSaveGame.Initialise("TelviLin", "Arctic Adventures: TelviLin", 0);

			return true;
		}

		// Shutdown the system
		public static void SystemTerminate2()
		{

		}

		// Monitor system events
		public static void Update()
		{
		 	// Time is updated before input and sound so that they see this frame's delta.
		 	SystemEvents.CheckEvents();
			UpdateTime();
			LlInput.Update();
			LlSound.Update();
		}
		
		// Update the time ready for this loop
		public static void UpdateTime()
		{
			SSystemGlobal pS = g_sSystemVar;

			// The Sce version of LLTime seems to start at max, and back to 0.
			if (pS.nTime == System.UInt32.MaxValue)
			{
				pS.nTime = 0;
				pS.nLastTime = TimerGetTickCount();
				pS.nTicksPerSecond = (long)TimerGetTicksPerSecond();
			}
			else
			{
				// Calculate the amount that has passed
				ulong nTick       = TimerGetTickCount();
				long nTickDelta   = (long)(nTick - pS.nLastTime);
				if ( nTickDelta < 0 )
				{
					// Covers a timestamp that has gone backwards since the last frame.
					nTickDelta = 0;
				}
				
				pS.nLastTime      = nTick;

				// Converts timer ticks to 1/3000 s units. For example, with 3,000,000 ticks per
				// second the divisor is 1000, so 50,000 ticks become 50 units, about 16.7 ms.
				nTickDelta       /= (pS.nTicksPerSecond/3000);
				pS.nDelta         = (uint)nTickDelta;
				// nTime is a 32-bit count and wraps after about 16.5 days of run time.
				pS.nTime         += (uint)nTickDelta;
			}
		}
		
		// Get the program run time in seconds
		public static float GetTime()
		{
			return (float)g_sSystemVar.nTime / 3000.0f;
		}
		
		// Get the number of seconds since we last ticked
		public static float GetTimeDelta()
		{
			return (float)GetIntegerTimeDelta() / 3000.0f;
		}

		// Get the program time in 1/3000ths of a sec.
		public static uint GetIntegerTime()
		{
			return g_sSystemVar.nTime;
		}
		
		// Get the number of 1/3000ths of a sec. since we last ticked
		public static uint GetIntegerTimeDelta()
		{
			// A fixed step takes precedence over the cap; a value of 0 turns either one off.
			if(g_sSystemVar.nFixedDelta != 0)
			{
				// Use fixed number of ticks
				return g_sSystemVar.nFixedDelta;
			}
			else if((g_sSystemVar.nMaxDelta > 0)&&(g_sSystemVar.nDelta > g_sSystemVar.nMaxDelta))
			{
				// Clamp to max value if we've hit it
				return g_sSystemVar.nMaxDelta;
			}
			
			// Return actual time passed
			return g_sSystemVar.nDelta;
		}
	
		// Set the fixed time step.
		public static void SetFixedTimeDelta(float fDelta)
		{
			// Convert to ticks
			g_sSystemVar.nFixedDelta = (uint)(fDelta*3000.0f);
		}
		
		// Set the maximum allowable time step.
		public static void SetMaxTimeDelta(float fMax)
		{
			// Convert to ticks
			g_sSystemVar.nMaxDelta = (uint)(fMax*3000.0f);
		}
		private static ulong TimerGetTicksPerSecond()
		{
			return (ulong)Stopwatch.Frequency;
		}
		private static ulong TimerGetTickCount()
		{
			return (ulong)Stopwatch.GetTimestamp();
		}
	};
}
