using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin{
/// <summary>
/// Extra data for a damageable prop: the damaged shape hash and the effect to play on damage.
/// </summary>
public class SDamageablePropData : SBackgroundPropOptionalData
{
	public uint					nDamagedShapeHash;			// An alternate mesh to display when damaged permanently
	public SParticleEffect		pExplodeEffect;				// Effect to play when damaged
};

// *************************************************************************
// CDamageableProp prop that can be damaged
// *************************************************************************
public class CDamageableProp : CBackgroundProp
{
	protected SDamageablePropData		m_pDamageablePropData;			// See top of class.
	protected bool						m_bDamaged;						// Is the barrel currently damaged?

	// *************************************************************************
	// Damagable prop (currently only used as a barrel):
	// ************************************************************************
	public CDamageableProp(SShape pShape, ref Matrix4 pmPos, CGridWorld pWorld, object pData) :
		base(pShape, ref pmPos, pWorld, pData)
	{
	}

	// *************************************************************************
	// CDamageableProp GetType
	// *************************************************************************
	public override EBackgroundPropType GetType()
	{
		return EBackgroundPropType.EBPT_DAMAGEABLE;
	}

	// *************************************************************************
	// Damage
	// *************************************************************************
	public void Damage()
	{
	}

	// *************************************************************************
	// IsDamaged
	// *************************************************************************
	public bool IsDamaged()
	{
		return m_bDamaged;
	}
};

}
