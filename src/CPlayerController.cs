/*
 * Holds one player's movement request for a frame as two axis values and a push flag, which the
 * owner reads through the getters. UpdateInput fills them from the logical elements named in the
 * control map. UpdateTouchInput instead derives a single grid direction from the touch position.
 * Each of the two overwrites all three fields, so the one run last in a frame decides. Reset
 * zeroes them and is called from the constructor.
 */
namespace TelviLin 
{
	public class CPlayerController
	{
	
		// constructor
		public CPlayerController( ref SPlayerControlMap pControlMap )
		{
			m_ControlMap = pControlMap;
			Reset();
		}
		
		//******************************************************************
		public void Reset()
		{
			m_fMoveUpDown = 0;
			m_fMoveLeftRight = 0;
			m_bPush = false;
		}

		
		//******************************************************************
		public void UpdateInput()
		{
			
			// Check for input device state
			m_bPush = Galbenor.LlInput.IsLogicalElementPressed( m_ControlMap.nInputButtonPush, false );

			// Analog values are read first so that a held D-pad below can replace them with a full
			// -1 or 1.
			m_fMoveUpDown = Galbenor.LlInput.GetLogicalElementValue ( m_ControlMap.nInputAnalogUpDown );
			m_fMoveLeftRight = Galbenor.LlInput.GetLogicalElementValue ( m_ControlMap.nInputAnalogLeftRight );
			
			// Left is tested before right and up before down, so when both directions of a pair
			// are held, left and up win.
			if ( Galbenor.LlInput.IsLogicalElementDown ( m_ControlMap.nInputDPadLeft, false ) == true )
			{
				m_fMoveLeftRight = -1.0f;
			}
			else if ( Galbenor.LlInput.IsLogicalElementDown ( m_ControlMap.nInputDPadRight, false ) == true )
			{
				m_fMoveLeftRight = 1.0f;
			}
			
			if ( Galbenor.LlInput.IsLogicalElementDown ( m_ControlMap.nInputDPadUp, false ) == true )
			{
				m_fMoveUpDown = 1.0f;
			}
			else if ( Galbenor.LlInput.IsLogicalElementDown ( m_ControlMap.nInputDPadDown, false ) == true )
			{
				m_fMoveUpDown = -1.0f;				
			}
			
		}
		
		public void UpdateTouchInput( CGridWorld pGridWorld, int nPlayerPosX, int nPlayerPosZ, float fOffsetX, float fOffsetZ )
		{
			m_fMoveLeftRight = 0;
			m_fMoveUpDown = 0;
			m_bPush = false;

			if ( pGridWorld.GetTouchControl().TouchPosActive() == true )
			{
				// compare player pos with touch pos and determine where to move
				EGridDir	eDirToTouch;

				eDirToTouch = pGridWorld.GetDirTowardsTouch( nPlayerPosX, nPlayerPosZ, 0 );

				// Zero means no direction towards the touch was found, for example when the touch
				// is on the player's own cell, so the stored push direction is used instead.
				if ( eDirToTouch == 0 )
				{
					eDirToTouch = (EGridDir)pGridWorld.GetTouchControl().GetPushDir();
				}
				
				switch( eDirToTouch )
				{
					case EGridDir.EGD_LEFT:
						m_fMoveLeftRight = -1.0f;
						break;
					case EGridDir.EGD_RIGHT:
						m_fMoveLeftRight = 1.0f;
						break;
					case EGridDir.EGD_UP:
						m_fMoveUpDown = 1.0f;
						break;
					case EGridDir.EGD_DOWN:
						m_fMoveUpDown = -1.0f;
						break;
					// Any other value, including a zero left after the fallback above, clears the
					// touch position.
					default:
						pGridWorld.GetTouchControl().ResetTouchPos();
						break;
				}
				
				// A push is only requested when both offsets are exactly zero and an object
				// occupies the neighbouring cell in the chosen direction. The touch is then
				// cleared so the same touch does not request the push again.
				if ( eDirToTouch != 0 && Galbenor.LlMath.Fabs(fOffsetX) + Galbenor.LlMath.Fabs(fOffsetZ) == 0f )
				{
					// see if there is something to push in the grid square we want to move into
					CGridObject	pObjInWay;
					
					pObjInWay = pGridWorld.GetObjectOnGrid( nPlayerPosX, nPlayerPosZ, (uint)eDirToTouch, (byte)EGetGridFlag.ENOCREATE_NONULL );
					
					if ( pObjInWay != null )
					{
						m_bPush = true;
						pGridWorld.GetTouchControl().ResetTouchPos();
					}
				}
			}
		}
		
		public float GetMoveUpDown ()
		{
			return m_fMoveUpDown;
		}
		
		public float GetMoveLeftRight ()
		{
			return m_fMoveLeftRight;
		}
		
		public bool GetPush ()
		{
			return m_bPush;
		}
		
		public void ForcePush ()
		{
			m_bPush = true;
		}
		
		//******************************************************************
		protected float		m_fMoveUpDown;
		protected float		m_fMoveLeftRight;
		protected bool		m_bPush;
	
		protected SPlayerControlMap m_ControlMap;
	}
}
