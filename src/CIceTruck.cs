using System;
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin{
/// <summary>
/// Wheel entry from data: the truck node that places the wheel and the shape drawn there.
/// </summary>
public class SIceTruckWheelInfo
{
	public uint				nAttachHash;					// Hash of node in GB file that sets the position of the wheel
	public SShape			pWheelShape;					// The wheel shape to display at the position
};

public class SIceTruckData
{
	/// <summary>
	/// Ranges are ± amounts; smoothness values are the blend weight for the previous offset, so
	/// values near 1 move slowly.
	/// </summary>
	public float				fTruckBounceRange;				// Range above/below the position that the truck may travel on each update (smoothed over time)
	public float				fTruckBounceSmoothness;			// How much to smooth the truck's vertical movement
	public float				fWheelBounceRange;				// Range above/below the position of each of the trucks wheels on each update (smoothed over time)
	public float				fWheelBounceSmoothness;			// How much to smooth the wheel's vertical movement
	public SParticleEffect		pSnowKickUpPFX;					// PFX to simulate kicking up snow when driving on snow.
	public uint					nWheelCount;					// How many wheels are described
	public SIceTruckWheelInfo[]	aWheelInfo;						// An array of wheels
};

public class SShapeNodeCache
{
	public uint			nHash;
	public Matrix4      mRotation;
    public Vector3      vTranslation;
    public float        fVisibility;
};

// *************************************************************************
// CIceTruck ice truck with bouncing wheels
// *************************************************************************
public class CIceTruck : CBackgroundProp
{
	public class SIceTruckWheel
	{
		public CShapeObject						pShape;						// The shape object of the wheel
		public SRenderSceneNode					pNode;						// The node of the wheel when attached to the scene
		public SParticleEffectObject			pEffect;					// The effect attached to the bottom of the wheel (snow kick)
		public Vector3							vPosition;					// The wheel's world position
		public float							fOffset;					// Smoothed bounce offset of the wheel (added on to position)
	};

	protected SIceTruckData				m_pIceTruckData;
	protected SIceTruckWheel[]			m_aWheels;
	protected float						m_fWheelRotation;
	protected float						m_fTruckOffset;
	protected CSurfaceObject			m_pSurfaceObject;

	/// <summary>
	/// Registers a 30 x 30 surface object of the truck type with no shape of its own.
	/// </summary>
	protected SSurfaceObjectInfo		c_IceTruckSurfaceObjectInfo = new SSurfaceObjectInfo()
	{
		pShape = null,
		nShapeHash = 0,
		nType = (uint)ESurfaceObjectType.ESOT_MANUAL,
		nSizeX = 30,
		nSizeZ = 30,
		vModelOffset = new Vector3(0.0f, 0.0f, 0.0f),
	};

	// *************************************************************************
	// IceTruck constructor: Sets up the wheels, their effects and the surface object
	// *************************************************************************
	public CIceTruck(	SShape pShape,
						ref Matrix4 pmPos,
						CGridWorld pWorld,
						object pData) : base(pShape, ref pmPos, pWorld)
	{
		// Set up wheel data using the info from file
		m_pIceTruckData = (SIceTruckData)pData;

		// With zero wheels m_aWheels stays null, and Update and Delete skip the wheels.
		if (m_pIceTruckData.nWheelCount != 0)
		{
			m_aWheels = new SIceTruckWheel[ m_pIceTruckData.nWheelCount ];

			Matrix4		mPos;

			Galbenor.LlMath.Matrix4SetIdentity(out mPos);

			// Models seem to be pointing in the wrong ways in 3DS that makes tiling a pain, so adjust
			Matrix4 mWheelRot;
			Galbenor.LlMath.Matrix4SetIdentity(out mWheelRot);
			// Turns the snow effect a quarter turn so that it lines up with the wheel; only its
			// translation is changed per wheel below.
			Galbenor.LlMath.Matrix4SetRotationZ(ref mWheelRot, -1.5707964f);

			for (uint nWheel = 0; nWheel < m_pIceTruckData.nWheelCount; ++nWheel)
			{
				// Set up the shape object of the wheel
				SIceTruckWheel pWheel = new SIceTruckWheel();
				m_aWheels[ nWheel ] = pWheel;

				SIceTruckWheelInfo pWheelInfo = m_pIceTruckData.aWheelInfo[ nWheel ];
				SShapeNodeCache pCache;
				// A wheel whose node is missing keeps null shape and effect, and Update and Delete
				// skip it.
				if (m_pShape.GetNode(out pCache, pWheelInfo.nAttachHash, true))
				{
					pWheel.pShape = new CShapeObject(pWheelInfo.pWheelShape, 1);

					// This is the base position that the wheel should bounce up/down from
					pWheel.vPosition = pCache.vTranslation;

					// Set position
					Galbenor.LlMath.Matrix4SetTranslation(ref mPos, ref pWheel.vPosition);
					pWheel.pShape.SetPosition(ref mPos);

					// Add to world
					pWheel.pNode = LlScene.LlRenderSceneAddShape(m_pWorld.GetRenderScene(), 1, pWheel.pShape.GetShapeObject());

					// -- Create snow kicking up effect
					if (m_pIceTruckData.pSnowKickUpPFX != null)
					{
						pWheel.pEffect = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceTruckData.pSnowKickUpPFX);

						Vector3 vOffset = pWheel.vPosition;
						// The effect sits 1 unit below the wheel centre, where the wheel meets the
						// ground.
						vOffset.Y -= 1.0f;

						Galbenor.LlMath.Matrix4SetTranslation(ref mWheelRot, ref vOffset);

						pWheel.pEffect.mPos = mWheelRot;
					}
					else
					{
						pWheel.pEffect = null;
					}
				}
				else
				{
					pWheel.pShape = null;
					pWheel.pEffect = null;
				}

				pWheel.fOffset = 0.0f;
			}
		}
		else
		{
			m_aWheels = null;
		}

		m_fWheelRotation = 0.0f;
		m_fTruckOffset = 0.0f;

		// Register surface object
		m_pSurfaceObject = m_pWorld.CreateSurfaceObject(c_IceTruckSurfaceObjectInfo, null, 0, 0);
	}

	// ****************************************************************************
	// Delete everything
	// ****************************************************************************
	public override void Delete()
	{
		if (m_aWheels != null)
		{
			// The wheel count comes from the same data that sized the array.
			for (uint nWheel = 0; nWheel < m_pIceTruckData.nWheelCount; ++nWheel)
			{
				if (m_aWheels[ nWheel ].pShape != null)
				{
					// pNode is set only when pShape was made, so the shape check covers it.
					Galbenor.LlScene.LlRenderSceneRemove(m_aWheels[ nWheel ].pNode);
				}
				if (m_aWheels[ nWheel ].pEffect != null)
				{
					Galbenor.LlParticleSystem.DestroyEffect(m_aWheels[ nWheel ].pEffect);
					m_aWheels[ nWheel ].pEffect = null;
				}
			}
			m_aWheels = null;
		}
	}

	// *************************************************************************
	// CIceTruck destructor
	// *************************************************************************
	~CIceTruck()
	{
	}

	// *************************************************************************
	// CIceTruck GetType
	// *************************************************************************
	public override EBackgroundPropType GetType()
	{
		return EBackgroundPropType.EBPT_ICETRUCK;
	}

	// *************************************************************************
	// CIceTruck update: Rotate the ice truck's wheels and offset position
	// *************************************************************************
	public override void Update(float fTimeDelta)
	{
		if (m_aWheels != null)
		{
			// -- Rotate wheels
			m_fWheelRotation += fTimeDelta * 3.1415927f * 2.0f;

			Matrix4		mRotation;
			Galbenor.LlMath.Matrix4SetIdentity(out mRotation);
			Galbenor.LlMath.Matrix4SetRotationZ(ref mRotation, m_fWheelRotation);

			for (uint nWheel = 0; nWheel < m_pIceTruckData.nWheelCount; ++nWheel)
			{
				SIceTruckWheel pWheel = m_aWheels[ nWheel ];

				if (pWheel.pShape != null)
				{
					Vector3 vWheelPos = pWheel.vPosition;

					// The offset is a smoothed random value within ±fWheelBounceRange around the
					// base position.
					pWheel.fOffset = Galbenor.LlMath.LERPFloat(Galbenor.LlMath.RandomSignedUnitFloat() * m_pIceTruckData.fWheelBounceRange, pWheel.fOffset, m_pIceTruckData.fWheelBounceSmoothness);
					vWheelPos.Y += pWheel.fOffset;
					// The spin matrix is reused: translation is overwritten per wheel and the
					// rotation is the same for all.
					Galbenor.LlMath.Matrix4SetTranslation(ref mRotation, ref vWheelPos);

					pWheel.pShape.SetPosition(ref mRotation);
				}
			}
		}

		// -- Offset truck using surface object's internal offset
		m_fTruckOffset = Galbenor.LlMath.LERPFloat(Galbenor.LlMath.RandomSignedUnitFloat() * m_pIceTruckData.fTruckBounceRange, m_fTruckOffset, m_pIceTruckData.fTruckBounceSmoothness);

		if (m_pShape != null && m_pSurfaceObject != null)
		{
			Vector3 vManualOffset;
			// The surface object's current offset is applied to the shape first, and the new
			// offset is stored after, so the body lags one update behind the value just computed.
			m_pSurfaceObject.GetManualOffset(out vManualOffset);

			Matrix4		mPos = m_mPos;
			mPos.M42 += vManualOffset.Y;
			m_pShape.SetPosition(ref mPos);

			vManualOffset.Y = m_fTruckOffset;
			m_pSurfaceObject.SetManualOffset(ref vManualOffset);
		}
	}
};

}
