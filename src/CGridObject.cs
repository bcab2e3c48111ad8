/*
 * Base class for an object that sits on one cell of a CGridWorld grid and draws one shape in the
 * world's render scene. Its position is a whole cell plus a fractional local offset.
 * UpdateShapePosition turns that position into a ground matrix, reshaped by the cell's surface
 * object, and hands the matrix to the shape. The constructor adds the shape to the scene, Delete
 * removes it, and SwitchShape swaps it in place. Most behaviour methods are neutral defaults for
 * subclasses to override, and the public m_pPrev and m_pNext links are only cleared here.
 */
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class CGridObject
	{
		protected CGridWorld						m_pWorld;
		
		protected uint								m_nHash;
		/// <summary>
		/// Whole-cell position: index 0 is X and index 1 is Z.
		/// </summary>
		protected int[]								m_anGridPos = new int[2];
		/// <summary>
		/// Fractional offset from the cell, using the same X/Z indexing; the moveable subclass sets
		/// it to plus or minus 1 when entering a new cell and eases it back to 0.
		/// </summary>
		protected float[]							m_afLocalOffset = new float[2];
		protected float								m_fPosY;
		public CGridObject							m_pPrev;
		public CGridObject							m_pNext;
		
		protected Galbenor.CShapeObject					m_pShape;
		protected Galbenor.SRenderSceneNode				m_pShapeSceneNode;
		public bool									m_bDead;
		public bool									m_bDisabled;
		
		protected EGridObjectUser					m_eUser = EGridObjectUser.EGOU_NONE;
		
		protected uint								m_nFilter;
		protected const uint						GRID_OBJECT_FILTER_DESTRUCTIBLE	= 1 << 10;	// Filter bits above EGridObjectFilter's
		protected const uint						GRID_OBJECT_FILTER_FREEZABLE	= 1 << 11;
		/// <summary>
		/// Cached ground transform rebuilt by UpdateRenderGroundPosition; its translation and Y
		/// axis feed GetRenderPosition and GetGroundNormal.
		/// </summary>
		protected Matrix4							m_mRenderGroundPos;
		
		protected uint								m_nID;
		
		/// <summary>
		/// When set, the next ground transform is scaled by 1.1 along Y.
		/// </summary>
		protected bool								m_bTouched = false;
		
		public CGridObject(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
		{
			m_pWorld = pWorld;
			m_nHash = nHash;
			m_pPrev = null;
			m_pNext = null;
			m_bDead = false;
			m_bDisabled = false;
			
			m_anGridPos[0] = nGridPosX;
			m_anGridPos[1] = nGridPosZ;
			m_afLocalOffset[0] = 0;
			m_afLocalOffset[1] = 0;
			m_fPosY = 0;
			
			m_nFilter = 0;
			
			m_nID = 0;
			
			// A type info without a shape falls back to the global missing-shape resource, so
			// m_pShape is set once construction finishes.
			if(pInfo.pShape != null)
			{
				m_pShape = new Galbenor.CShapeObject(pInfo.pShape, 4);
			}
			else
			{
				m_pShape = new Galbenor.CShapeObject(CResourceManager.g_ResourceManager.GetGlobalResources().pMissingShape, 4);
			}
			
			m_pShape.GetShapeObject().nPriorityBase = 70;
			
			// The shape is positioned before it is added to the scene, so it enters the scene
			// already carrying the ground transform.
			UpdateShapePosition();
			m_pShapeSceneNode = Galbenor.LlScene.LlRenderSceneAddShape(pWorld.GetRenderScene(), 1, m_pShape.GetShapeObject());
		}
		
		public virtual void Delete()
		{
			if(m_pShape != null)
			{
				// Removing the node and nulling both references makes a second Delete do nothing.
				Galbenor.LlScene.LlRenderSceneRemove(m_pShapeSceneNode);
				m_pShape = null;
				m_pShapeSceneNode = null;
			}
		}
		
		~CGridObject()
		{
		}

		public uint GetHash()
		{
			return m_nHash;
		}

		public int GetGridPosX()
		{
			return m_anGridPos[0];
		}

		public int GetGridPosZ()
		{
			return m_anGridPos[1];
		}

		public float GetLocalOffsetX()
		{
			return m_afLocalOffset[0];
		}

		public float GetLocalOffsetZ()
		{
			return m_afLocalOffset[1];
		}
		
		public virtual void GetWorldPosition(out Vector3 pvPosOut)
		{
			// Example: cell X 3, origin offset X -7.5 and local offset 0.25 give world X -4.25.
			pvPosOut.X = (float)m_anGridPos[0] + m_pWorld.GetOriginOffsetX() + m_afLocalOffset[0];
			pvPosOut.Y = m_fPosY;
			pvPosOut.Z = (float)m_anGridPos[1] + m_pWorld.GetOriginOffsetZ() + m_afLocalOffset[1];
		}
		
		public void GetRenderPosition(out Vector3 pvPosOut)
		{
			// Reads the translation of the cached matrix, so the result reflects the last
			// UpdateShapePosition, including any surface transform, and not the current offsets.
			Vector3 vTrans = m_mRenderGroundPos.AxisW;
			pvPosOut.X = vTrans.X;
			pvPosOut.Y = vTrans.Y;
			pvPosOut.Z = vTrans.Z;
		}
		
		public void GetGroundNormal(out Vector3 pvNormalOut)
		{
			// The Y axis of the cached matrix, after any surface transform, serves as the ground
			// normal.
			Vector3 vNormal = m_mRenderGroundPos.AxisY;
			pvNormalOut.X = vNormal.X;
			pvNormalOut.Y = vNormal.Y;
			pvNormalOut.Z = vNormal.Z;
		}
		
		public virtual EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_NONE;
		}

		public virtual void Update(float fTimeDelta)
		{
			UpdateShapePosition();
		}
		
		public virtual void Render()
		{
		}

		public virtual void Render2D()
		{
		}

		public virtual bool IsCollidable()
		{
			return true;
		}

		public virtual bool IsObstruction()
		{
			return true;
		}

		public virtual bool IsBreakable()
		{
			return false;
		}

		public virtual bool IsPickup()
		{
			return false;
		}
		
		public virtual bool IsMoving()
		{
			return false;
		}

		public virtual bool IsPushable()
		{
			return false;
		}
		
		public virtual bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			return false;
		}
		
		public virtual bool IsSquashable(EGridDir eSquashDir)
		{
			return false;
		}

		public virtual void Squash(CGridObject pSquashedBy, EGridDir eDir, uint nHitFlags = 0)
		{
		}

		public virtual void Hit(CGridObject pHitBy, EGridDir eDir, uint nFlags = 0)
		{
		}
		
		public virtual void Freeze(float fFrozenTime)
		{
		}

		public virtual void FallFromSky(float fStartY)
		{
		}

		public virtual int GetSquashMultiplier()
		{
			return 1;
		}

		public virtual uint GetNumberOfSquaresOccupied()
		{
			return 1;
		}
		
		/// <summary>
		/// A single-cell object ignores nIndex and reports its own cell.
		/// </summary>
		public virtual void GetOccupiedSquare(out int pnPosXOut, out int pnPosZOut, uint nIndex)
		{
			pnPosXOut = m_anGridPos[0];
			pnPosZOut = m_anGridPos[1];
		}

		public virtual bool IsPrimaryOccupiedSquare(int nPosX, int nPosZ, uint nDirFlags = 0, int nDist = 1)
		{
			// Each direction bit shifts the queried cell by nDist before the comparison: bits 1
			// and 2 move X down and up, and bits 4 and 8 move Z up and down. For example, (4,2)
			// with bit 2 and nDist 1 becomes (5,2), which matches only if this object's cell is
			// (5,2).
			if((nDirFlags & 1u) != 0)
			{
				nPosX -= nDist;
			}
			if((nDirFlags & 2u) != 0)
			{
				nPosX += nDist;
			}
			if((nDirFlags & 4u) != 0)
			{
				nPosZ += nDist;
			}
			if((nDirFlags & 8u) != 0)
			{
				nPosZ -= nDist;
			}

			return (m_anGridPos[0] == nPosX && m_anGridPos[1] == nPosZ);
		}

		public virtual CBasicEnemy GetBasicEnemy()
		{
			return null;
		}
		
		public virtual void UndoLastAction()
		{
		}
		
		public virtual void RewindState(uint nActionID)
		{
		}

		/// <summary>
		/// Sets the cell and offset without touching the shape; the change shows after the next
		/// UpdateShapePosition.
		/// </summary>
		public void Move(int nGridPosX, int nGridPosZ, float fOffsetX, float fOffsetZ)
		{
			m_anGridPos[0] = nGridPosX;
			m_anGridPos[1] = nGridPosZ;
			m_afLocalOffset[0] = fOffsetX;
			m_afLocalOffset[1] = fOffsetZ;
		}
		
		public uint PlaySoundEffect3D(Galbenor.SSoundEffect pEffect, bool bLooping, ref Vector3 pvMovingPos)
		{
			uint nChannel = 0;

			// Near-clip distance passed to every 3D play call below.
			float fNonUINearClip = 2;

			if(bLooping)
			{
				// For a looping sound, a non-zero pvMovingPos is passed as the source position
				// with its flag set; a zero vector means this object's world position is used
				// instead.
				if(pvMovingPos != Vector3.Zero)
				{
					Vector3 vVelocity = Vector3.Zero;
					nChannel = Galbenor.LlSound.PlayEffect3D(pEffect, ref pvMovingPos,
						true, ref vVelocity,
						true, fNonUINearClip, 1.0f, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0);
				}
				else
				{
					Vector3 vVelocity = Vector3.Zero;
					Vector3 vPos;
					GetWorldPosition(out vPos);
					
					nChannel = Galbenor.LlSound.PlayEffect3D(pEffect, ref vPos,
						false, ref vVelocity,
						true, fNonUINearClip, 1.0f, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0);
				}
			}
			else
			{
				// One-shot sounds play from the current world position with both boolean flags
				// cleared.
				Vector3 vVelocity = Vector3.Zero;
				Vector3 vPos;
				GetWorldPosition(out vPos);
				
				nChannel = Galbenor.LlSound.PlayEffect3D(pEffect, ref vPos,
					false, ref vVelocity,
					false, fNonUINearClip, 1.0f, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0);
			}
			
			return nChannel;
		}

		public uint PlaySoundEffect3D(Galbenor.SSoundEffect pEffect)
		{
			Vector3 vMovingPos = Vector3.Zero;
			return PlaySoundEffect3D(pEffect, false, ref vMovingPos);
		}
		
		public uint PlaySoundEffect3D(Galbenor.SSoundEffect pEffect, bool bLooping)
		{
			Vector3 vMovingPos = Vector3.Zero;
			return PlaySoundEffect3D(pEffect, bLooping, ref vMovingPos);
		}
		
		public void SetSoundEffectVolume(uint nChannel, Galbenor.SSoundEffect pEffect, float fVolume)
		{
		}
		
		public EGridObjectUser GetUser()
		{
			return m_eUser;
		}

		public void SetUser(EGridObjectUser eUser)
		{
			m_eUser = eUser;
		}

		public uint GetFilter()
		{
			return m_nFilter;
		}
		
		public uint GetID()
		{
			return m_nID;
		}

		public void SetID(uint nID)
		{
			m_nID = nID;
		}
		
		public void SetTouched(bool bTouched)
		{
			m_bTouched = bTouched;
		}
		
		public virtual bool CanMove(uint nMoveDir)
		{
			return false;
		}

		protected virtual void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();
			// The matrix is rebuilt first, so the shape receives this frame's position.
			m_pShape.SetPosition(ref m_mRenderGroundPos);
		}
		
		protected void UpdateRenderGroundPosition()
		{
			Vector3 vPos;
			GetWorldPosition(out vPos);
			
			// Starts again from identity plus the world position, so the surface transform and
			// touch scale from the previous frame do not build up.
			Galbenor.LlMath.Matrix4SetIdentity(out m_mRenderGroundPos);
			Galbenor.LlMath.Matrix4SetTranslation(ref m_mRenderGroundPos, ref vPos);

			// The surface of the object's own whole cell reshapes the matrix; with no surface, the
			// matrix stays a plain translation.
			CSurfaceObject pSurface = m_pWorld.GetGridSurfaceObject(m_anGridPos[0], m_anGridPos[1]);
			if(pSurface != null)
			{
				pSurface.TransformPointOnSurface(out m_mRenderGroundPos, ref m_mRenderGroundPos);
			}
			
			if(m_bTouched)
			{
				Galbenor.LlMath.Matrix4Scale(out m_mRenderGroundPos, ref m_mRenderGroundPos, 1.0f, 1.1f, 1.0f);
			}
		}
		
		/// <summary>
		/// Unlike Delete, this keeps m_pShapeSceneNode until it is overwritten below. The new shape
		/// gets the same fallback, priority and scene call as in the constructor.
		/// </summary>
		protected void SwitchShape(Galbenor.SShape pShape)
		{
			if(m_pShape != null)
			{
				Galbenor.LlScene.LlRenderSceneRemove(m_pShapeSceneNode);
				m_pShape = null;
			}
			
			if(pShape != null)
			{
				m_pShape = new Galbenor.CShapeObject(pShape, 4);
			}
			else
			{
				m_pShape = new Galbenor.CShapeObject(CResourceManager.g_ResourceManager.GetGlobalResources().pMissingShape, 4);
			}
			
			m_pShape.GetShapeObject().nPriorityBase = 70;
			
			UpdateShapePosition();
			m_pShapeSceneNode = Galbenor.LlScene.LlRenderSceneAddShape(m_pWorld.GetRenderScene(), 1, m_pShape.GetShapeObject());
		}
		
		protected void Disable()
		{
			m_bDisabled = true;
			// Hides every part of the shape; the object stays in the scene, and m_bDisabled is
			// only a flag for callers.
			m_pShape.EnableAllParts(false);
		}
	}
}
