using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	/// <summary>
	/// The controls scene.
	/// </summary>
	public partial class ControlsScene : Scene
	{
		// bool
		bool m_bFrontend;

		// Particle
		public SnowParticle m_pSnowParticleWidget = new SnowParticle();

		/// <summary>
		/// Creates instance of ControlsScene
		/// </summary>
		public ControlsScene()
		{
			// The designer builds every widget first, since the lines below touch
			// BottomPanelImageBox and the labels, which are null until InitializeWidget runs.
			InitializeWidget();
			
			// The snow widget goes just in front of BottomPanelImageBox in the root's children, so
			// it sits between the background image and the bottom bar, the panel and the back
			// button.
			RootWidget.AddChildBefore(BottomPanelImageBox, m_pSnowParticleWidget);
			
			// These fonts replace the size-20 system fonts the designer assigned, so they must be
			// set after InitializeWidget.
			Label_1.Font = AppMain.GetUIFont20();
			Label_2.Font = AppMain.GetUIFont20();
			Label_3.Font = AppMain.GetUIFont20();
			Label_4.Font = AppMain.GetUIFont20();
			
			Shown += SceneOnShown;
        }

		/// <summary>
		/// Set whether this scene is accessed from the front end
		/// </summary>
		public void SetFrontend(bool bFrontend)
		{
			// Both images are shown only when the scene opens from the front end; otherwise only
			// the half-transparent white sceneBackgroundPanel sits behind the panel.
			m_bFrontend = bFrontend;
			this.BackgroundImageBox.Visible = bFrontend;
			this.BottomPanelImageBox.Visible = bFrontend;
		}
		
		/// <summary>
		/// Adds the button actions in this scene
		/// </summary>
		private void AddButtonActions()
		{
			// Adding and removing with the same method keeps at most one subscription, provided
			// each add is matched by a remove.
			BackButton.ButtonAction += backButtonPressed;
        }

		/// <summary>
		/// Removes the button actions in this scene
		/// </summary>
		private void RemoveButtonActions()
		{
			BackButton.ButtonAction -= backButtonPressed;
		}

		/// <summary>
		/// Called when the transition in stops.
		/// </summary>
		private void OnTransitionInStopped(object sender, EventArgs e)
		{
			//Now we can add button actions
			AddButtonActions();
		}
		
		/// <summary>
		/// When the scene is shown.
		/// </summary>
		private void SceneOnShown(object sender, EventArgs e)
		{
			// back button
			SlideInEffect pBackButtonEffect = 
				SlideInEffect.CreateAndStart(this.BackButton, 500.0f, FourWayDirection.Right, SlideInEffectInterpolator.EaseOutQuad);
			// The back handler is attached only once the button's slide-in ends, so back can't be
			// pressed while the button is still moving in.
			pBackButtonEffect.EffectStopped += OnTransitionInStopped;
			
			// Panel
			SlideInEffect pPanelEffect = 
				SlideInEffect.CreateAndStart(this.Panel_1, 500.0f, FourWayDirection.Left, SlideInEffectInterpolator.EaseOutQuad);
		}
		
		
		/// <summary>
		/// When the stop anim is stopped
		/// </summary>
		private void OnStopEffect(object sender, EventArgs e)
		{
			// pop 
			UISystem.PopScene();
		}

		/// <summary>
		/// Method that is called for the transition out of this scene
		/// basically, the panel and back button slide off the screen
		/// then this scene is popped!
		/// </summary>
		private void TransitionOut()
		{
			// Unsubscribing first stops a second press during the slide-out from starting another
			// transition and popping the scene twice.
			RemoveButtonActions();
			
			// panel
			SlideOutEffect.CreateAndStart(this.Panel_1, 500f, FourWayDirection.Right, SlideOutEffectInterpolator.EaseOutQuad);
			// back button
			SlideOutEffect pBackButtonEffect = 
				SlideOutEffect.CreateAndStart (this.BackButton, 500f, FourWayDirection.Left, SlideOutEffectInterpolator.EaseOutQuad);
			
			//Then when finished: POP (we wait until this is stopped so the buttons arent still moving
			pBackButtonEffect.EffectStopped += OnStopEffect;
		}
		
		// Back button pressed
		private void backButtonPressed(object sender, TouchEventArgs e)
		{
			// sound
			SFrontEndResources pFrontEnd = CResourceManager.
				g_ResourceManager.GetGlobalResources().pFrontEnd;
			// The sound plays before the transition starts, so it is heard while the widgets slide
			// out.
			Galbenor.LlSound.PlayEffect(pFrontEnd.apSounds[2], 1.0f, 1.0f, false, 
				Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
			
			// This removes the handler, so this method runs at most once per slide-in.
			TransitionOut();
		}
	}
}
