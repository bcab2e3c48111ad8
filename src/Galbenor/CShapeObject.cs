/*
 * Wraps a shape object created by the global resource manager and forwards animation, enable,
 * placement and speed calls to it. Node lookup does not query that object: GetNode picks one of
 * the static node tables below by the shape's hash, copies the entry whose node hash matches and,
 * by default, moves its translation into world space with the object's current position matrix.
 * Call SetPosition before a world-space GetNode, since the matrix is read at lookup time.
 */
using Sce.PlayStation.Core;

namespace Galbenor
{
	public class CShapeObject              
	{
		/// <summary>
		/// The wrapped instance; every method here reads or writes it, and GetShapeObject hands out
		/// this same reference.
		/// </summary>
		public SShapeObject	m_pObject;
		/// <summary>
		/// Static per-shape node tables shared by all instances: each entry gives a node hash, a
		/// rotation matrix, a translation relative to the shape origin and a visibility of 1.
		/// </summary>
		private static TelviLin.SShapeNodeCache[] SHP_Prop_OilCanBurner    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0xE33C5980, mRotation = Matrix4.Identity, vTranslation = new Vector3(-0.00085235f, 0.95385045f, -0.0067455f  ), fVisibility = 1.0f }
		};
		private static TelviLin.SShapeNodeCache[] SHP_Prop_TruckLight    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0x4D650479, mRotation = Matrix4.Identity, vTranslation = new Vector3(-0.00062017f, 0.51228917f, -0.55558336f ), fVisibility = 1.0f }
		};
		/// <summary>
		/// The rotation comes from a unit quaternion, here -90 degrees about X, converted to a
		/// matrix once when the static fields are initialised.
		/// </summary>
		private static TelviLin.SShapeNodeCache[] SHP_Prop_BoatLight_Type1_R    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0xCD22CBE0, mRotation = new Quaternion(-0.70710677f, 0, 0, 0.70710677f).ToMatrix4(), vTranslation = new Vector3( 0.00585234f, -0.39832842f, -0.27615595f), fVisibility = 1.0f }
		};
		/// <summary>
		/// Uses the same node hash as the Type1 table but a different rotation and offset, so the
		/// result depends on which table the shape hash selects.
		/// </summary>
		private static TelviLin.SShapeNodeCache[] SHP_Prop_BoatLight_Type2    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0xCD22CBE0, mRotation = new Quaternion(-0.00000003f, 0.70710677f, -0.70710677f, -0.00000003f).ToMatrix4(), vTranslation = new Vector3(-0.00015152f,  0.44805074f,  0.00757573f), fVisibility = 1.0f }
		};
		private static TelviLin.SShapeNodeCache[] SHP_Env_IceTruck    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0x4DDDC7CC, mRotation = Matrix4.Identity, vTranslation = new Vector3( 2.5163994f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0x4DDDC7CF, mRotation = Matrix4.Identity, vTranslation = new Vector3( 6.543477f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xECC14E28, mRotation = Matrix4.Identity, vTranslation = new Vector3(-11.406047f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9CD, mRotation = Matrix4.Identity, vTranslation = new Vector3( 16.932758f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9CE, mRotation = Matrix4.Identity, vTranslation = new Vector3( 20.772564f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9CF, mRotation = Matrix4.Identity, vTranslation = new Vector3( 37.92311f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9C8, mRotation = Matrix4.Identity, vTranslation = new Vector3( 41.74687f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
		};
		/// <summary>
		/// Reuses most IceTruck node hashes with X shifted by about -25.02, e.g. 0x4DDDC7CF moves
		/// from 6.543477 to -18.479559; Y and Z match the IceTruck table.
		/// </summary>
		private static TelviLin.SShapeNodeCache[] SHP_Env_IceTruck_Trailer    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0x4DDDC7CF, mRotation = Matrix4.Identity, vTranslation = new Vector3(-18.479559f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xECC14E28, mRotation = Matrix4.Identity, vTranslation = new Vector3(-36.429085f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9CD, mRotation = Matrix4.Identity, vTranslation = new Vector3( -8.090277f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9CE, mRotation = Matrix4.Identity, vTranslation = new Vector3( -4.2504716f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9CF, mRotation = Matrix4.Identity, vTranslation = new Vector3( 12.900076f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xFFDCC9C8, mRotation = Matrix4.Identity, vTranslation = new Vector3( 16.723833f, -2.3589082f, 0.5938885f), fVisibility = 1.0f },
		};
		private static TelviLin.SShapeNodeCache[] SHP_Block_Dynamite    	=
		new TelviLin.SShapeNodeCache[]
		{
			new TelviLin.SShapeNodeCache() { nHash = 0xD78ACB20, mRotation = Matrix4.Identity, vTranslation = new Vector3( 0.05920732f, 0.9162658f, 0.3332493f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xD78ACB23, mRotation = Matrix4.Identity, vTranslation = new Vector3( 0.32434404f, 1.0620177f, 0.07000467f), fVisibility = 1.0f },
			new TelviLin.SShapeNodeCache() { nHash = 0xD78ACB22, mRotation = Matrix4.Identity, vTranslation = new Vector3(-0.28014815f, 0.9582579f, -0.1564968f), fVisibility = 1.0f },
		};
		public CShapeObject(SShape pShape, uint nAnimChannels = 1)              
		{
			// The instance is created here, so m_pObject is set before any other method can run.
			m_pObject = TelviLin.CResourceManager.g_ResourceManager.CreateShapeObject(pShape);
		}
		public uint PlayAnimation(uint nAnimationHash, uint nFlags = 0, float fSpeed = 1.0f, float fBlend = 1.0f, float fBlendIn = 0, float fBlendOut = 0, uint nFromBoneHash = uint.MaxValue, uint nUsingMorphs = uint.MaxValue)              
		{
			// Only bit 0 of nFlags reaches PlayAnim, as a bool: nFlags 3 gives true, 2 gives
			// false. fSpeed and fBlendIn follow it, and PlayAnim's result is returned unchanged.
			return m_pObject.PlayAnim(nAnimationHash, !((nFlags & 1) == 0), fSpeed, fBlendIn);
		}
		public void EnableAllParts(bool bEnable)              
		{
			// One flag for the whole object, not a per-part setting.
			m_pObject.bEnabled = bEnable;
		}
		public bool IsAnimationFinishing(uint nChannelID, float fTime = 0)              
		{
			// The channel ID is passed through unchanged, unlike SetAnimationSpeed, which shifts
			// it down by one.
			return m_pObject.IsFinishing(nChannelID, fTime);
		}
		public void SetPosition(ref Matrix4 pPosition)               
		{
			// Copies the matrix into the object; GetNode reads this field for its world-space
			// step.
			m_pObject.mPosition = pPosition;
		}
		public SShapeObject GetShapeObject()              
		{
			
			return m_pObject;
		}
		public void SetAnimationSpeed(uint nChannelID, float fSpeed)              
		{
			// Channel IDs here start at 1: 0 returns at once, 1 becomes underlying channel 0, 2
			// becomes 1.
			if (nChannelID==0) return ;
			nChannelID--;
			m_pObject.SetAnimationSpeed(nChannelID, fSpeed);
		}
		/// <summary>
		/// Fills pNode from the static table for this object's shape; it uses nothing from the
		/// object except its shape hash and, in world space, its position.
		/// </summary>
		public bool GetNode(out TelviLin.SShapeNodeCache pNode, uint nNodeHash, bool bWorldSpace = true)               
		{
			pNode = new TelviLin.SShapeNodeCache();
			TelviLin.SShapeNodeCache[] pNodes = null;
			// The shape's hash chooses one node table; each case maps one hash to one table.
			switch(m_pObject.pShape.nShapeHash)
			{
				case 0x647EC36: pNodes = SHP_Env_IceTruck; break;
				case 0xA01E5472: pNodes = SHP_Env_IceTruck_Trailer; break;
				case 0xF122AB35: pNodes = SHP_Prop_TruckLight; break;
				case 0xEC46A6FA: pNodes = SHP_Prop_OilCanBurner; break;
				case 0x51BE5D6B: pNodes = SHP_Block_Dynamite; break;
				case 0x637E623F: pNodes = SHP_Prop_BoatLight_Type1_R; break;
				case 0x593D09E3: pNodes = SHP_Prop_BoatLight_Type2; break;
			}
			bool bFound = false;
			// Linear search: the first entry with a matching hash is copied field by field and the
			// loop stops. If none matches, pNode keeps the default values set above.
			foreach (TelviLin.SShapeNodeCache node in pNodes)
			{
				if (node.nHash == nNodeHash)
				{
					pNode.fVisibility = node.fVisibility;
					pNode.mRotation = node.mRotation;
					pNode.nHash = node.nHash;
					pNode.vTranslation = node.vTranslation;
					bFound = true;
					break;
				}
			}
			// Passes the copied translation and mPosition to LlMath.Matrix4TransformVector3Point
			// and writes the result back into the translation; rotation and visibility stay as in
			// the table.
			if (bWorldSpace)
			{
				LlMath.Matrix4TransformVector3Point(out pNode.vTranslation, pNode.vTranslation, m_pObject.mPosition);
			}
			return true;
		}
	}
}
