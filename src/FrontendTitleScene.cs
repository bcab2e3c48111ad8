/*
 * Runs the title screen. The constructor builds the widgets, puts a snow particle widget behind
 * the options bar and hides the brain, freeze, snowman and start widgets until the Shown event
 * runs TransitionIn. The start button gets its press handler only when its bounce-in effect stops,
 * and from then on OnUpdate rocks it back and forth. A press plays the select sound, removes the
 * handler and slides widgets out. When the brain image's slide-out ends, control passes to the
 * title-screen state.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public partial class FrontendTitleScene : Scene
	{
		public FrontendTitleScene ()
		{
			this.InitializeWidget ();

			// Inserting the particle widget just before the options bar in the child order draws
			// the snow above the background and below every other widget.
			this.RootWidget.AddChildBefore (OptionsBarImageBox, m_pSnowParticleWidget);

			// A centre pivot makes the wiggle rotation in OnUpdate turn the button about its
			// middle.
			StartButton.PivotType = PivotType.MiddleCenter;

			// InitializeWidget's SetWidgetLayout has just set these visible, so the hiding must
			// come after it.
			BrainImageBox.Visible = false;
			FreezeImageBox.Visible = false;
			PolarSnowmanImageBox.Visible = false;
			StartButton.Visible = false;

			this.Shown += new EventHandler(SceneOnShown);

			StartButton.TextFont = AppMain.GetUIFont();
			StartButton.Text = UIStringTable.Get(UIStringID.RESID60);
			StartButton.HorizontalAlignment = HorizontalAlignment.Center;
			StartButton.VerticalAlignment = VerticalAlignment.Center;
			StartButton.TextHorizontalOffset = -20;
			StartButton.TextVerticalOffset = 54;
			var shadow = new TextShadowSettings() {
				HorizontalOffset = 2,
				VerticalOffset = 2,
				Color = new UIColor(0.0f,0.0f,0.0f,0.5f)};
			StartButton.TextShadow = shadow;
		}

		void AddButtonActions()
		{
			StartButton.ButtonAction += this.OnStartButtonPressed;
		}

		void RemoveButtonActions()
		{
			StartButton.ButtonAction -= this.OnStartButtonPressed;
		}

		void SceneOnShown(object sender, EventArgs e)
		{
			TransitionIn (500);
		}

		void TransitionIn (float fTime)
		{
			SlideInEffect.CreateAndStart( BrainImageBox, fTime, FourWayDirection.LEFT, SlideInEffectInterpolator.SPRING );
			SlideInEffect.CreateAndStart( FreezeImageBox, fTime, FourWayDirection.RIGHT, SlideInEffectInterpolator.SPRING );
			SlideInEffect.CreateAndStart( PolarSnowmanImageBox, fTime, FourWayDirection.DOWN, SlideInEffectInterpolator.SPRING );
			BunjeeJumpEffect effect = BunjeeJumpEffect.CreateAndStart ( StartButton, 0.5f);
			// Press handling is attached only when this effect stops, so no press action exists
			// during the bounce-in.
			effect.EffectStopped += OnStopStartButtonInEffect;
		}

		void TransitionOut (float fTime)
		{
			// Removing the handler first stops a second press from starting another slide-out and
			// another state change.
			this.RemoveButtonActions();

			SlideOutEffect effect;
			effect = SlideOutEffect.CreateAndStart( BrainImageBox, fTime, FourWayDirection.RIGHT, SlideOutEffectInterpolator.SPRING );
			effect.EffectStopped += OnStopTransitionOut;
			SlideOutEffect.CreateAndStart( FreezeImageBox, fTime, FourWayDirection.LEFT, SlideOutEffectInterpolator.SPRING );
			SlideOutEffect.CreateAndStart( StartButton, fTime, FourWayDirection.LEFT, SlideOutEffectInterpolator.SPRING );
		}

		void OnStopStartButtonInEffect(object sender, System.EventArgs e)
		{
			this.AddButtonActions ();

			m_bWiggle = true;
		}
		void OnStopTransitionOut(object sender, System.EventArgs e)
		{
			CStateNewFrontEndTitleScreen.g_cStateCStateNewFrontEndTitleScreen.startButtonPressed ();
		}

		void OnStartButtonPressed(object sender, TouchEventArgs e)
		{
			CStateFrontEnd.PlaySelectSound ();

			this.TransitionOut (500f);
		}

		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);

			if( m_bWiggle )
			{
				// The angle is sin(t/200)/10 radians, so it stays within ±0.1, and one full swing
				// takes 2π·200 ≈ 1257 units of elapsedTime.
				m_fTotalTime += elapsedTime;

				Matrix4 rotateMatrix = Matrix4.RotationZ((float)Math.Sin (m_fTotalTime/200.0)/10);
				// Copying the old translation column keeps the button in place, so only its
				// rotation is replaced.
				rotateMatrix.ColumnW = StartButton.Transform3D.ColumnW;

				StartButton.Transform3D = rotateMatrix;
			}
		}

		public SnowParticle m_pSnowParticleWidget = new SnowParticle();

		/// <summary>
		/// Set when the start button finishes bouncing in; nothing here clears it.
		/// </summary>
		bool m_bWiggle;

		double m_fTotalTime = 0.0;
	}
}
