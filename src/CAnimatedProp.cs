using System;
using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin{

/// <summary>
/// nAnimCount must be at least 1 and no more than the length of anAnimHashes when a random
/// animation is picked.
/// </summary>
public class SAnimatedPropData
{
	public float			fWaitTime;					// Time to wait before playing an animation
	public float			fWaitTimeRandom;			// Maximum random wait time to add on to base wait time
	public uint				nWaitIdleAnimHash;			// Animation to play during idle time
	public uint				nAnimCount;					// Number of animations to randomly pick from and play
	public uint[]			anAnimHashes;				// The animation hashes to play when randomly picking
};

// *************************************************************************
// CAnimatedProp animated prop that plays random animations after a wait
// *************************************************************************
public class CAnimatedProp : CBackgroundProp
{
	protected SAnimatedPropData		m_pData;
	protected float					m_fTimer;
	protected bool					m_bPlayingAnim;

	// *************************************************************************
	// CAnimatedProp constructor: Starts the idle animation and the wait timer
	// *************************************************************************
	public CAnimatedProp(	SShape pShape,
							ref Matrix4 pmPos,
							CGridWorld pWorld,
							object pData)
	{
		Initialise(pShape, ref pmPos, pWorld);

		// This will play the idle animation anyway
		m_pData = (SAnimatedPropData)pData;

		// A hash of 0 means there is no idle animation, and the shape stays as it is during the
		// wait.
		if (m_pData.nWaitIdleAnimHash != 0)
		{
			m_nAnimChannel = m_pShape.PlayAnimation(m_pData.nWaitIdleAnimHash, (uint)EShapeAnimFlags.ESAF_LOOPED, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
		}

		// Wait range is fWaitTime to fWaitTime + fWaitTimeRandom; for example, 3 + 2 * 0.5 = 4
		// seconds.
		m_fTimer = m_pData.fWaitTime + m_pData.fWaitTimeRandom * LlMath.RandomUnitFloat();
		m_bPlayingAnim = false;
	}

	// *************************************************************************
	// CAnimatedProp GetType
	// *************************************************************************
	public override EBackgroundPropType GetType()
	{
		return EBackgroundPropType.EBPT_ANIMATED;
	}

	// *************************************************************************
	// CAnimatedProp update
	// *************************************************************************
	public override void Update(float fTimeDelta)
	{
		base.Update(fTimeDelta);

		if (!m_bPaused)
		{
			if (m_bPlayingAnim)
			{
				// Wait for animation to finish
				if (m_pShape.IsAnimationFinishing(m_nAnimChannel, 0.0f))
				{
					// Play idle
					if (m_pData.nWaitIdleAnimHash != 0)
					{
						m_nAnimChannel = m_pShape.PlayAnimation(m_pData.nWaitIdleAnimHash, (uint)EShapeAnimFlags.ESAF_LOOPED, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
					}
					m_fTimer = m_pData.fWaitTime + m_pData.fWaitTimeRandom * LlMath.RandomUnitFloat();
					m_bPlayingAnim = false;
				}
			}
			else
			{
				// And play a random animations
				m_fTimer -= fTimeDelta;

				if (m_fTimer < 0.0f)
				{
					// With nAnimCount 0 the modulo throws a divide-by-zero exception.
					uint nAnim = LlMath.Random() % m_pData.nAnimCount;
					// Options are 0, so the animation does not repeat and finishing ends the play
					// state.
					m_nAnimChannel = m_pShape.PlayAnimation(m_pData.anAnimHashes[ nAnim ], 0, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
					m_bPlayingAnim = true;
				}
			}
		}
	}
};

}
