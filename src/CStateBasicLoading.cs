/*
 * Loading state that waits one frame, requests a resource block from CResourceManager, then polls
 * it each frame and changes to the stored next state once the block is loaded. Initiailse sets the
 * block and the next state on the shared static instance before the state is entered. When the
 * loaded block is ERBID_EU_FRONT_END, the state switches to ERBID_FRONT_END and changes to itself.
 * The state machine then ends and begins it again, so OnBegin re-arms the delay and the second
 * block loads before moving on.
 */
namespace TelviLin 
{
	public class CStateBasicLoading : Galbenor.CGameState
	{     
		public CStateBasicLoading ()
		{
	        m_nResourceBlockID   = -1;
			m_pNextState = null;
			m_cClearColour = new Galbenor.Colour ( 0x00, 0x00, 0x00 );
		}

		public void Initiailse ( int nResourceBlockID, Galbenor.CGameState pNextState )
		{
	        m_nResourceBlockID   = nResourceBlockID;
			m_pNextState = pNextState;
			m_cClearColour = new Galbenor.Colour ( 0x00, 0x00, 0x00 );
		}


		//******************************************************
		
		protected override bool OnBegin ()
		{
			base.OnBegin ();
			
			// due to queue during scene changes - add a wait
			m_nBlockRequestDelay = 1;
			
			m_fTimer = 0;
			
			return ( true );
		}
		

		protected override void OnEnd ()
		{
			base.OnEnd ();
		}
		

		
		
		protected override void OnUpdate ()
		{
			base.OnUpdate ();
			
			m_fTimer += Galbenor.LlSystem.GetTimeDelta();
	 		
	 		// OnBegin sets the delay to 1, so the first update counts down to 0 and makes the
	 		// request, and loading is only polled from the following update.
	 		if ( m_nBlockRequestDelay > 0 )
	 		{
	 			m_nBlockRequestDelay--;
	 			if ( m_nBlockRequestDelay == 0 )
	 			{
					CResourceManager.g_ResourceManager.RequestResourceBlock ( (EResourcesBlockID) m_nResourceBlockID );
				}
			}
			else if ( CResourceManager.g_ResourceManager.IsResourceBlockLoaded ( (EResourcesBlockID) m_nResourceBlockID ) == true )
			{
				// we've completed so go straight into the synchronous access phase
				// for the next resoure block
				if ( m_nResourceBlockID == (int)EResourcesBlockID.ERBID_EU_FRONT_END )
				{
					m_nResourceBlockID = (int)EResourcesBlockID.ERBID_FRONT_END;
					Galbenor.CGameState.LlStateMachineChangeState ( this );
				}
				else
				{
					Galbenor.CGameState.LlStateMachineChangeState ( m_pNextState );
				}
			}
		}

		
		protected override void OnRender ()
		{
		}

		protected int m_nResourceBlockID;
		
		// state to change to
		protected Galbenor.CGameState m_pNextState;
		
		// Rendering
		protected SRenderBlit2DBuffer m_p2DTriBuffer;

		protected float	m_fTimer;
		
		protected Galbenor.Colour m_cClearColour;
		protected int m_nBlockRequestDelay;

		
		public static CStateBasicLoading g_cStateCStateBasicLoading = new CStateBasicLoading ();
	};
}
