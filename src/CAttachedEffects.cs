/*
 * Builds one particle effect per configured attachment and keeps each placed on its node of a
 * shape object. The constructor fills m_apEffects in step with m_pInfo.aEffects, so index N of one
 * always pairs with index N of the other. A slot is left null when the entry has no effect or its
 * node is not found. UpdatePositions, the enable and pause methods and GetEffect all walk that
 * shared array and skip the null slots. The finalizer destroys the effects that were created.
 */
using Sce.PlayStation.Core;

namespace TelviLin{
public class SAttachedLightsInfo
{
	public uint					nLightCount;
	public SAttachedLight[]		aLights;
};

/// <summary>
/// One attachment entry: nHash names the shape node to follow, pPFX is the effect to create, and
/// nFlags is tested against EAttachedEffectFlags bits.
/// </summary>
public class SAttachedEffect
{
	public uint						nHash;
	public Galbenor.SParticleEffect 	pPFX;
	public uint						nFlags;
};

public class SAttachedEffectsInfo
{
	/// <summary>
	/// nEffectCount bounds every loop in CAttachedEffects, so aEffects must hold at least that many
	/// entries.
	/// </summary>
	public uint					nEffectCount;
	public SAttachedEffect[]	aEffects;
};

// ****************************************************************************
// CAttachedEffects. Controls particle effects attached to a displayed shape
// ****************************************************************************
public class CAttachedEffects
{
	private enum EAttachedEffectFlags
	{
		EAEF_NONE = 0,
		EAEF_USE_ORIENTATION = 1,
	};

	public SAttachedEffectsInfo				m_pInfo;
	public Galbenor.CShapeObject				m_pShapeObject;
	/// <summary>
	/// Slots are null for entries that were skipped; the array itself is null when there is no info
	/// or the count is zero.
	/// </summary>
	public Galbenor.SParticleEffectObject[]		m_apEffects;

	// ****************************************************************************
	// Constructor. Intialise attached effects
	// ****************************************************************************
	public CAttachedEffects(Galbenor.CShapeObject pShapeObject, SAttachedEffectsInfo pInfo, uint nParticleGroup)
	{
		m_pShapeObject = pShapeObject;
		m_pInfo = pInfo;

		// Create effects
		if (m_pInfo != null && m_pInfo.nEffectCount != 0)
		{
			m_apEffects = new Galbenor.SParticleEffectObject[ m_pInfo.nEffectCount ];

			for (uint nIndex = 0; nIndex < m_pInfo.nEffectCount; ++nIndex)
			{
				SAttachedEffect pEffect = m_pInfo.aEffects[nIndex];
				SShapeNodeCache pCache;

				// An effect is created only when both the effect template and the node exist;
				// otherwise the slot stays null and every later loop passes over it.
				if (pEffect.pPFX != null && m_pShapeObject.GetNode(out pCache, pEffect.nHash, true))
				{
					m_apEffects[ nIndex ] = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), pEffect.pPFX);
					// The starting position is the node's translation only; orientation is applied
					// later in UpdatePositions.
					Galbenor.LlMath.Matrix4SetTranslation(ref m_apEffects[ nIndex ].mPos, ref pCache.vTranslation);
					m_apEffects[ nIndex ].nGroup = nParticleGroup;
				}
				else
				{
					m_apEffects[ nIndex ] = null;
				}
			}
		}
	}

	// ****************************************************************************
	// Destructor. Shutdown attached effects
	// ****************************************************************************
	~CAttachedEffects()
	{
		if (m_apEffects != null)
		{
			// Each created effect is handed back to the particle system and its slot cleared.
			for (uint nIndex = 0; nIndex < m_pInfo.nEffectCount; ++nIndex)
			{
				if (m_apEffects[ nIndex ] != null)
				{
					Galbenor.LlParticleSystem.DestroyEffect(m_apEffects[ nIndex ]);
					m_apEffects[ nIndex ] = null;
				}
			}

			m_apEffects = null;
		}
	}

	// ****************************************************************************
	// Update the effects to the current shape/prop nodes
	// ****************************************************************************
	public void UpdatePositions()
	{
		if (m_apEffects != null)
		{
			Matrix4			mRot;

			Galbenor.LlMath.Matrix4SetIdentity(out mRot);
			// This quarter turn (pi/2) is built once per call and applied to every effect that
			// uses orientation.
			Galbenor.LlMath.Matrix4SetRotation(ref mRot, 0, 0, 1.5707964f);

			for (uint nIndex = 0; nIndex < m_pInfo.nEffectCount; ++nIndex)
			{
				if (m_apEffects[ nIndex ] != null)
				{
					SAttachedEffect pEffect = m_pInfo.aEffects[nIndex];

					SShapeNodeCache pCache;
					// The node's transform is read again on each call so the effect follows it; if
					// the node is not found, the effect keeps its last position.
					if (m_pShapeObject.GetNode(out pCache, pEffect.nHash, true))
					{
						Galbenor.LlMath.Matrix4SetTranslation(ref m_apEffects[ nIndex ].mPos, ref pCache.vTranslation);

						if ((pEffect.nFlags & (uint)EAttachedEffectFlags.EAEF_USE_ORIENTATION) != 0)
						{
							// Starts from the node's rotation but keeps the translation just
							// written, through AxisW, then premultiplies by the quarter-turn
							// matrix.
							Matrix4 mPos = pCache.mRotation;
							mPos.AxisW = m_apEffects[ nIndex ].mPos.AxisW;
							Galbenor.LlMath.Matrix4Multiply(out mPos, ref mRot, ref mPos);
							m_apEffects[ nIndex ].mPos = mPos;
						}
					}
				}
			}
		}
	}

	// ****************************************************************************
	// Enable/disable all effects with a given hash
	// ****************************************************************************
	public void EnableEffect(uint nHashID, bool bEnable, int nIndex = -1)
	{
		if (m_apEffects != null)
		{
			// nIdx counts only matching effects, so nIndex picks the nth match. For example, with
			// hashes A, B, A and nIndex 1, only the third entry is changed; -1 changes every
			// match.
			int		nIdx = 0;

			for (uint nEffect = 0; nEffect < m_pInfo.nEffectCount; ++nEffect)
			{
				if (m_apEffects[ nEffect ] != null &&
					m_pInfo.aEffects[ nEffect ].nHash == nHashID)
				{
					if (nIndex == -1 || nIdx == nIndex)
					{
						Galbenor.LlParticleSystem.EnableEffect(m_apEffects[ nEffect ], bEnable);
					}

					++nIdx;
				}
			}
		}
	}

	// ****************************************************************************
	// Enable/disable all effects
	// ****************************************************************************
	public void EnableAllEffects(bool bEnable)
	{
		if (m_apEffects != null)
		{
			for (uint nEffect = 0; nEffect < m_pInfo.nEffectCount; ++nEffect)
			{
				if (m_apEffects[ nEffect ] != null)
				{
					Galbenor.LlParticleSystem.EnableEffect(m_apEffects[ nEffect ], bEnable);
				}
			}
		}
	}

	// ****************************************************************************
	// Pause all effect's emitters
	// ****************************************************************************
	public void Pause(bool bPause)
	{
		if (m_apEffects != null)
		{
			for (uint nEffect = 0; nEffect < m_pInfo.nEffectCount; ++nEffect)
			{
				if (m_apEffects[ nEffect ] != null)
				{
					if (bPause)
					{
						// Pausing sets or clears the paused flag on the effect's emitters; the
						// effect object itself is kept.
						Galbenor.LlParticleSystem.SetEffectEmitterFlag(m_apEffects[ nEffect ], (uint)Galbenor.EParticleEmitterFlags.EPEF_PAUSED);					
					}
					else
					{
						Galbenor.LlParticleSystem.ClearEffectEmitterFlag(m_apEffects[ nEffect ], (uint)Galbenor.EParticleEmitterFlags.EPEF_PAUSED);					
					}
				}
			}
		}
	}

	// ****************************************************************************
	// Get an effect's object by the hashID of it's node.
	// ****************************************************************************
	public Galbenor.SParticleEffectObject GetEffect(uint nHashID)
	{
		if (m_apEffects != null)
		{
			for (uint nEffect = 0; nEffect < m_pInfo.nEffectCount; ++nEffect)
			{
				if (m_apEffects[ nEffect ] != null &&
					m_pInfo.aEffects[ nEffect ].nHash == nHashID)
				{
					// Only the first non-null effect whose node hash matches is returned.
					return m_apEffects[ nEffect ];
				}
			}
		}

		return null;
	}
};

}//namespace
