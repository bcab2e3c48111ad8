/*
 * Provides a base class for objects opened by a set of foot switches, and an ice vent built on it.
 * CSwitchedControlledObject re-reads the listed switches on every Update and calls OnOpened
 * whenever its all-pressed state changes. CIceVent responds to an opening with a blast of 3 time
 * units, freezing a non-boss object on its own square. When the blast ends it hits ice or snow
 * blocks standing on the listed switches and disables its effect. m_fOnTime serves as both the
 * blast timer and a cooldown.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	//--------------------------------------------------------------
	// SIceVentResources
	//--------------------------------------------------------------
	public class SIceVentResources
	{
		public Galbenor.SParticleEffect		pActivePFX;
		public Galbenor.SSoundEffect		pOnSFX;
	}

	//--------------------------------------------------------------
	// SSwitchControlSettings
	//--------------------------------------------------------------
	public class	SSwitchControlSettings : SGridObjectSettings
	{
		public uint						nSwitchCount;
		/// <summary>
		/// Hashes looked up with FindGridObject; nSwitchCount bounds the loop over this array.
		/// </summary>
		public uint[]					anSwitchHashes;
	}

	//--------------------------------------------------------------
	// CSwitchedControlledObject
	//--------------------------------------------------------------
	public class CSwitchedControlledObject : CGridObject
	{
		protected SSwitchControlSettings		m_pSwitchSettings;
		protected bool							m_bOpen;
		/// <summary>
		/// Number of listed foot switches currently up, recomputed on each Update.
		/// </summary>
		protected uint							m_nRemainingSwitchCount;

		public CSwitchedControlledObject(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
		: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_bOpen					= false;

			// Settings are found by this object's hash; without them the object never opens unless
			// SetSettings supplies them later.
			m_pSwitchSettings		= m_pWorld.FindSwitchControlSettings(nHash);
			if (m_pSwitchSettings != null)
			{
				m_nRemainingSwitchCount	= m_pSwitchSettings.nSwitchCount;
			}
			else
			{
				m_nRemainingSwitchCount	= 0;
			}
		}

		public void SetSettings(SSwitchControlSettings pSettings)
		{
			m_pSwitchSettings		= pSettings;
		}

		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);

			if (m_pSwitchSettings != null)
			{
				// Starts open and closes if any listed foot switch is up; missing objects and
				// objects of other types are ignored, so an empty list opens on the first Update.
				bool	bOpen					= true;
				m_nRemainingSwitchCount			= 0;
				for (uint i = 0; i < m_pSwitchSettings.nSwitchCount; ++i)
				{
					CGridObject	pObj		= m_pWorld.FindGridObject(m_pSwitchSettings.anSwitchHashes[i]);
					if (pObj != null)
					{
						if (pObj.GetType() == EGridObjectType.EGOT_FOOT_SWITCH)
						{
							CFootSwitch	pSwitch	= (CFootSwitch)pObj;
							if (pSwitch.IsActivated() == false)
							{
								bOpen			= false;
								++m_nRemainingSwitchCount;
							}
						}
					}
				}

				// OnOpened fires only when the state changes, not on every frame.
				if (bOpen != m_bOpen)
				{
					m_bOpen			= bOpen;
					OnOpened(bOpen);
				}
			}
		}

		protected virtual void OnOpened(bool bOpen)
		{
		}
	}

	//--------------------------------------------------------------
	// CIceVent
	//--------------------------------------------------------------
	public class CIceVent : CSwitchedControlledObject
	{
		protected SIceVentResources		m_pIceVentResources;
		protected Galbenor.SParticleEffectObject	m_pActiveEffect;
		protected float						m_fOnTime;


		//--------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------
		public CIceVent(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
		: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pIceVentResources= (SIceVentResources)pInfo.pData;

			m_pActiveEffect		= Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceVentResources.pActivePFX);
			// The effect is placed at the shape's position and kept disabled until the vent opens.
			m_pActiveEffect.mPos= m_pShape.GetShapeObject().mPosition;
			// Starts at -2, the threshold OnOpened requires, so the first opening can fire at
			// once.
			m_fOnTime			= -2.0f;

			m_pShape.PlayAnimation((uint)"IDLE".GetHashCode(), 1);

			Galbenor.LlParticleSystem.EnableEffect(m_pActiveEffect, false);
		}

		~CIceVent()
		{
			if (m_pActiveEffect != null)
			{
				Galbenor.LlParticleSystem.DestroyEffect(m_pActiveEffect);
				m_pActiveEffect				= null;
			}
		}

		//--------------------------------------------------------------
		// Functions for CGridObject
		//--------------------------------------------------------------
		public override bool IsCollidable()
		{
			return (false);
		}

		public override bool IsObstruction()
		{
			return (false);
		}
		public override EGridObjectType GetType()
		{
			return (EGridObjectType.EGOT_ICE_VENT);
		}

		public override void Update(float fTimeDelta)
		{
			// base.Update runs first, so an opening this frame starts the blast and the same frame
			// already counts it down.
			base.Update(fTimeDelta);

			if (m_fOnTime > 0.0f)
			{
				CGridObject	pEnemy	= m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1]);
				if (pEnemy == null || !pEnemy.IsPrimaryOccupiedSquare(m_anGridPos[0], m_anGridPos[1], 0, 1))
				{
					pEnemy	= null;
				}
				if (pEnemy != null && (pEnemy.GetFilter() & (uint)EGridObjectFilter.EGOF_BOSS) != 0)
				{
					// A boss counts only when its grid position equals the vent's own cell.
					if (pEnemy.GetGridPosX() != m_anGridPos[0] || pEnemy.GetGridPosZ() != m_anGridPos[1])
					{
						pEnemy		= null;
					}
				}

				m_fOnTime				-= fTimeDelta;
				if (pEnemy != null)
				{
					if ((pEnemy.GetFilter() & (uint)EGridObjectFilter.EGOF_BOSS) != 0)
					{
						CBoss	pBoss	= (CBoss)pEnemy;
					}
					else
					{
						// Non-boss occupants get the remaining blast time as freeze time,
						// refreshed every frame.
						pEnemy.Freeze(m_fOnTime);
					}
				}

				if (m_fOnTime <= 0.0f)
				{
					// When the blast ends, each ice or snow block on a listed switch's cell is hit
					// with flag value 1.
					for (uint i = 0; i < m_pSwitchSettings.nSwitchCount; ++i)
					{
						CGridObject	pObj	= m_pWorld.FindGridObject(m_pSwitchSettings.anSwitchHashes[i]);
						if (pObj != null)
						{
							CGridObject	pBlock	= m_pWorld.GetObjectOnGrid(pObj.GetGridPosX(), pObj.GetGridPosZ());
							if (pBlock != null)
							{
								if (pBlock.GetType()==EGridObjectType.EGOT_ICE_BLOCK	||	pBlock.GetType()==EGridObjectType.EGOT_SNOW_BLOCK)
								{
									pBlock.Hit(this, EGridDir.EGD_NONE, 1);
								}
							}
						}
					}

					Galbenor.LlParticleSystem.EnableEffect(m_pActiveEffect, false);
				}
			}
			else
			{
				// After a blast, m_fOnTime keeps falling below 0 and must reach -2 before OnOpened
				// can blast again, giving a cooldown of at least 2 after each 3-unit blast.
				m_fOnTime				-= fTimeDelta;
			}
		}

		protected override void OnOpened(bool bOpen)
		{
			// An opening during a blast or cooldown is ignored, and while the switches stay
			// pressed no new opening arrives.
			if (bOpen && m_fOnTime <= -2.0f)
			{
				Galbenor.LlParticleSystem.EnableEffect(m_pActiveEffect, true);
				PlaySoundEffect3D(m_pIceVentResources.pOnSFX);
				m_fOnTime				= 3.0f;
			}
		}
	}
}
