/*
 * A single shared effect manager holding state for snow-step particles and a screen freeze effect.
 * The constructor only clears the resource, buffer and material references. The snow-step arrays
 * keep their default null values because no shown code assigns them.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class SEffectManagerResources
	{
		public Galbenor.SShape pSnowStepShape;
	}
}

namespace TelviLin
{
	#region Class: CEffectManager
	//-----------------------
	//-----------------------
	public class CEffectManager
	{
		#region Members
		/// <summary>
		/// Shared instance created when the type is first used; callers reach the manager through
		/// this field.
		/// </summary>
		public static CEffectManager	g_EffectManager = new CEffectManager();
		
		protected SEffectManagerResources 	m_pResources;
		
		//Particles
		//-----------------------
		protected Galbenor.CShapeObject[] m_apSnowSteps;
		/// <summary>
		/// Parallel to m_apSnowSteps: one animation handle for each snow-step shape.
		/// </summary>
		protected uint[] m_anSnowStepAnims;
		protected Galbenor.SRenderSceneNode[] m_apSnowStepsSceneNode;
		//-----------------------
		
		//Freeze Effect
		//-----------------------
		protected SRenderBlit2DBuffer	m_p2DTriBuffer;
		protected SMaterial				m_pFadeMaterial;

		/// <summary>
		/// Elapsed time of the current freeze effect.
		/// </summary>
		protected float					m_fFreezeEffectTimer;
		/// <summary>
		/// Full length of the freeze effect; StartFreezeEffect defaults it to one second.
		/// </summary>
		protected float					m_fFreezeEffectTotalTime;
		
		#endregion
	
		#region Constructor/Destructor
		//Initialise
		//-----------------------
		public CEffectManager()
		{
			m_pResources			= null;
			m_p2DTriBuffer			= null;
			m_pFadeMaterial			= null;
		}
		
		public void Initialise(SEffectManagerResources pResources)
		{

		}
		
		public void Terminate()
		{
		}
		#endregion

		#region Functions
		//Reset
		//-----------------------
		public void Reset()
		{

		}
		//-----------------------
		
		//Update
		//-----------------------
		public void Update(float fTimeDelta)
		{

		}
		//-----------------------

		//Render
		//-----------------------
		public void Render()
		{

		}
		//-----------------------
		
		//AddSnowStep
		//-----------------------
		public void AddSnowStep(ref Vector3 pvPos, Galbenor.SRenderSceneGraph pScene)
		{

		}
		//-----------------------

		//StartFreezeEffect
		//-----------------------
		public void StartFreezeEffect(float fTotalTime = 1.0f)
		{

		}
		//-----------------------
		#endregion
	};
	#endregion
}
