// Stand-in for the 3D model and shader helper library (there are no model files here: every model is blank and nothing is drawn).
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace TelviLin
{
	/// <summary>
	/// The shader program the 3D helpers draw with; its uniforms are kept in Parameters.
	/// </summary>
	public class BasicProgram : ShaderProgram
	{
		protected BasicParameters m_pParameters;

		// null parameters give the program a set of its own
		public BasicProgram(BasicParameters pParameters)
		{
			m_pParameters = pParameters != null ? pParameters : new BasicParameters();
		}

		public BasicParameters Parameters
		{
			get { return m_pParameters; }
		}
	}

	/// <summary>
	/// Matrices, lights, fog switch and lighting switch for BasicProgram. Keeps what is set.
	/// </summary>
	public class BasicParameters
	{
		protected BasicEnableMode	m_eEnabled;

		protected Matrix4			m_mProjection;
		protected Matrix4			m_mView;
		protected Matrix4[]			m_amWorld = new Matrix4[0];

		protected Vector3			m_vLightAmbient;
		protected Vector3			m_vLightDirection;
		protected Vector3			m_vLightDiffuse;
		protected Vector3			m_vLightSpecular;

		protected int				m_nPointLightCount;
		protected Vector3[]			m_avPointLightPosition = new Vector3[0];
		protected Vector3[]			m_avPointLightDiffuse = new Vector3[0];
		protected Vector3[]			m_avPointLightSpecular = new Vector3[0];
		protected Vector4[]			m_avPointLightFalloff = new Vector4[0];	// linear, constant, quadratic, radius

		public void Enable(BasicEnableMode eMode, bool bStatus)
		{
			if (bStatus)
				m_eEnabled |= eMode;
			else
				m_eEnabled &= ~eMode;
		}

		public bool IsEnabled(BasicEnableMode eMode)
		{
			return (m_eEnabled & eMode) == eMode;
		}

		public void SetProjectionMatrix(ref Matrix4 mProjection)
		{
			m_mProjection = mProjection;
		}

		public void SetViewMatrix(ref Matrix4 mView)
		{
			m_mView = mView;
		}

		public void SetWorldCount(int nCount)
		{
			Array.Resize(ref m_amWorld, nCount);
		}

		public void SetWorldMatrix(int nIndex, ref Matrix4 mWorld)
		{
			m_amWorld[nIndex] = mWorld;
		}

		public void SetLightAmbient(ref Vector3 vColour)
		{
			m_vLightAmbient = vColour;
		}

		public void SetLightDirection(ref Vector3 vDirection)
		{
			m_vLightDirection = vDirection;
		}

		public void SetLightDiffuse(ref Vector3 vColour)
		{
			m_vLightDiffuse = vColour;
		}

		public void SetLightSpecular(ref Vector3 vColour)
		{
			m_vLightSpecular = vColour;
		}

		// the light arrays grow to hold nCount point lights
		public void SetPointLightCount(int nCount)
		{
			m_nPointLightCount = nCount;
			if (m_avPointLightPosition.Length < nCount)
			{
				Array.Resize(ref m_avPointLightPosition, nCount);
				Array.Resize(ref m_avPointLightDiffuse, nCount);
				Array.Resize(ref m_avPointLightSpecular, nCount);
				Array.Resize(ref m_avPointLightFalloff, nCount);
			}
		}

		public void SetPointLightPosition(int nIndex, ref Vector3 vPosition)
		{
			m_avPointLightPosition[nIndex] = vPosition;
		}

		public void SetPointLightDiffuse(int nIndex, ref Vector3 vColour)
		{
			m_avPointLightDiffuse[nIndex] = vColour;
		}

		public void SetPointLightSpecular(int nIndex, ref Vector3 vColour)
		{
			m_avPointLightSpecular[nIndex] = vColour;
		}

		public void SetPointLightFalloff(int nIndex, float fLinear, float fConstant, float fQuadratic, float fRadius)
		{
			m_avPointLightFalloff[nIndex] = new Vector4(fLinear, fConstant, fQuadratic, fRadius);
		}

		// hands the parameters to the program's uniforms; the stand-in program has none, as nothing is drawn
		public void TouchProgram(BasicProgram pProgram)
		{
		}
	}

	/// <summary>
	/// One animation curve of a motion. A blank model has none.
	/// </summary>
	public class BasicFCurve
	{
	}

	/// <summary>
	/// One motion of a model: its curves and the frames it plays, in frames per second.
	/// </summary>
	public class BasicMotion
	{
		public BasicFCurve[]			FCurves = new BasicFCurve[0];
		public float					FrameStart;
		public float					FrameEnd;
		public float					FrameRate;
		public float					Frame;
		public BasicMotionRepeatMode	FrameRepeat;
	}

	/// <summary>
	/// A cache of loaded items by file name, emptied between game states.
	/// </summary>
	public class BasicPool<T>
	{
		protected Dictionary<string, T> m_aItems = new Dictionary<string, T>();

		public void Empty()
		{
			foreach (T pItem in m_aItems.Values)
			{
				IDisposable pDisposable = pItem as IDisposable;
				if (pDisposable != null)
					pDisposable.Dispose();
			}
			m_aItems.Clear();
		}
	}

	/// <summary>
	/// A model loaded from a model file, with its motions. No model format is read here: every
	/// model is blank, with no parts and no motions, and drawing it draws nothing.
	/// </summary>
	public class BasicModel
	{
		// Models and textures loaded from model files; the stand-in loads none, so both stay empty.
		public static BasicPool<BasicModel>	m_modelPool = new BasicPool<BasicModel>();
		public static BasicPool<Texture2D>	m_texturePool = new BasicPool<Texture2D>();

		// parts drawn since the count was last reset
		public static int DrawCalls;

		public BasicMotion[] Motions = new BasicMotion[0];

		protected string	m_strFilename;
		protected int		m_nIndex;
		protected int		m_nCurrentMotion = -1;
		protected Matrix4	m_mWorld = Matrix4.Identity;

		public BasicModel(string strFilename, int nIndex)
		{
			m_strFilename = strFilename;
			m_nIndex = nIndex;
		}

		// plays motion nIndex from its first frame (a blank model has no parts to blend)
		public void SetCurrentMotion(int nIndex, float fBlendTime)
		{
			m_nCurrentMotion = nIndex;
			Motions[nIndex].Frame = Motions[nIndex].FrameStart;
		}

		// moves the current motion on by fStep seconds: Cycle wraps to FrameStart, Hold stops at FrameEnd
		public void Animate(float fStep)
		{
			if (m_nCurrentMotion < 0 || m_nCurrentMotion >= Motions.Length)
				return;

			BasicMotion pMotion = Motions[m_nCurrentMotion];
			pMotion.Frame += pMotion.FrameRate * fStep;
			if (pMotion.Frame > pMotion.FrameEnd)
			{
				float fLength = pMotion.FrameEnd - pMotion.FrameStart;
				if (pMotion.FrameRepeat == BasicMotionRepeatMode.Cycle && fLength > 0.0f)
					pMotion.Frame = pMotion.FrameStart + (pMotion.Frame - pMotion.FrameStart) % fLength;
				else
					pMotion.Frame = pMotion.FrameEnd;
			}
		}

		// poses the parts from the current motion and the world matrix; a blank model has no parts
		public void Update()
		{
		}

		public void SetWorldMatrix(ref Matrix4 mWorld)
		{
			m_mWorld = mWorld;
		}

		// draws each part and counts it in DrawCalls; a blank model has no parts, so nothing is drawn
		public void Draw(GraphicsContext pContext, BasicProgram pProgram)
		{
		}
	}
}
