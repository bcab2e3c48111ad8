/*
 * Models a 3x3 fire vent on the world grid that can be armed, lit, put out and frozen. Activate
 * arms or disarms it and may light it, and Hit lights it on flame or explosion and puts it out on
 * ice, but only while it is armed. Each Update, a lit vent hits objects in its nine squares with
 * the flame flag and ramps a brightness value that decides whether its point light is in the
 * render scene. Update also counts down any freeze. The looping fire sound's channel handle is
 * kept in m_hSoundChannel, where 0 means no channel is held.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	//--------------------------------------------------------------
	// SFireVentResources
	//--------------------------------------------------------------
	public class SFireVentResources
	{
		public Galbenor.SParticleEffect		pActivePFX;
		public Galbenor.SParticleEffect		pPutOutPFX;
		public Galbenor.SSoundEffect		pActiveSFX;
		public Galbenor.SSoundEffect		pPutOutSFX;
		public Galbenor.SSoundEffect		pIgniteSFX;
	}

	//--------------------------------------------------------------
	// CFireVent
	//--------------------------------------------------------------
	public class CFireVent : CGridObject
	{
		/// <summary>
		/// Assets taken from the type info's pData in the constructor.
		/// </summary>
		protected SFireVentResources		m_pFireVentResources;

		protected Galbenor.SParticleEffectObject	m_pActiveEffect;
		protected Galbenor.SParticleEffectObject	m_pPutOutEffect;
		/// <summary>
		/// Armed state: Ignite, PutOut and Hit do nothing while this is false.
		/// </summary>
		protected bool						m_bActive;
		/// <summary>
		/// Lit state; while true, Update hits the surrounding squares every frame.
		/// </summary>
		protected bool						m_bIgnited;
		protected Galbenor.SLightPoint			m_pFireLight;
		protected Galbenor.SRenderSceneNode		m_pFireLightNode;
		/// <summary>
		/// Ranges from 0 to 1, and the light node is in the scene only while this is above 0.
		/// </summary>
		protected float						m_fFireBrightness;
		/// <summary>
		/// Remaining freeze time; while above 0 the animation and loop sound stay muted.
		/// </summary>
		protected float						m_fFreezeTime;
		protected uint						m_hSoundChannel;
		protected uint						m_nAnimChannel;


		//--------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------
		public CFireVent(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
		: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pFireVentResources= (SFireVentResources)pInfo.pData;
			m_hSoundChannel		= 0;
			m_bActive			= false;
			m_bIgnited			= false;

			Vector3	vPos;
			GetWorldPosition(out vPos);
			// The light sits 2 units above the vent's world position; it is created here but only
			// added to the scene by Update once brightness rises above 0.
			vPos.Y				+= 2.0f;

			m_pFireLight			= Galbenor.LlLight.CreatePoint(0.125f, new Vector3(1.0f, 0.7529412f, 0.0f), vPos, 5.0f, 0.5f);
			m_pFireLightNode		= null;
			m_fFireBrightness		= 0.0f;
			m_fFreezeTime			= 0.0f;

			// The channel is kept so Freeze and Update can change this animation's speed.
			m_nAnimChannel = m_pShape.PlayAnimation((uint)"IDLE".GetHashCode(), 1);		
			// Adds the non-blocking filter bit to whatever the base constructor set.
			m_nFilter							|= (uint)EGridObjectFilter.EGOF_NONBLOCKING;
		}

		/// <summary>
		/// Stops the looping fire sound if a channel is still held; the other references are only
		/// cleared.
		/// </summary>
		~CFireVent()
		{
			if (m_pActiveEffect != null)
			{
				m_pActiveEffect				= null;
			}
			if (m_pPutOutEffect != null)
			{
				m_pPutOutEffect				= null;
			}
			if (m_pFireLightNode != null)
			{
				m_pFireLightNode		= null;
			}
			if (m_hSoundChannel != 0)
			{
				Galbenor.LlSound.ChannelStop(m_hSoundChannel);
				m_hSoundChannel			= 0;
			}
		}


		//--------------------------------------------------------------
		// Functions for CGridObject
		//--------------------------------------------------------------
		public override bool IsCollidable()
		{
			return (true);
		}
		public override bool IsObstruction()
		{
			return (false);
		}

		public override EGridObjectType GetType()
		{
			return (EGridObjectType.EGOT_FIRE_VENT);
		}

		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);
			// Once the freeze countdown crosses 0, animation speed and loop volume go back to 1,
			// undoing Freeze.
			if (m_fFreezeTime > 0.0f)
			{
				m_fFreezeTime	-= fTimeDelta;
				if (m_fFreezeTime <= 0.0f)
				{
					m_pShape.SetAnimationSpeed(m_nAnimChannel, 1.0f);
					SetSoundEffectVolume(m_hSoundChannel, m_pFireVentResources.pActiveSFX, 1.0f);
				}
			}

			if (m_bIgnited)
			{
				// Hit objects in the surrounding 3x3
				for (int x = -1; x < 2; ++x)
				{
					for (int z = -1; z < 2; ++z)
					{

						int		nPosX		= m_anGridPos[0] + x;
						int		nPosZ		= m_anGridPos[1] + z;
						CGridObject	pObj	= m_pWorld.GetObjectOnGrid(nPosX, nPosZ);
						// Skips empty cells and boss-filtered objects, and also objects for which
						// IsPrimaryOccupiedSquare rejects this cell.
						if (pObj == null || !pObj.IsPrimaryOccupiedSquare(nPosX, nPosZ, 0, 1) || (pObj.GetFilter() & (uint)EGridObjectFilter.EGOF_BOSS) != 0)
						{
							pObj	= null;
						}
						if (pObj != null)
						{
							// Runs every frame while lit, so an object stays hit for as long as it
							// remains in range.
							pObj.Hit(this, EGridDir.EGD_NONE, (uint)EGridObjectHitFlags.EGOHF_FLAME);
						}
					}
				}			
			}

			// Brightness rises at 0.5 per unit of time and falls at 2 per unit: from 0 it reaches
			// 1 after 2 units of burning, and from 1 it drops to 0 within 0.5 units of going out.
			if ((m_bIgnited)&&(m_fFireBrightness < 1.0f))
			{
				m_fFireBrightness		+= fTimeDelta * 0.5f;
				if (m_fFireBrightness > 1.0f)
				{
					m_fFireBrightness	= 1.0f;
				}
			}
			else if ((!m_bIgnited)&&(m_fFireBrightness > 0.0f))			
			{
				m_fFireBrightness		-= fTimeDelta * 2.0f;
				if (m_fFireBrightness < 0.0f)
				{
					m_fFireBrightness	= 0.0f;
				}
			}

			// Adds the light node on the first frame that brightness is positive and removes it
			// once brightness is back at 0, so the node is present exactly while the fire glows.
			if (m_fFireBrightness > 0.0f)
			{
				if (m_pFireLightNode == null)
				{
					m_pFireLightNode	= Galbenor.LlScene.LlRenderSceneAddLight(m_pWorld.GetRenderScene(), (uint)EGridWorldLightGroup.EGWLG_DEFAULT, m_pFireLight, false);
				}
			}
			else if (m_pFireLightNode != null)
			{
				Galbenor.LlScene.LlRenderSceneRemove(m_pFireLightNode);
				m_pFireLightNode		= null;
			}
		}

		public override void Hit(CGridObject pHitBy, EGridDir eDir, uint nFlags)
		{
			if (m_bActive)
			{
				// Flame or explosion takes priority; ice only puts the vent out when neither of
				// those bits is set.
				if ((nFlags & ((uint)EGridObjectHitFlags.EGOHF_FLAME | (uint)EGridObjectHitFlags.EGOHF_EXPLOSION)) != 0)
				{
					Ignite();
				}
				else if ((nFlags & (uint)EGridObjectHitFlags.EGOHF_ICE) != 0)
				{
					PutOut();
				}
			}
		}

		public override uint GetNumberOfSquaresOccupied()
		{
			return	9;
		}

		public override void GetOccupiedSquare(out int pnPosXOut, out int pnPosZOut, uint nIndex)
		{
			// Index 0 to 8 walks the 3x3 block column by column: nIndex 5 gives an X offset of
			// 5/3-1 = 0 and a Z offset of 5%3-1 = 1.
			pnPosXOut	= m_anGridPos[0] - 1 + (int)(nIndex / 3);
			pnPosZOut	= m_anGridPos[1] - 1 + (int)(nIndex % 3);
		}

		//--------------------------------------------------------------
		// Functions for CFireVent
		//--------------------------------------------------------------
		public void Activate(bool bOn, bool bIgnited = true)
		{
			// m_bActive is set before Ignite is called, because Ignite does nothing on an unarmed
			// vent.
			m_bActive					= bOn;
			if (bOn == true)
			{
				if (bIgnited == true)
				{
					Ignite();
				}
			}
			else
			{
				// Disarming also puts the fire out; the put-out sound plays only if the vent was
				// lit, and the loop is stopped.
				if (m_bIgnited)
				{
					PlaySoundEffect3D(m_pFireVentResources.pPutOutSFX);
				}
				m_bIgnited				= false;

				if (m_hSoundChannel != 0)
				{
					Galbenor.LlSound.ChannelStop(m_hSoundChannel);
					m_hSoundChannel		= 0;
				}
			}
		}

		public void Ignite()
		{
			if (m_bActive)
			{
				// The ignite sound plays only on the change from unlit to lit, and the loop starts
				// only when no channel is held, so repeated Ignite calls from Hit do not stack
				// sounds.
				if (m_bIgnited == false)
				{
					PlaySoundEffect3D(m_pFireVentResources.pIgniteSFX);

					if (m_hSoundChannel == 0)
					{
						m_hSoundChannel		= PlaySoundEffect3D(m_pFireVentResources.pActiveSFX, true);
					}
				}
				m_bIgnited					= true;
			}
		}

		public void PutOut()
		{
			if (m_bActive)
			{
				if (m_bIgnited)
				{
					PlaySoundEffect3D(m_pFireVentResources.pPutOutSFX);

					if (m_hSoundChannel != 0)
					{
						Galbenor.LlSound.ChannelStop(m_hSoundChannel);
						m_hSoundChannel		= 0;
					}
				}
				m_bIgnited					= false;
			}
		}

		public bool IsAlight()
		{
			return	(m_bIgnited);
		}

		/// <summary>
		/// Stops the animation and mutes the loop without changing the lit state, so a frozen vent
		/// keeps hitting nearby objects; Update restores both when the time runs out.
		/// </summary>
		public override void Freeze(float fFrozenTime)
		{
			m_fFreezeTime	= fFrozenTime;
			m_pShape.SetAnimationSpeed(m_nAnimChannel, 0.0f);
			SetSoundEffectVolume(m_hSoundChannel, m_pFireVentResources.pActiveSFX, 0.0f);
		}
	}
}
