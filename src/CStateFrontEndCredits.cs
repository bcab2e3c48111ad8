/*
 * Front-end state that shows the credits UI scene and, when that scene raises its end event, fades
 * to the state that SetNextState last stored. OnBegin reuses the scene cached under the "credits"
 * key, or creates and registers one, then subscribes to its end event and makes it the active UI
 * scene.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.UI;

using Sce.PlayStation.HighLevel.GameEngine2D.Base;

using Galbenor ;


namespace TelviLin
{
    public class CStateFrontEndCredits : CStateFrontEnd
    {
        /// <summary>
        /// Target of the fade when the credits end; it stays null unless SetNextState runs before
        /// then.
        /// </summary>
        protected Galbenor.CGameState m_pReturnState;
        protected CreditsScene m_scene = null;
		
		public static CStateFrontEndCredits g_cStateCStateFrontEndCredits = new CStateFrontEndCredits();

        public CStateFrontEndCredits() { }

        public void SetNextState( CGameState pState )
        {
            m_pReturnState = pState;
        }

        protected override bool OnBegin()
        {
            m_bHandlesOwnMusic = true;
            base.OnBegin();
            
            // only ready to create one of these
            m_scene = AppMain.GetUIScene("credits") as CreditsScene;
            // A single scene instance is cached, so every later run reuses the one registered
            // here.
            if (m_scene == null)
            {
                m_scene = new CreditsScene();
            	AppMain.AddUIScene("credits", m_scene);
            }
        	
            m_scene.OnCreditsEnd += this.onCreditsEnd;
        	UISystem.SetScene(m_scene);

            return true;
        }

        protected void onCreditsEnd(object sender, EventArgs e)
        {
        	// OnBegin subscribes again on every run against the same cached scene, so
        	// unsubscribing here keeps each run to one handler call.
        	m_scene.OnCreditsEnd -= this.onCreditsEnd;
            FadeOutToState(m_pReturnState, false);       
        }

        protected override void OnEnd()
        {
            base.OnEnd();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }
    }
}
