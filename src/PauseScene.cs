using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

using Sce.PlayStation.Core.Audio;

namespace TelviLin
{
	public partial class PauseScene : Scene
	{
		//HUD text object for buttons 
		Button 					m_pSelectedButton;

		//effects fade out, or no fadeout
		bool 					m_bNoFade;

		public PauseScene ()
		{
			// InitializeWidget builds the widgets with their own fonts, and SetWidgetLayout marks
			// every button visible. So the shared UI font and the hiding below must both come
			// after this call.
			InitializeWidget ();
			
			HelpOptionsbutton.TextFont = AppMain.GetUIFont();
			ResumeButton.TextFont = AppMain.GetUIFont();
			QuitButton.TextFont = AppMain.GetUIFont();
			RestartStageButton.TextFont = AppMain.GetUIFont();
			
			//hide all buttons until transition in is complete.
			ResumeButton.Visible = false;
			RestartStageButton.Visible = false;
			HelpOptionsbutton.Visible = false;
			QuitButton.Visible = false;
			
			// Shown fires each time this scene becomes current, including when the help/options
			// scene is popped back to it. The slide-in therefore replays on every return.
			Shown += SceneOnShown;
		}
		

		/// <summary>
		/// Add and Remove must stay paired. A second Add without a Remove subscribes twice, and one
		/// tap would then run the handler twice.
		/// </summary>
		void AddButtonActions()
		{
			ResumeButton.ButtonAction += OnButtonPressed;
			RestartStageButton.ButtonAction += OnButtonPressed;
			HelpOptionsbutton.ButtonAction += OnHelpOptionsButtonPressed;
			QuitButton.ButtonAction += OnButtonPressed;
		}
		
		void RemoveButtonActions()
		{
			ResumeButton.ButtonAction -= OnButtonPressed;
			RestartStageButton.ButtonAction -= OnButtonPressed;
			HelpOptionsbutton.ButtonAction -= OnHelpOptionsButtonPressed;
			QuitButton.ButtonAction -= OnButtonPressed;
		}
		
		//called only when the transition is finished
		void OnTransitionInStopped(object sender, EventArgs e)
		{
			// The handlers are attached only here, so taps during the slide-in do nothing. Every
			// slide runs 500 ms, so the end of the resume button's slide stands for all four.
			AddButtonActions();
		}
		
		
		//add all button actions when all the buttons are visible.
		void SceneOnShown(object sender, System.EventArgs e)
		{
			//Animation of transitioning in 
			SlideInEffect effect = SlideInEffect.CreateAndStart(ResumeButton,
			                                  					500,	//time it takes
			                                  					FourWayDirection.Down, 
			                                  					SlideInEffectInterpolator.EaseOutQuad);
			// Only this effect is watched. If its duration changes, keep it at least as long as
			// the other slides.
			effect.EffectStopped += OnTransitionInStopped;
			
			SlideInEffect.CreateAndStart(RestartStageButton,
			                             500,
			                             FourWayDirection.Left, 
			                             SlideInEffectInterpolator.EaseOutQuad);
			
			SlideInEffect.CreateAndStart(HelpOptionsbutton,
			                             500,
			                             FourWayDirection.Left, 
			                             SlideInEffectInterpolator.EaseOutQuad);
			
			SlideInEffect.CreateAndStart(QuitButton,
			                             500,
			                             FourWayDirection.Up, 
			                             SlideInEffectInterpolator.EaseOutQuad);
			
			//if not helpoptions, fade in panel
			if(!m_bNoFade)
			{
				FadeInEffect.CreateAndStart(Panel_1, 500, FadeInEffectInterpolator.EaseOutQuad);
			}
		}
		

		
		//when transitin out is finished, call the next menu
		void OnStopEffect(object sender, EventArgs e)
		{
			//there's only one menu that can be called from, so this is fine
			if(m_pSelectedButton == HelpOptionsbutton)
			{
				// One HelpOptionsScene is created lazily, cached under "helpoptions" and reused on
				// later visits. The flag is therefore set again before every push.
				HelpOptionsScene helpOptionsScene = AppMain.GetUIScene("helpoptions") as HelpOptionsScene;
				if(helpOptionsScene == null)
				{
					helpOptionsScene = new HelpOptionsScene();
					AppMain.AddUIScene("helpoptions", helpOptionsScene);
				}
				helpOptionsScene.SetFrontend(false);
				// Pushing keeps this scene on the stack beneath, so popping help/options brings it
				// back and fires Shown again.
				UISystem.PushScene(helpOptionsScene);
				//do not fade out
				m_bNoFade = true;
			}
			//if we're not going to options, then go back to game
			else
			{
                // The game state is told of the choice before this scene is popped. A null
                // selection or an unknown button only pops.
                if (m_pSelectedButton == ResumeButton)
                {
					CStatePauseMenu.g_cStateCStatePauseMenu.resumeButtonPressed();
                }
                else if (m_pSelectedButton == RestartStageButton)
                {
					CStatePauseMenu.g_cStateCStatePauseMenu.restartButtonPressed();
                }
                else if (m_pSelectedButton == QuitButton)
                {
					CStatePauseMenu.g_cStateCStatePauseMenu.quitButtonPressed();
                }
				//fade out panel
				m_bNoFade = false;
				//pop the frontend off
				UISystem.PopScene();
			}
		}
		
		
		//transition out - main for buttons
		void TransitionOut(float fTime, bool bFade)
		{
			// Handlers are removed first so a second tap during the slide-out cannot start another
			// transition or overwrite the selection.
			RemoveButtonActions();
			
			SlideOutEffect effect = SlideOutEffect.CreateAndStart(ResumeButton,
			                                   					  fTime,
			                                   					  FourWayDirection.Up,
			                                   					  SlideOutEffectInterpolator.EaseOutQuad);
			// The next step depends only on the resume button's slide ending. It runs once per
			// transition, because its effect object is new each time.
			effect.EffectStopped += OnStopEffect;
			
			SlideOutEffect.CreateAndStart(RestartStageButton,
			                              fTime,
			                              FourWayDirection.Right,
			                              SlideOutEffectInterpolator.EaseOutQuad);
			
			SlideOutEffect.CreateAndStart(HelpOptionsbutton,
			                              fTime,
			                              FourWayDirection.Right,
			                              SlideOutEffectInterpolator.EaseOutQuad);
			
			SlideOutEffect.CreateAndStart(QuitButton,
			                              fTime,
			                              FourWayDirection.Down,
			                              SlideOutEffectInterpolator.EaseOutQuad);
			
			//if we need to fade back, do so
			if(bFade)
			{
				FadeOutEffect.CreateAndStart(Panel_1, fTime, FadeOutEffectInterpolator.EaseOutQuad);
			}
		}
		
		//options selected
		void OnHelpOptionsButtonPressed(object sender, TouchEventArgs e)
		{
			//just to get our designated button... for the event
			Button btn = (Button)sender;
			m_pSelectedButton = btn;
			//select sound
			CStateFrontEnd.PlaySelectSound();
			
			//call the out transition -- don't fade
			TransitionOut(500.0f, false);		
		}
		
		void OnButtonPressed(object sender, TouchEventArgs e)
		{
			// OnButtonPressed serves resume, restart and quit. OnStopEffect later tells them apart
			// by reference.
			Button btn = (Button)sender;
			m_pSelectedButton = btn;
			
			//we just have to resume game - thats it.
			if(btn == ResumeButton)
			{
				//just playing sounds for button presses
				CStateFrontEnd.PlayBackSound();
			}
			//the rest 
			else
			{
				//just playing sounds for button presses
				CStateFrontEnd.PlaySelectSound();
			}
			//call the out transition - fade out!
			TransitionOut(500.0f, true);
		}
	}
}
