/*
 * Sets up a campfire prop with a warm point light and a fire particle effect. The light is added
 * to the world's render scene 2 units above the prop. The effect is placed at the prop's
 * transform, shifted by 0.5 on X and Z. While the prop is not paused, Update moves the light
 * toward a jittered spot and a random attenuation each frame, which makes it flicker.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin{
public class SCampFireData
{
	public SParticleEffect pFireEffect;					// PFX: For the main fire
	public SParticleEffect pSmolderEffect;				// PFX: For the smoldering fire (currently unused)
};

// *************************************************************************
// CCampFire campfire with a moving flame
// *************************************************************************
public class CCampFire : CBackgroundProp
{
	protected SLightPoint			m_pFireLight;

	protected SParticleEffectObject	m_pFireEffect;

	// *************************************************************************
	// CCampFire constructor: Sets up the fire light and fire effect
	// *************************************************************************
	public CCampFire(	SShape pShape,
						ref Matrix4 pmPos,
						CGridWorld pWorld,
						object pData) : base(pShape, ref pmPos, pWorld, null)
	{
		m_pFireLight = null;
		m_pFireEffect = null;

		Vector3				vAddLightPos;

		Galbenor.LlMath.Matrix4GetTranslation(out vAddLightPos, ref pmPos);
		// Raises the light 2 units above the prop's origin.
		vAddLightPos.Y += 2.0f;

		// Held at true, so only the branches that create the light and the main fire effect run.
		bool bDaytime = true;

		if (bDaytime)
		{
			Vector3 vColour = new Vector3(1.0f, 0.7529412f, 0.0f);
			float   fIntensity = 0.5f;

			m_pFireLight = Galbenor.LlLight.CreatePoint(0.125f, vColour, vAddLightPos, 5f, fIntensity);
			Galbenor.LlScene.LlRenderSceneAddLight(pWorld.GetRenderScene(), 1, m_pFireLight, false);
		}

		// Setup campfire particle effects
		SCampFireData pFireData = (SCampFireData)pData;
		if (bDaytime)
		{
			// If the data is missing or has no fire effect, m_pFireEffect stays null and no offset
			// is applied.
			if (pFireData != null && pFireData.pFireEffect != null)
			{
				m_pFireEffect = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), pFireData.pFireEffect);
			}
		}
		else
		{
			if (pFireData != null && pFireData.pSmolderEffect != null)
			{
				m_pFireEffect = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), pFireData.pSmolderEffect);
			}
		}
		if (m_pFireEffect != null)
		{
			// Fire PFX is offset slightly from the camp fire shape (rotation identical)
			m_pFireEffect.mPos = pmPos;
			// Adds 0.5 to the X and Z of the translation row; Update uses the same 0.5 centre when
			// it places the light.
			m_pFireEffect.mPos.M41 += 0.5f;
			m_pFireEffect.mPos.M43 += 0.5f;
		}
	}

	// *************************************************************************
	// CCampFire destructor
	// *************************************************************************
	~CCampFire()
	{
	}

	// *************************************************************************
	// CCampFire GetType
	// *************************************************************************
	public override EBackgroundPropType GetType()
	{
		return EBackgroundPropType.EBPT_CAMPFIRE;
	}

	// *************************************************************************
	// CCampFire update
	// *************************************************************************
	public override void Update(float fTimeDelta)
	{
		// Nothing moves while paused or when no light was created.
		if (!m_bPaused && m_pFireLight != null)
		{
			Vector3 vPos = new Vector3();

			Galbenor.LlMath.Matrix4GetTranslation(out vPos, ref m_mPos);
			// Each axis aims at a centre plus up to 0.5 of jitter either way. For example, the X
			// target ranges over the prop's X plus 0 to 1.
			vPos.X += 0.5f + Galbenor.LlMath.RandomSignedUnitFloat() * 0.5f;
			vPos.Y += 2.0f + Galbenor.LlMath.RandomSignedUnitFloat() * 0.5f;
			vPos.Z += 0.5f + Galbenor.LlMath.RandomSignedUnitFloat() * 0.5f;

			float fAttConstant = -Galbenor.LlMath.RandomUnitFloat();

			// Each new random target is blended with the previous value, weighted by 0.85, so the
			// light drifts instead of jumping each frame.
			m_pFireLight.m_fAttConstant = Galbenor.LlMath.LERPFloat(fAttConstant, m_pFireLight.m_fAttConstant, 0.85f);
			Galbenor.LlMath.Vector3Lerp(out m_pFireLight.m_vPosition, ref vPos, ref m_pFireLight.m_vPosition, 0.85f);
		}
	}

	// *************************************************************************
	// Pause
	// *************************************************************************
	public override void Pause(bool bPause)
	{
	}
};

}
