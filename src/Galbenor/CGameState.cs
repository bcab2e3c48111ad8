using System.Collections.Generic;


namespace Galbenor
{
	/// <summary>
	/// This is the base for a game screen. The static functions queue pushes, pops, changes and
	/// clears, and run the stack that holds these screens.
	/// </summary>
	public class CGameState
	{
		/// <summary>
		/// The stack holds at most 8 states, and at most 12 changes can be queued per update; going
		/// over either limit throws IndexOutOfRangeException.
		/// </summary>
		const int	GAME_STATE_STACK_SIZE = 8;
		const int	GAME_STATE_CHANGE_STACK_SIZE = 12;

 		class SStateMachineGlobal
		{
			public int		nStackIndex;
			public int		nChangeIndex;
			public int		nTransientStackIndex;

			public CGameState[]		apStateStack;
			public SStateChange[]	asStateChange;
		};
		
		protected bool		m_bRunning;			// Our own update() returns true until the state is ended.
		protected bool		m_bStarted;			// Our own begin() has been called.
		protected bool		m_bPaused;			// Paused.
		protected bool		m_bRenderParent;	// Render the state below this

		enum EStateChange
		{
		    ESC_PUSH = 0,
		    ESC_CHANGE = 1,
		    ESC_POP = 2,
		    ESC_CLEAR = 3
		};

		class SStateChange
		{
			public EStateChange		eChange;
			public CGameState		pState;
		};

		static SStateMachineGlobal	g_sStateMachineVar = new SStateMachineGlobal ();

		//---
		public CGameState ()
		{
			m_bRunning = false;
			m_bStarted = false;
			m_bPaused = false;
			m_bRenderParent = false;
		}

		//---
		protected void Begin ()
		{
			m_bStarted = true;
			m_bPaused = false;
			// If OnBegin returns false, the state stays on the stack and renders, but Update is
			// skipped from then on.
			m_bRunning = OnBegin ();
		}

		//---
		protected void Update ()
		{
			if (m_bRunning)
			{
				OnUpdate ();
			}
		}

		//---
		protected void Render ()
		{
			OnRender ();
		}

		//---
		protected void End ()
		{
			OnEnd ();
			m_bStarted = false;
			m_bPaused = false;
		}

		//---
		protected void Pause ()
		{
			m_bPaused = true;
			OnPause ();
		}

		//---
		protected void Resume ()
		{
			m_bPaused = false;
			OnResume ();
		}

		//---
		protected virtual bool OnBegin ()
		{
			return (true);
		}

		//---
		protected virtual void OnUpdate ()
		{
		}

		//---
		protected virtual void OnRender ()
		{
		}

		//---
		protected virtual void OnEnd ()
		{
		}

		//---
		protected virtual void OnPause ()
		{
		}

		//---
		protected virtual void OnResume ()
		{
		}

		//---
		protected bool IsStarted ()
		{
			return (m_bStarted);
		}

		//---
		protected bool IsPaused ()
		{
			return (m_bPaused);
		}

		//---
		protected bool IsParentRenderRequired ()
		{
			return (m_bRenderParent);
		}

		//---
		public static void LlStateMachineInit ()
		{
			g_sStateMachineVar.nStackIndex = -1;
			g_sStateMachineVar.nChangeIndex = -1;
			g_sStateMachineVar.nTransientStackIndex = -1;
			// The stack starts empty (index -1), and so does the change queue.
			g_sStateMachineVar.apStateStack = new CGameState[GAME_STATE_STACK_SIZE];
			g_sStateMachineVar.asStateChange = new SStateChange[GAME_STATE_CHANGE_STACK_SIZE];
			for (int i = 0; i < GAME_STATE_CHANGE_STACK_SIZE; i++)
			{
				g_sStateMachineVar.asStateChange[i] = new SStateChange ();
			}
		}

		//---
		public static void LlStateMachineTerm ()
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			// Resolve any pending pops.
			for (int ii = 0; ii <= sVar.nChangeIndex; ii++)
			{
				SStateChange pStateChange = sVar.asStateChange[ii];
				if (pStateChange.eChange == EStateChange.ESC_POP)
				{
					sVar.apStateStack[sVar.nStackIndex].End ();
					sVar.nStackIndex--;
				}
			}
			sVar.nChangeIndex = -1;
			// Clear the stack and unwind properly (may need methods not on the stack any more).
			while (sVar.nStackIndex >= 0)
			{
				CGameState pState = sVar.apStateStack[sVar.nStackIndex];
				if (pState.IsStarted ())
				{
					pState.End ();
				}
				sVar.nStackIndex--;
			}
		}

		//---
		public static void LlStateMachinePushState (CGameState pState)
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			SStateChange pChange = sVar.asStateChange[++sVar.nChangeIndex];
			pChange.pState = pState;
			pChange.eChange = EStateChange.ESC_PUSH;
		}

		//---
		public static void LlStateMachinePopState ()
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			// The pop records the state that is on top now; the queue pops whichever state is on
			// top when the change is applied, after any push or pop queued before it.
			CGameState pState = sVar.apStateStack[sVar.nStackIndex];
			SStateChange pChange = sVar.asStateChange[++sVar.nChangeIndex];
			pChange.pState = pState;
			pChange.eChange = EStateChange.ESC_POP;
		}

		//---
		public static void LlStateMachineChangeState (CGameState pState)
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			SStateChange pChange = sVar.asStateChange[++sVar.nChangeIndex];
			pChange.pState = pState;
			pChange.eChange = EStateChange.ESC_CHANGE;
		}

		//---
		// Returns false when the state machine is stopped.
		public static bool LlStateMachineUpdate ()
		{
			bool bResult;
			SStateMachineGlobal sVar = g_sStateMachineVar;
			CGameState pState;
			// Sort out state change pipeline.
			for (int ii = 0; ii <= sVar.nChangeIndex; ii++)
			{
				SStateChange pStateChange = sVar.asStateChange[ii];
				switch (pStateChange.eChange)
				{
				case EStateChange.ESC_PUSH:
					// Stop current state.
					if (sVar.nStackIndex >= 0)
					{
						pState = sVar.apStateStack[sVar.nStackIndex];
						if (pState.IsStarted ())
						{
							pState.Pause ();
						}
					}
					// Now, add pushed state to stack.
					sVar.apStateStack[++sVar.nStackIndex] = pStateChange.pState;
					break;
				case EStateChange.ESC_CHANGE:
					// Stop current state.
					if (sVar.nStackIndex >= 0)
					{
						pState = sVar.apStateStack[sVar.nStackIndex];
						if (pState.IsStarted ())
						{
							pState.End ();
						}
						// Pop state.
						sVar.nStackIndex--;
					}
					// Now, add changed state to stack.
					sVar.apStateStack[++sVar.nStackIndex] = pStateChange.pState;
					break;
				case EStateChange.ESC_POP:
					// Stop state.
					pState = sVar.apStateStack[sVar.nStackIndex];
					if (pState.IsStarted ())
					{
						pState.End ();
					}
					// Pop state, leaving parent that we need to Update/Render.
					sVar.nStackIndex--;
					break;
				case EStateChange.ESC_CLEAR:
					// Clear the stack and unwind properly.
					while (sVar.nStackIndex >= 0)
					{
						pState = sVar.apStateStack[sVar.nStackIndex];
						if (pState.IsStarted ())
						{
							pState.End ();
						}
						sVar.nStackIndex--;
					}
					break;
				}
			}
			sVar.nChangeIndex = -1;
			// Update state.
			if (sVar.nStackIndex >= 0)
			{
				pState = sVar.apStateStack[sVar.nStackIndex];
				// Are we starting the state?
				if (!pState.IsStarted ())
				{
					pState.Begin ();
				}
				else if (pState.IsPaused ())
				{
					pState.Resume ();
				}
				// Update.
				pState.Update ();
				bResult = true;
			}
			else
			{
				// Stack is empty, return false (we have stopped).
				bResult = false;
			}
			return (bResult);
		}

		//---
		public static CGameState LlStateMachineGetCurrentState ()
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;			
			// This returns the bottom of the stack, not the top.
			return sVar.apStateStack[0];
		}


		//---
		public static void LlStateMachineRender ()
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			CGameState pState;
			// Render each state whose child on the stack requires its parent to be rendered, and the stack top.
			int nStackIndex = sVar.nStackIndex;
			// With an empty stack this starts from a stale or null slot 0; a state renders if the
			// state above it needs its parent rendered, or if it is the top.
			CGameState pParentState = sVar.apStateStack[0];
			int ii = 0;
			do
			{			
				ii++;
				pState = null;
				if (ii <= nStackIndex)
				{
					pState = sVar.apStateStack[ii];
				}
				if (pState == null || pState.IsParentRenderRequired ())
				{
					if (pParentState != null)
					{
						if (pParentState.IsStarted ())
						{
							pParentState.Render ();
						}
					}
				}
				pParentState = pState;
			}
			while (pParentState != null);
		}

		//---
		public static void LlStateMachineClear ()
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			SStateChange pChange = sVar.asStateChange[++sVar.nChangeIndex];
			pChange.pState = null;
			pChange.eChange = EStateChange.ESC_CLEAR;
		}

		//---
		public static bool LlStateMachineBottomOfStack ()
		{
			SStateMachineGlobal sVar = g_sStateMachineVar;
			return (sVar.nStackIndex == 0);
		}
	};
}
