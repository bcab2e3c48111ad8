/*
 * Implements a floor switch with four behaviours chosen by the resource type: latching once, held
 * while occupied, toggling on arrival and on a matching departure, and timed. Update finds the
 * object whose primary square is the switch's cell and uses it to drive m_bActivated, the ON/OFF
 * animation and the sounds. RecordState writes changes made in one-time and toggle modes into a
 * 32-entry ring keyed by the world's action ID. RewindState walks that ring back to restore the
 * state in force at an earlier action, and other objects poll IsActivated.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class CFootSwitch : CGridObject
	{
		/// <summary>
		/// Capacity of the rewind ring; once it is full, each new action overwrites the oldest
		/// entry.
		/// </summary>
		protected const uint	MAX_SWITCH_STATE_HISTORY	= 32;
		protected bool			m_bActivated;
		protected SFootSwitchResourceData	    m_pFootSwitchResources;
		/// <summary>
		/// Object last seen on the switch in toggle mode; it is used to tell a new arrival from an
		/// object still standing there.
		/// </summary>
		protected CGridObject	m_pCurrentObject;
		/// <summary>
		/// Direction an object came from when it landed on a toggle switch, derived from its local
		/// offset.
		/// </summary>
		protected EGridDir		m_eObjectApproachDir;
		protected float			m_fTimer;
		protected uint			m_nTimerSound;
		protected SRenderBlit2DBuffer	m_p2DTriBuffer;
		/// <summary>
		/// Number of valid ring entries (0 to 32); the newest entry sits one slot before
		/// m_nStateHistoryNext, which is the slot the next push will use.
		/// </summary>
		protected uint			m_nStateHistoryCount;
		protected uint			m_nStateHistoryNext;
		/// <summary>
		/// Entries are allocated in the constructor and then reused in place.
		/// </summary>
		private SSwitchActionHistory[]	m_aStateHistory = new SSwitchActionHistory[MAX_SWITCH_STATE_HISTORY];

		public Sce.PlayStation.HighLevel.GameEngine2D.Label theLabel;
		protected Vector3		m_vScreenPos;

		protected class SSwitchActionHistory
		{
			public uint					nActionID;
			public bool					bActivated;
			public EGridDir				eObjectApproachDir;
			public CGridObject			pCurrentObject;
		}

		/// <summary>
		/// Animation IDs passed to PlayAnimation for the pressed and raised poses.
		/// </summary>
		uint HASH_ON = (uint) "ON".GetHashCode();
		uint HASH_OFF = (uint) "OFF".GetHashCode();

		//--------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------
		public CFootSwitch(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
		: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_bActivated					= false;
			m_pFootSwitchResources			= (SFootSwitchResourceData)pInfo.pData;
			m_pCurrentObject				= null;
			m_nTimerSound					= 0;
			m_nStateHistoryCount			= 0;
			m_nStateHistoryNext				= 0;
			for (uint i = 0; i < MAX_SWITCH_STATE_HISTORY; i++)
			{
				m_aStateHistory[i]			= new SSwitchActionHistory();
			}

			m_p2DTriBuffer					= null;

			// Gives the tile under the switch the switch tile type, tagged with this object's
			// hash.
			pWorld.SetGridTileType(ETileType.ETT_SWITCH, nGridPosX, nGridPosZ, nHash);

			// Records the initial unpressed state so that a rewind to before any press can restore
			// it.
			RecordState();
		}

		//--------------------------------------------------------------
		// Functions to handle operations of the CGridObject
		//--------------------------------------------------------------
		public override void Delete()
		{
			// Stops any timer tick loop and detaches the label from the 2D scene before the base
			// cleanup runs.
			if (m_nTimerSound != 0)
			{
				Galbenor.LlSound.ChannelStop(m_nTimerSound);
				m_nTimerSound = 0;
			}			

			((Node)AppMain.Get2DScene()).RemoveChild(theLabel,true);
			theLabel=null;

			base.Delete();
		}

		~CFootSwitch()
		{
		}

		//--------------------------------------------------------------
		// Functions to handle operations of the CGridObject
		//--------------------------------------------------------------
		public override EGridObjectType GetType()
		{
			return (EGridObjectType.EGOT_FOOT_SWITCH);
		}

		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);

			CGridObject	pOnTop = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1]);
			// Only an object whose primary square is this cell counts as standing on the switch.
			if (pOnTop == null || !pOnTop.IsPrimaryOccupiedSquare(m_anGridPos[0], m_anGridPos[1], 0, 1))
			{
				pOnTop	= null;
			}

 			switch ((EFootSwitchType)m_pFootSwitchResources.nType)
			{
			case EFootSwitchType.EFST_ONE_TIME:
				// Latches: the first non-enemy object presses it and nothing in Update releases
				// it, so only RewindState can return it to off.
				if (m_bActivated == false)
				{
					if (pOnTop != null && (pOnTop.GetFilter() & (uint)EGridObjectFilter.EGOF_ENEMY) == 0)
					{
						m_bActivated	= true;						
						// The sound is skipped while the world is not playing, but the animation
						// still changes.
						if (m_pWorld.IsPlaying())
						{							
							PlaySoundEffect3D(m_pFootSwitchResources.pDownSFX);
						}
						m_pShape.PlayAnimation(HASH_ON);
						RecordState();
					}
				}
				break;

			case EFootSwitchType.EFST_HOLD_DOWN:
				// Any object holds the switch down, enemies included, and this mode records
				// nothing for rewind.
				if (pOnTop != null)
				{
					if (m_bActivated == false)
					{
						m_bActivated			= true;						
						if (m_pWorld.IsPlaying())
						{							
							PlaySoundEffect3D(m_pFootSwitchResources.pDownSFX);
						}
						m_pShape.PlayAnimation(HASH_ON);
					}

					// Metal and ice blocks are told which switch they rest on, on every frame they
					// stay there.
					switch (pOnTop.GetType())
					{
					case EGridObjectType.EGOT_METAL_BLOCK:
						{
							CMetalBlock	pBlock	= (CMetalBlock)pOnTop;
							pBlock.SetOnSwitch(this);
							break;
						}
					case EGridObjectType.EGOT_ICE_BLOCK:
						{
							CIceBlock	pBlock	= (CIceBlock)pOnTop;
							pBlock.SetOnSwitch(this);
							break;
						}
					}
				}
				else
				{
					if (m_bActivated == true)
					{
						m_bActivated			= false;						
						if (m_pWorld.IsPlaying())
						{							
							PlaySoundEffect3D(m_pFootSwitchResources.pUpSFX);
						}
						m_pShape.PlayAnimation(HASH_OFF);
					}
				}
				break;

			case EFootSwitchType.EFST_TOGGLE:
				// Toggle mode reacts only when the occupant changes, so an object resting on the
				// switch flips it once.
				if (pOnTop != m_pCurrentObject)
				{
					if (pOnTop != null)
					{
						// The sign of the local X offset is checked first, then Z: an X offset of
						// -0.3 gives LEFT, and X 0 with Z 0.4 gives UP; when both are 0 the
						// direction stays NONE.
						m_eObjectApproachDir = EGridDir.EGD_NONE;
						var x = pOnTop.GetLocalOffsetX ();
						if (x < 0) {
							m_eObjectApproachDir = EGridDir.EGD_LEFT;
						} else if (x > 0) {
							m_eObjectApproachDir = EGridDir.EGD_RIGHT;
						} else {
							float z = pOnTop.GetLocalOffsetZ();
							if (z < 0) {
								m_eObjectApproachDir = EGridDir.EGD_DOWN;
							} else if (z > 0) {
								m_eObjectApproachDir = EGridDir.EGD_UP;
							}						
						}
						
						if (m_bActivated)
						{
							m_bActivated			= false;
							PlaySoundEffect3D(m_pFootSwitchResources.pUpSFX);
							m_pShape.PlayAnimation(HASH_OFF);
						}
						else
						{
							m_bActivated			= true;
							PlaySoundEffect3D(m_pFootSwitchResources.pDownSFX);
							m_pShape.PlayAnimation(HASH_ON);
						}
						m_pCurrentObject			= pOnTop;
						RecordState();
					}
					else
					{
						// Check to see if we are trying to push something off.
						if (m_pCurrentObject != null)
						{
							// On a departure, the previous occupant is examined only if the world
							// still knows it.
							if (m_pWorld.CheckValidGridObject(m_pCurrentObject))
							{
								// Object on top has been removed
								Vector3 vSwitchPos, vObjPos;
								m_pCurrentObject.GetWorldPosition(out vObjPos);
								GetWorldPosition(out vSwitchPos);

								// Check to see if we are pushing it to the same direction
								EGridDir	dir	= EGridDir.EGD_NONE;
								// The departure direction comes from world positions, testing X
								// before Z in the same order as the approach test.
								if (vObjPos.X < vSwitchPos.X)
								{
									dir		= EGridDir.EGD_LEFT;
								}
								else if (vObjPos.X > vSwitchPos.X)
								{
									dir		= EGridDir.EGD_RIGHT;
								}
								else
								{
									if (vObjPos.Z < vSwitchPos.Z)
									{
										dir		= EGridDir.EGD_DOWN;
									}
									else if (vObjPos.Z > vSwitchPos.Z)
									{
										dir		= EGridDir.EGD_UP;
									}
								}

								// The switch flips again only when the object leaves on the side
								// matching its approach, e.g. it arrived with a negative X offset
								// (LEFT) and now lies at a lower X than the switch (LEFT); any
								// other exit leaves the state alone.
								if (dir == m_eObjectApproachDir)
								{
									if (m_bActivated)
									{
										m_bActivated			= false;
										PlaySoundEffect3D(m_pFootSwitchResources.pUpSFX);
										m_pShape.PlayAnimation(HASH_OFF);

									}
									else
									{
										m_bActivated			= true;
										PlaySoundEffect3D(m_pFootSwitchResources.pDownSFX);
										m_pShape.PlayAnimation(HASH_ON);
									}
									m_pCurrentObject			= pOnTop;
									RecordState();
								}
							}
						}
					}

					// Tracking always follows the current occupant, so after any departure the
					// next object counts as a new arrival.
					m_pCurrentObject			= pOnTop;
				}
				break;

			case EFootSwitchType.EFST_TIMED:
				// Once pressed, a timed switch counts down from the resource's nTime and releases
				// at 0 even if something is still on it, and an object still there presses it
				// again on the next frame.
				if (m_bActivated)
				{
					m_fTimer		-= fTimeDelta;
					if (m_fTimer <= 0.0f)
					{
						m_bActivated			= false;
						PlaySoundEffect3D(m_pFootSwitchResources.pUpSFX);
						m_pShape.PlayAnimation(HASH_OFF);
					}

					if (m_nTimerSound != 0)
					{
						Galbenor.LlSound.ChannelStop(m_nTimerSound);
						m_nTimerSound = 0;
					}
				}
				else
				{
					if (pOnTop != null)
					{
						m_bActivated			= true;						
						PlaySoundEffect3D(m_pFootSwitchResources.pDownSFX);
						m_pShape.PlayAnimation(HASH_ON);

						m_fTimer				= m_pFootSwitchResources.nTime;

						// The tick sound is played as a looping effect, and its channel is kept so
						// it can be stopped.
						m_nTimerSound			= Galbenor.LlSound.PlayEffect(m_pFootSwitchResources.pTimerSFX, 1.0f, 1.0f, true, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS,0,false);
					}
				}
				break;
			}
		}

		public override void Render()
		{
		}
		//--------------------------------------------------------------
		// Functions for CFootSwitch
		//--------------------------------------------------------------
		public override bool IsCollidable()
		{
			return	(false);
		}

		public override bool IsObstruction()
		{
			return	(false);
		}

		public bool IsActivated()
		{
			return (m_bActivated);
		}

		public override void RewindState(uint nActionID)
		{
			bool	bRestored	= false;
			// Pops entries newer than nActionID off the newest end, then restores the first entry
			// at or before it. With entries for actions 3, 5 and 8, rewinding to 6 drops 8 and
			// restores 5. If every entry is newer, the ring empties and the current state is left
			// as it is.
			while ((m_nStateHistoryCount > 0) && (!bRestored))
			{
				// Adding MAX before subtracting 1 keeps the unsigned index from wrapping below 0,
				// so a next slot of 0 gives slot 31.
				uint	nActionIndex	= (m_nStateHistoryNext + MAX_SWITCH_STATE_HISTORY -1) % MAX_SWITCH_STATE_HISTORY;
				if (m_aStateHistory[nActionIndex].nActionID > nActionID)
				{
					m_nStateHistoryNext	= nActionIndex;
					--m_nStateHistoryCount;
				}
				else
				{
					m_bActivated					= m_aStateHistory[nActionIndex].bActivated;
					m_eObjectApproachDir			= m_aStateHistory[nActionIndex].eObjectApproachDir;
					// The object on top is restored too, so after a rewind the toggle does not
					// count an object still standing on it as a fresh arrival.
					m_pCurrentObject				= m_aStateHistory[nActionIndex].pCurrentObject;

					if (m_bActivated)
					{
						m_pShape.PlayAnimation(HASH_ON);
					}
					else
					{
						m_pShape.PlayAnimation(HASH_OFF);
					}

					bRestored						= true;
				}
			}
		}

		//--------------------------------------------------------------
		// Protected functions
		//--------------------------------------------------------------
		protected void RecordState()
		{		
			// Several changes within one action collapse into a single entry: if the newest entry
			// already has the current action ID, it is overwritten instead of a new one being
			// pushed.
			uint	nCurrentActionID	= m_pWorld.GetCurrentActionID();
			SSwitchActionHistory	pSwitchState	= null;
			if (m_nStateHistoryCount != 0)
			{
				uint	nPrevActionIndex	= (m_nStateHistoryNext + MAX_SWITCH_STATE_HISTORY -1) % MAX_SWITCH_STATE_HISTORY;
				if (m_aStateHistory[nPrevActionIndex].nActionID == nCurrentActionID)
				{
					pSwitchState	= m_aStateHistory[nPrevActionIndex];
				}
			}
			
			if (pSwitchState == null)
			{
				// Push on a new action
				pSwitchState		= m_aStateHistory[m_nStateHistoryNext];
				// Advances the write slot with wrap-around; at 32 entries the count stops growing
				// and the oldest slot is reused.
				m_nStateHistoryNext	= (m_nStateHistoryNext + 1) % MAX_SWITCH_STATE_HISTORY;
				if (m_nStateHistoryCount < MAX_SWITCH_STATE_HISTORY)
				{
					++m_nStateHistoryCount;
				}
			}

			pSwitchState.nActionID					= nCurrentActionID;
			pSwitchState.eObjectApproachDir			= m_eObjectApproachDir;
			pSwitchState.bActivated					= m_bActivated;
			pSwitchState.pCurrentObject				= m_pCurrentObject;
		}
	}
}
