/*
 * Places a shape in a grid world's render scene as a background prop and keeps it sitting on the
 * ground. Construction creates the shape object and adds it to the scene; when optional data is
 * given, it also starts an idle animation and attaches effects and lights. Unless the prop is
 * paused, Update re-snaps the shape to the surface of its grid cell and drives the attachments.
 * Props chain into a singly linked list through SetNext and Next, and Delete takes the shape out
 * of the scene.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SBackgroundPropInfo
	{
		public uint nShapeHash;
		public uint nType;
		public object pData;
	}

	public class SBackgroundPropOptionalData
	{
		/// <summary>
		/// Zero means no idle animation is started.
		/// </summary>
		public uint nIdleAnimHash;
		public SAttachedEffectsInfo pEffects;
		public SAttachedLightsInfo pLights;
	}

	public class CBackgroundProp
	{
		protected CGridWorld m_pWorld;
		protected Galbenor.CShapeObject m_pShape;
		protected Galbenor.SRenderSceneNode m_pShapeSceneNode;
		/// <summary>
		/// Unsnapped placement; each Update derives the on-surface position from it and leaves it
		/// unchanged.
		/// </summary>
		protected Matrix4 m_mPos;
		protected bool m_bPaused;
		/// <summary>
		/// Zero when no idle animation was started, which makes Pause skip the animation speed
		/// change.
		/// </summary>
		protected uint m_nAnimChannel;
		protected CAttachedEffects m_pEffects;
		protected CAttachedLights m_pLights;
		/// <summary>
		/// Link to the next prop in a list kept by the caller; null ends the list.
		/// </summary>
		protected CBackgroundProp m_pNext;

		public CBackgroundProp()
		{
			m_pWorld = null;
			m_pShape = null;
			m_pShapeSceneNode = null;
			m_bPaused = false;
			m_nAnimChannel = 0;
			m_pEffects = null;
			m_pLights = null;
			m_pNext = null;
		}

		public CBackgroundProp(Galbenor.SShape pShape, ref Matrix4 pmPos, CGridWorld pWorld) 
		{
			Initialise(pShape, ref pmPos, pWorld);
		}

		public CBackgroundProp(Galbenor.SShape pShape, ref Matrix4 pmPos, CGridWorld pWorld, object pData) 
		{
			Initialise(pShape, ref pmPos, pWorld);

			if (pData != null)
			{
				// Any object other than SBackgroundPropOptionalData throws an InvalidCastException
				// here.
				SBackgroundPropOptionalData pOptData = (SBackgroundPropOptionalData)pData;

				// Anims
				if (pOptData.nIdleAnimHash != 0)
				{
					m_nAnimChannel = m_pShape.PlayAnimation(pOptData.nIdleAnimHash, 1, 1.0f, 1.0f, 0, 0, uint.MaxValue, uint.MaxValue);
				}

				// Effect
				if (pOptData.pEffects != null)
				{
					m_pEffects = new CAttachedEffects(m_pShape, pOptData.pEffects, 2);
				}

				// Light
				if (pOptData.pLights != null)
				{
					m_pLights = new CAttachedLights(m_pShape, pOptData.pLights, m_pWorld.GetRenderScene());
				}
			}
		}

		/// <summary>
		/// Removes the scene node first so the shape stops drawing, then drops every reference.
		/// Update and GetPosition both need the shape, so they can't be used on a deleted prop.
		/// </summary>
		public virtual void Delete()
		{
			// Remove the node from the scene, for safety.
			// Anything references to m_pShapeSceneNode now must check for null and not crash
			if(this.m_pShapeSceneNode != null)
			{
				Galbenor.LlScene.LlRenderSceneRemove(this.m_pShapeSceneNode);
				m_pShapeSceneNode = null;
			}

			// The shape is not deleted here; it is left to the garbage collector.
			// this line is kind of equivalent to delete
			if(this.m_pShape != null)
			{
				m_pShape = null;
			}

			// much the same for these
			if(this.m_pEffects != null)
			{
				m_pEffects = null;
			}

			if(this.m_pLights != null)
			{
				m_pLights = null;
			}
		}

		~CBackgroundProp() 
		{
		}

		/// <summary>
		/// Has the same signature as object.GetType and hides it, so this enum version is reached
		/// only through a reference typed as a prop.
		/// </summary>
		public virtual EBackgroundPropType GetType()
		{
			return EBackgroundPropType.EBPT_NORMAL;
		}

		public virtual void Update(float fTimeDelta)
		{
			if (!m_bPaused)
			{
				// Reposition to the current ground hight
				int nGridX = (int)m_mPos.AxisW.X;
				int nGridZ = (int)m_mPos.AxisW.Z;
				// A cell with no surface object leaves the shape where it last was.
				CSurfaceObject pSurface = m_pWorld.GetGridSurfaceObject(nGridX, nGridZ);
				if (pSurface != null)
				{
					Matrix4 mPos;
					// Snapping starts from the stored m_mPos each frame, not from the last snapped
					// position.
					pSurface.TransformPointOnSurface(out mPos, ref m_mPos);
					m_pShape.SetPosition(ref mPos);
				}

				if (m_pEffects != null)
					m_pEffects.UpdatePositions();

				if (m_pLights != null)
					m_pLights.Update(fTimeDelta);
			}
		}

		/// <summary>
		/// Stores the flag for Update, then pauses or resumes the attached effects and the idle
		/// animation; a resumed animation runs at speed 1.
		/// </summary>
		public virtual void Pause(bool bPause)
		{
			m_bPaused = bPause;

			if (m_pEffects != null)
				m_pEffects.Pause(bPause);

			if (m_pShape != null && m_nAnimChannel != 0)
			{
				if (bPause)
				{
					m_pShape.SetAnimationSpeed(m_nAnimChannel, 0.0f);
				}
				else
				{
					m_pShape.SetAnimationSpeed(m_nAnimChannel, 1.0f);
				}
			}
		}

		public void GetPosition(out Vector3 pvPos)
		{
			// Reads the translation of the shape's current matrix, which after an Update is the
			// surface-snapped position.
			Galbenor.LlMath.Matrix4GetTranslation(out pvPos, ref m_pShape.GetShapeObject().mPosition);
		}

		public CBackgroundProp Next()
		{
			return m_pNext;
		}

		public void SetNext(CBackgroundProp pNext)
		{
			m_pNext = pNext;
		}

		/// <summary>
		/// Shared by the constructors. It clears effects and lights, so the optional-data
		/// constructor attaches them only after calling it.
		/// </summary>
		protected void Initialise(Galbenor.SShape pShape, ref Matrix4 pmPos, CGridWorld pWorld) 
		{
			m_pWorld = pWorld;
			m_pNext = null;
			m_mPos = pmPos;
			m_bPaused = false;

			// Initialize the shape object.
			if (pShape != null)
			{
				// A null shape is replaced by the global missing-shape resource below, so m_pShape
				// is never null after this.
				m_pShape = new Galbenor.CShapeObject(pShape, 2);
			}
			else
				m_pShape = new Galbenor.CShapeObject(CResourceManager.g_ResourceManager.GetGlobalResources().pMissingShape, 2);

			m_pShape.GetShapeObject().nPriorityBase = (uint)Galbenor.ERenderPriorities.ERP_ENVIRONMENT;
			m_pShape.SetPosition(ref pmPos);
			// Delete uses this scene node to take the shape back out of the scene.
			m_pShapeSceneNode = Galbenor.LlScene.LlRenderSceneAddShape(m_pWorld.GetRenderScene(), 1, m_pShape.GetShapeObject());
			m_pEffects = null;
			m_pLights = null;
		}
	}
}
