/*
 * Builds the title menu scene: a background, an option bar, a character image, play and
 * help/options buttons, and a link button that opens a web page. SetWidgetLayout places the
 * widgets for landscape or portrait design sizes. When the scene is shown, TransitionIn slides the
 * buttons in and attaches their handlers only after the play button's slide-in has finished.
 * Pressing play or help/options detaches the handlers and slides the buttons out, and
 * OnSlideOutStopped then either tells the front-end state machine to start the game or pushes the
 * help/options scene. The static m_bShowBear links the two transitions. SnowParticle draws the
 * particles of the current front-end state inside the widget tree.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public class FrontendMenuScene : Scene
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_1;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		private Sce.PlayStation.HighLevel.UI.ImageBox PolarSnowman;
		private Sce.PlayStation.HighLevel.UI.Button PlayGameButton;
		private Sce.PlayStation.HighLevel.UI.Button HelpOptionsButton;
		private Sce.PlayStation.HighLevel.UI.Button FacebookButton;
		private LayoutOrientation _currentLayoutOrientation;

		private void InitializeWidget()
		{
			this.InitializeWidget(LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Creates every widget and sets its images and fonts, then adds them to the root in a
		/// fixed child order, lays them out for the given orientation and fills in the button
		/// labels.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			// 
			// ImageBox_1
			//
			this.ImageBox_1 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";

			// 
			// ImageBox_2
			//
			this.ImageBox_2 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_2.Name = "ImageBox_2";

			// 
			// PolarSnowman
			//
			this.PolarSnowman = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.PolarSnowman.Name = "PolarSnowman";
			// 
			// PlayGameButton
			//
			this.PlayGameButton = new Sce.PlayStation.HighLevel.UI.Button();
			this.PlayGameButton.Name = "PlayGameButton";
			// 
			// HelpOptionsButton
			//
			this.HelpOptionsButton = new Sce.PlayStation.HighLevel.UI.Button();
			this.HelpOptionsButton.Name = "HelpOptionsButton";
			// 
			// FacebookButton
			//
			this.FacebookButton = new Sce.PlayStation.HighLevel.UI.Button();
			this.FacebookButton.Name = "FacebookButton";
			// 
			// ImageBox_1
			//
			this.ImageBox_1.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
			this.ImageBox_1.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			// 
			// ImageBox_2
			//
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
			// 
			// PolarSnowman
			//
			this.PolarSnowman.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_Polar_Snowman.png");
			this.PolarSnowman.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			// 
			// PlayGameButton
			//
			this.PlayGameButton.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			this.PlayGameButton.TextFont = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 28, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.PlayGameButton.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings() { Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.749020f), HorizontalOffset = 2.000000f, VerticalOffset = 2.000000f };
			this.PlayGameButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.PlayGameButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() { BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On.png"), BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"), BackgroundDisabledImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Disabled.png"), BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)} ;
			// 
			// HelpOptionsButton
			//
			this.HelpOptionsButton.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			this.HelpOptionsButton.TextFont = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 28, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.HelpOptionsButton.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings() { Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.749020f), HorizontalOffset = 2.000000f, VerticalOffset = 2.000000f };
			this.HelpOptionsButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.HelpOptionsButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() { BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On.png"), BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"), BackgroundDisabledImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Disabled.png"), BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)} ;
			// 
			// FacebookButton
			//
			this.FacebookButton.IconImage = null;
			this.FacebookButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.FacebookButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() { BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/facebooklogo.png"), BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/facebooklogo_pressed.png"), BackgroundDisabledImage = null, BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)} ;

			// The order of these calls sets the widgets' order in the root's child list, with the
			// background first and the link button last.
			this.RootWidget.AddChildLast(ImageBox_1);
			this.RootWidget.AddChildLast(ImageBox_2);
			this.RootWidget.AddChildLast(PolarSnowman);
			this.RootWidget.AddChildLast(PlayGameButton);
			this.RootWidget.AddChildLast(HelpOptionsButton);
			this.RootWidget.AddChildLast(FacebookButton);
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}

		/// <summary>
		/// Sets the design size and each widget's position and size for the orientation, and
		/// records it in _currentLayoutOrientation. Landscape is 960 × 544 and portrait is 544 ×
		/// 960. Any other value changes no widget but is still recorded.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation) {
				case LayoutOrientation.Vertical:
					this.DesignWidth = 544.000000f;
					this.DesignHeight = 960.000000f;
					this.ImageBox_1.SetPosition(-40.000000f, -60.000000f);
					this.ImageBox_1.SetSize(200.000000f, 200.000000f);
					this.ImageBox_1.Anchors = Anchors.None;
					this.ImageBox_1.Visible = true;
					this.ImageBox_2.SetPosition(200.000000f, 271.000000f);
					this.ImageBox_2.SetSize(200.000000f, 200.000000f);
					this.ImageBox_2.Anchors = Anchors.None;
					this.ImageBox_2.Visible = true;
					this.PolarSnowman.SetPosition(224.000000f, 112.000000f);
					this.PolarSnowman.SetSize(200.000000f, 200.000000f);
					this.PolarSnowman.Anchors = Anchors.None;
					this.PolarSnowman.Visible = true;
					this.PlayGameButton.SetPosition(326.000000f, 180.000000f);
					this.PlayGameButton.SetSize(214.000000f, 56.000000f);
					this.PlayGameButton.Anchors = Anchors.None;
					this.PlayGameButton.Visible = true;
					this.HelpOptionsButton.SetPosition(326.000000f, 180.000000f);
					this.HelpOptionsButton.SetSize(214.000000f, 56.000000f);
					this.HelpOptionsButton.Anchors = Anchors.None;
					this.HelpOptionsButton.Visible = true;
					this.FacebookButton.SetPosition(760.000000f, 444.000000f);
					this.FacebookButton.SetSize(214.000000f, 56.000000f);
					this.FacebookButton.Anchors = Anchors.None;
					this.FacebookButton.Visible = true;




					break;
				case LayoutOrientation.Horizontal:
					this.DesignWidth = 960.000000f;
					this.DesignHeight = 544.000000f;
					this.ImageBox_1.SetPosition(0.000000f, 0.000000f);
					this.ImageBox_1.SetSize(960.000000f, 544.000000f);
					this.ImageBox_1.Anchors = Anchors.None;
					this.ImageBox_1.Visible = true;
					this.ImageBox_2.SetPosition(0.000000f, 420.000000f);
					this.ImageBox_2.SetSize(960.000000f, 124.000000f);
					this.ImageBox_2.Anchors = Anchors.None;
					this.ImageBox_2.Visible = true;
					this.PolarSnowman.SetPosition(0.000000f, 0.000000f);
					this.PolarSnowman.SetSize(431.000000f, 501.000000f);
					this.PolarSnowman.Anchors = Anchors.None;
					this.PolarSnowman.Visible = true;
					this.PlayGameButton.SetPosition(500.000000f, 149.000000f);
					this.PlayGameButton.SetSize(350.000000f, 125.000000f);
					this.PlayGameButton.Anchors = Anchors.None;
					this.PlayGameButton.Visible = true;
					this.HelpOptionsButton.SetPosition(500.000000f, 269.000000f);
					this.HelpOptionsButton.SetSize(350.000000f, 125.000000f);
					this.HelpOptionsButton.Anchors = Anchors.None;
					this.HelpOptionsButton.Visible = true;
					this.FacebookButton.SetPosition(865.000000f, 449.000000f);
					this.FacebookButton.SetSize(85.000000f, 85.000000f);
					this.FacebookButton.Anchors = Anchors.None;
					this.FacebookButton.Visible = true;




					break;
			}
			this._currentLayoutOrientation = orientation;
		}

		/// <summary>
		/// Re-reads both button labels from UIStringTable, so calling it again after a language
		/// change updates the texts.
		/// </summary>
		public void UpdateLanguage()
		{
			this.PlayGameButton.Text = UIStringTable.Get(UIStringID.RESID10);
			this.HelpOptionsButton.Text = UIStringTable.Get(UIStringID.RESID11);
		}


		private void onShowing(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation) {
				case LayoutOrientation.Vertical:

					break;
				case LayoutOrientation.Horizontal:

					break;
			}
		}


		private void onShown(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation) {
				case LayoutOrientation.Vertical:
					break;
				case LayoutOrientation.Horizontal:
					break;
			}
		}

		/// <summary>
		/// Created with the scene and placed in the widget tree by the constructor, so the
		/// particles render as part of the UI.
		/// </summary>
		public SnowParticle m_pSnowParticleWidget = new SnowParticle();

		public FrontendMenuScene()
			: base()
		{
			this.InitializeWidget();

			// Places the particle widget in the root's child order relative to ImageBox_2, which
			// decides where the particles are layered among the images.
			this.RootWidget.AddChildBefore(ImageBox_2, m_pSnowParticleWidget);

			// These fonts replace the ones set in InitializeWidget, so AppMain.GetUIFont decides
			// the final look of the text.
			this.PlayGameButton.TextFont = AppMain.GetUIFont();
			// The buttons start hidden so that they do not appear before the effects started by
			// TransitionIn run.
			this.PlayGameButton.Visible = false;
			this.HelpOptionsButton.TextFont = AppMain.GetUIFont();
			this.HelpOptionsButton.Visible = false;
			this.FacebookButton.Visible = false;
			this.FacebookButton.Focusable = false;
			// Every time the scene is shown, SceneOnShown runs and starts the slide-in, which is
			// also when the button handlers are attached.
			this.Shown += SceneOnShown;
		}

		~FrontendMenuScene()
		{
		}

		/// <summary>
		/// Called only when the play button's slide-in stops. A button therefore does nothing while
		/// it is still animating in.
		/// </summary>
		private void AddButtonActions()
		{
			this.PlayGameButton.ButtonAction += this.playButtonPressed;
			this.HelpOptionsButton.ButtonAction += this.helpOptionsButtonPressed;
			this.FacebookButton.ButtonAction += this.OnFacebookButtonPressed;
		}

		/// <summary>
		/// Detaches the handlers as soon as a transition starts, so a second press cannot start
		/// another transition during the slide-out. Together with AddButtonActions it keeps at most
		/// one subscription per show and hide cycle.
		/// </summary>
		private void RemoveButtonActions()
		{
			this.PlayGameButton.ButtonAction -= this.playButtonPressed;
			this.HelpOptionsButton.ButtonAction -= this.helpOptionsButtonPressed;
			this.FacebookButton.ButtonAction -= this.OnFacebookButtonPressed;
		}

		/// <summary>
		/// Remembers which button started the slide-out, so OnSlideOutStopped knows where to go.
		/// </summary>
		private Button m_pSelectedButton;

		/// <summary>
		/// Both slide-out effects report here, so this runs twice. The first call acts on
		/// m_pSelectedButton and sets it to null, and the second call then matches neither branch
		/// and does nothing.
		/// </summary>
		private void OnSlideOutStopped(object sender, EventArgs e)
		{
			if (m_pSelectedButton == this.PlayGameButton) {
				CStateNewFrontEndMainMenu.g_cStateNewFrontEndMainMenu.playGameButtonPressed();
				m_pSelectedButton = null;
			} else if (m_pSelectedButton == this.HelpOptionsButton) {
				// Reuses the help/options scene registered under "helpoptions" and creates and
				// registers one only on the first visit, so later visits share the same instance.
				HelpOptionsScene helpOptionsScene = AppMain.GetUIScene("helpoptions") as HelpOptionsScene;

				if (helpOptionsScene == null) {
					helpOptionsScene = new HelpOptionsScene();
					AppMain.AddUIScene("helpoptions", helpOptionsScene);
				}

				// Tells the help/options scene that it was opened from the front end before it is
				// pushed on top of this scene.
				helpOptionsScene.SetFrontend(true);
				UISystem.PushScene(helpOptionsScene);
				m_pSelectedButton = null;
			}
		}

		/// <summary>
		/// Static, so it survives across scene instances. It is set when play slides the character
		/// out, and the next TransitionIn slides the character back in and clears the flag.
		/// </summary>
		static bool m_bShowBear = false;




		/// <summary>
		/// Removes the handlers, then slides play up and help/options down and fades the link
		/// button, each over 500 ms. Both slide effects call OnSlideOutStopped when they stop. The
		/// character slides out to the left only when moveBear is true.
		/// </summary>
		private void TransitionOut(Button selectedButton, bool moveBear)
		{
			this.RemoveButtonActions();
			SlideOutEffect slideOutEffect1 = SlideOutEffect.CreateAndStart(this.PlayGameButton, 500.000000f, FourWayDirection.Up, SlideOutEffectInterpolator.EaseOutQuad);
			slideOutEffect1.EffectStopped += this.OnSlideOutStopped;
			SlideOutEffect slideOutEffect2 = SlideOutEffect.CreateAndStart(this.HelpOptionsButton, 500.000000f, FourWayDirection.Down, SlideOutEffectInterpolator.EaseOutQuad);
			slideOutEffect2.EffectStopped += this.OnSlideOutStopped;

			// Set right after the effects start; their stop events come only when the 500 ms
			// animation ends, so the value is in place by then.
			m_pSelectedButton = selectedButton;

			FadeOutEffect fadeOutEffect3 = FadeOutEffect.CreateAndStart(this.FacebookButton, 500.000000f, FadeOutEffectInterpolator.EaseOutQuad);

			if (moveBear) {
				SlideOutEffect slideOutEffect4 = SlideOutEffect.CreateAndStart(this.PolarSnowman, 500.000000f, FourWayDirection.Left, SlideOutEffectInterpolator.EaseOutQuad);
				m_bShowBear = true;
			}
		}

		private void playButtonPressed(object sender, TouchEventArgs e)
		{
			CStateFrontEnd.PlaySelectSound();
			TransitionOut(PlayGameButton, true);
		}

		private void helpOptionsButtonPressed(object sender, TouchEventArgs e)
		{
			CStateFrontEnd.PlaySelectSound();
			TransitionOut(HelpOptionsButton, false);
		}

		/// <summary>
		/// Opens the system browser at FACEBOOK_URL through Shell.Execute. The handlers stay
		/// attached and the scene does not transition.
		/// </summary>
		private void OnFacebookButtonPressed(object sender, TouchEventArgs e)
		{
			CStateFrontEnd.PlaySelectSound();
			Sce.PlayStation.Core.Environment.Shell.Action launchBrowserAction = Shell.Action.BrowserAction(FACEBOOK_URL);
			Shell.Execute(ref launchBrowserAction);
		}

		private void SceneOnShown(object sender, System.EventArgs e)
		{
			TransitionIn(500);
		}

		private static string FACEBOOK_URL = "https://pages.example/game-page/000000000000";

		/// <summary>
		/// fTime is the duration of each effect, 500 when called from SceneOnShown. The character
		/// slides back in only if the last play transition moved it out.
		/// </summary>
		private void TransitionIn(float fTime)
		{
			if (m_bShowBear) {
				m_bShowBear = false;
				SlideInEffect sei = SlideInEffect.CreateAndStart(this.PolarSnowman, fTime, FourWayDirection.Right, SlideInEffectInterpolator.EaseOutQuad);
			}

			SlideInEffect slideInEffect1 = SlideInEffect.CreateAndStart(this.PlayGameButton, fTime, FourWayDirection.Down, SlideInEffectInterpolator.EaseOutQuad);
			// Only the play button's slide-in attaches the handlers. The help/options slide uses
			// the same duration, so both buttons finish moving at about the same time.
			slideInEffect1.EffectStopped += this.OnTransitionInStopped;
			SlideInEffect slideInEffect2 = SlideInEffect.CreateAndStart(this.HelpOptionsButton, fTime, FourWayDirection.Up, SlideInEffectInterpolator.EaseOutQuad);
			FadeInEffect.CreateAndStart(this.FacebookButton, fTime, FadeInEffectInterpolator.EaseOutQuad);
		}

		private void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}


	}

	public class SnowParticle : Widget
	{
		/// <summary>
		/// Draws nothing unless the state machine's current state is a CStateFrontEnd; in that case
		/// the state's particles are rendered at this widget's place in the draw order.
		/// </summary>
		protected override void Render()
		{
			CStateFrontEnd pFrontEndState = (Galbenor.CGameState.LlStateMachineGetCurrentState() as CStateFrontEnd);

			if (pFrontEndState != null) {
				(Galbenor.CGameState.LlStateMachineGetCurrentState() as CStateFrontEnd).RenderParticles();
			}
		}
	}
}
