/*
 * Tracks one rectangular touch region against the shared CTouchInput.g_TouchInput state and turns
 * raw touches into per-frame events: hold start, release, and a tap-style press. Update must run
 * once per frame before TouchStart, Pressed or Released are read, because it clears those
 * one-frame flags and recomputes them, while Held persists across frames. While a hold lasts it
 * also records the start point and the per-frame movement.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CTouchArea
	{
		/// <summary>
		/// Top-left corner of the area; the centre options in the constructor, SetPosition and
		/// GetPosition convert to and from it using m_vSize.
		/// </summary>
		protected Vector2 m_vPosition;
		protected Vector2 m_vSize;
		
		protected bool m_bTouchStart;
		protected bool m_bPressed;
		protected bool m_bReleased;
		protected bool m_bHeld;
		
		/// <summary>
		/// Set when a hold begins; GetTouchPos returns it and GetMoveAmount measures from it.
		/// </summary>
		protected Vector2 m_vTouchStartPos;
		protected Vector2 m_vTouchLastPos;
		protected Vector2 m_vMoveSpeed;
		
		/// <summary>
		/// When set, Update lets a hold survive the finger leaving the rectangle.
		/// </summary>
		protected bool m_bDraggable;
		
		/// <summary>
		/// When bPosCentre is true, pvPos is the centre: size (40, 20) at centre (100, 100) gives
		/// top-left (80, 90). m_vSize is assigned first because that conversion reads it.
		/// </summary>
		public CTouchArea (ref Vector2 pvPos, ref Vector2 pvSize, bool bPosCentre = false)
		{
			m_bTouchStart = false;
			m_bPressed = false;
			m_bReleased = false;
			m_bHeld = false;
			
			m_bDraggable = false;
			
			m_vSize = pvSize;
			
			m_vTouchStartPos = Vector2.Zero;
			m_vTouchLastPos = Vector2.Zero;
			m_vMoveSpeed = Vector2.Zero;
			
			if (bPosCentre)
			{
				m_vPosition.X = pvPos.X - m_vSize.X * 0.5f;
				m_vPosition.Y = pvPos.Y - m_vSize.Y * 0.5f;
			}
			else
			{
				m_vPosition = pvPos;
			}
		}
		
		/// <summary>
		/// Leaves m_vPosition at its default of zero, so the area sits at the origin until
		/// SetPosition is called.
		/// </summary>
		public CTouchArea (ref Vector2 pvSize)
		{
			m_bTouchStart = false;
			m_bPressed = false;
			m_bReleased = false;
			m_bHeld = false;
			
			m_bDraggable = false;
			
			m_vSize = pvSize;
			
			m_vTouchStartPos = Vector2.Zero;
			m_vTouchLastPos = Vector2.Zero;
			m_vMoveSpeed = Vector2.Zero;
		}
		
		public void Update ()
		{
			bool bInArea = CTouchInput.g_TouchInput.IsAreaTouched(ref m_vPosition, ref m_vSize);
			bool bTouching = CTouchInput.g_TouchInput.Touching();
			// A draggable area counts as held whenever any touch is down, so the finger may leave
			// the rectangle once the hold has begun; starting a hold still needs bInArea below.
			bool bHeldArea = m_bDraggable ? bTouching : CTouchInput.g_TouchInput.IsAreaHeld (ref m_vPosition, ref m_vSize);
			
			m_bPressed = false;
			m_bReleased = false;
			m_bTouchStart = false;
			
			
			Vector2 vCurrentTouchPos;
			
			
			// Release is reported only when no touch remains at all; a non-draggable area whose
			// finger slides out while still touching loses m_bHeld below without reporting
			// Released.
			if (m_bHeld && !bHeldArea && !bTouching)
			{
				CTouchInput.g_TouchInput.GetTouchPos(out vCurrentTouchPos);
				// A press needs the end point within 8 units of the start on both axes: start
				// (100, 100) with end (105, 93) counts, end (109, 100) does not.
				if ((Galbenor.LlMath.Fabs (vCurrentTouchPos.X - m_vTouchStartPos.X) < 8.0f) && (Galbenor.LlMath.Fabs (vCurrentTouchPos.Y - m_vTouchStartPos.Y) < 8.0f))
				{
					m_bPressed = true;
				}
				m_bReleased = true;
			}
			
			if (!bHeldArea)
			{
				m_bHeld = false;
				m_vMoveSpeed.X = 0.0f;
				m_vMoveSpeed.Y = 0.0f;
			}
			else if (!m_bHeld && bInArea)
			{
				m_bHeld = true;
				m_bTouchStart = true;
				
				//get start pos
				CTouchInput.g_TouchInput.GetTouchPos(out m_vTouchStartPos);
				m_vTouchLastPos = m_vTouchStartPos;
				
				m_vMoveSpeed.X = 0.0f;
				m_vMoveSpeed.Y = 0.0f;
			}
			else if (m_bHeld)
			{
				//work out how fast we moved
				CTouchInput.g_TouchInput.GetTouchPos(out vCurrentTouchPos);
				// The change since the previous Update, so this is a per-frame delta rather than a
				// total.
				LlMath.Vector2Subtract(out m_vMoveSpeed, ref vCurrentTouchPos, ref m_vTouchLastPos);
				m_vTouchLastPos = vCurrentTouchPos;
			}
		}
		
		public bool TouchStart ()
		{
			return m_bTouchStart;
		}
		
		public bool Pressed ()
		{
			return m_bPressed;
		}
		
		public bool Released ()
		{
			return m_bReleased;
		}
		
		public bool Held ()
		{
			return m_bHeld;
		}
		
		
		/// <summary>
		/// Released and TouchStart are left as they are; the next Update clears them.
		/// </summary>
		public void Clear ()
		{
			m_bHeld = false;
			m_bPressed = false;
		}
		
		public void SetPosition (ref Vector2 pvPos, bool bCentre = false)
		{
			if (bCentre)
			{
				m_vPosition.X = pvPos.X - m_vSize.X * 0.5f;
				m_vPosition.Y = pvPos.Y - m_vSize.Y * 0.5f;
			}
			else
			{
				m_vPosition = pvPos;
			}
		}
		
		public void GetPosition (out Vector2 pvPos, bool bCentre = false)
		{
			if (bCentre)
			{
				pvPos.X = m_vPosition.X + m_vSize.X * 0.5f;
				pvPos.Y = m_vPosition.Y + m_vSize.Y * 0.5f;
			}
			else
			{
				pvPos = m_vPosition;
			}
		}
		
		public void SetDraggable (bool bOn)
		{
			m_bDraggable = bOn;
		}
		
		/// <summary>
		/// Position is not recomputed, so an area placed by its centre keeps its old top-left and
		/// its centre shifts.
		/// </summary>
		public void SetSize (Vector2 pvSize)
		{
			m_vSize = pvSize;
		}
		
		/// <summary>
		/// Reads the live touch position on each call, giving the total displacement from where the
		/// hold began.
		/// </summary>
		public void GetMoveAmount (out Vector2 pvMove)
		{
			Vector2 vCurrentTouchPos;
			CTouchInput.g_TouchInput.GetTouchPos(out vCurrentTouchPos);
			
			LlMath.Vector2Subtract(out pvMove, ref vCurrentTouchPos, ref m_vTouchStartPos);
		}
		
		public void GetMoveSpeed (out Vector2 pvSpeed)
		{
			pvSpeed = m_vMoveSpeed;
		}
		
		/// <summary>
		/// Returns the start point of the hold, not the current touch.
		/// </summary>
		public void GetTouchPos (out Vector2 pvPosOut)
		{
			pvPosOut = m_vTouchStartPos;
		}
		
		public void DebugRender (SRenderBlit2DBuffer p2DTriBuffer)
		{
		}
	}
}
