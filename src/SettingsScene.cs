/*
 * Builds a settings screen with two 0–100 volume sliders, a touch-controls checkbox, three text
 * labels and a back button, and lays them out for landscape or portrait. The constructor creates
 * and positions the widgets, inserts the SnowParticle widget into the root, swaps in the app font
 * and subscribes SceneOnShown. Each time the scene is shown, Panel_1 and the back button slide in
 * over 500 ms and the controls are loaded from CGameOptions.g_GameOptions. Input handlers are
 * attached only when the back button's slide-in ends. Control changes write straight back to the
 * options. Pressing back starts an autosave, detaches the handlers, slides both parts out and pops
 * the scene when the back button's slide-out ends.
 */
using System;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Galbenor;

	
namespace TelviLin
{
	public class SettingsScene : Sce.PlayStation.HighLevel.UI.Scene
	{
		/// <summary>
		/// The constructor inserts this widget into the root's child list just ahead of
		/// BottomPanelImageBox. That puts it after the background image in drawing order and before
		/// the bottom bar, Panel_1 and the back button.
		/// </summary>
		public SnowParticle			m_pSnowParticleWidget = new SnowParticle(); 
		private Panel sceneBackgroundPanel;
		private ImageBox BackgroundImageBox;
		private ImageBox BottomPanelImageBox;
		private ImageBox ImageBox_4;
		private Label Label_1;
		private Label Label_2;
		private Slider SFXSlider;
		private Slider MusicSlider;
		private CheckBox TouchControlsCheckBox;
		private Label Label_3;
		private Panel Panel_1;
		private Button BackButton;

		/// <summary>
		/// Holds the orientation last passed to SetWidgetLayout. onShowing and onShown switch on
		/// it.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation = LayoutOrientation.Landscape;
		/// <summary>
		/// Stores the flag passed to SetFrontend.
		/// </summary>
		private bool m_bFrontend;
		
		// This method is auto-generated.
		// Please do not modify this method manually.
		private void InitializeWidget()
		{
			// Uses landscape unless a caller lays the scene out again through SetWidgetLayout.
			this.InitializeWidget(LayoutOrientation.Landscape);
		}

		// This method is auto-generated.
		// Please do not modify this method manually.
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.sceneBackgroundPanel = new Panel();
			this.sceneBackgroundPanel.Name = "sceneBackgroundPanel";
			this.BackgroundImageBox = new ImageBox();
			this.BackgroundImageBox.Name = "BackgroundImageBox";
			this.BottomPanelImageBox = new ImageBox();
			this.BottomPanelImageBox.Name = "BottomPanelImageBox";
			this.ImageBox_4 = new ImageBox();
			this.ImageBox_4.Name = "ImageBox_4";
			this.Label_1 = new Label();
			this.Label_1.Name = "Label_1";
			this.Label_2 = new Label();
			this.Label_2.Name = "Label_2";
			this.SFXSlider = new Slider();
			this.SFXSlider.Name = "SFXSlider";
			this.MusicSlider = new Slider();
			this.MusicSlider.Name = "MusicSlider";
			this.TouchControlsCheckBox = new CheckBox();
			this.TouchControlsCheckBox.Name = "TouchControlsCheckBox";
			this.Label_3 = new Label();
			this.Label_3.Name = "Label_3";
			this.Panel_1 = new Panel();
			this.Panel_1.Name = "Panel_1";
			this.BackButton = new Button();
			this.BackButton.Name = "BackButton";
			// An alpha of about 0.5 makes this full-screen panel a half-transparent white layer.
			this.sceneBackgroundPanel.BackgroundColor = new UIColor(1.0f, 1.0f, 1.0f, 0.498039246f);
			this.BackgroundImageBox.Image = new ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
			this.BackgroundImageBox.ImageScaleType = ImageScaleType.AspectOutside;
			this.BottomPanelImageBox.Image = new ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
			this.ImageBox_4.Image = new ImageAsset("/Application/assets/Concept_Background.png");
			this.ImageBox_4.ImageScaleType = ImageScaleType.AspectInside;
			this.Label_1.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			this.Label_1.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Label_1.LineBreak = LineBreak.Character;
			this.Label_1.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_1.TextShadow = new TextShadowSettings() { Color = new UIColor(0f, 0f, 0f, 0.7490196f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f };
			this.Label_2.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			this.Label_2.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Label_2.LineBreak = LineBreak.Character;
			this.Label_2.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_2.TextShadow = new TextShadowSettings() { Color = new UIColor(0f, 0f, 0f, 0.7490196f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f };
			// Both sliders hold whole percentages, 0 to 100 in steps of 1. SceneOnShown multiplies
			// the stored volume by 100 and the change handlers divide by 100, so a stored 0.35
			// shows as 35.
			this.SFXSlider.MinValue = 0.0f;
			this.SFXSlider.MaxValue = 100.0f;
			this.SFXSlider.Value = 0.0f;
			this.SFXSlider.Step = 1.0f;
			this.MusicSlider.MinValue = 0.0f;
			this.MusicSlider.MaxValue = 100.0f;
			this.MusicSlider.Value = 0.0f;
			this.MusicSlider.Step = 1.0f;
			this.Label_3.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			this.Label_3.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Label_3.LineBreak = LineBreak.Character;
			this.Label_3.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_3.TextShadow = new TextShadowSettings() { Color = new UIColor(0f, 0f, 0f, 0.7490196f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f };
			// Panel_1 is fully transparent and clips its children, so anything placed outside its
			// bounds is not drawn. It is the unit that the slide effects move.
			this.Panel_1.BackgroundColor = new UIColor(0.600000024f, 0.600000024f, 0.600000024f, 0f);
			this.Panel_1.Clip = true;
			// Grouping the image, labels, sliders and checkbox under Panel_1 lets a single slide
			// effect carry all of them together.
			this.Panel_1.AddChildLast(this.ImageBox_4);
			this.Panel_1.AddChildLast(this.Label_1);
			this.Panel_1.AddChildLast(this.Label_2);
			this.Panel_1.AddChildLast(this.SFXSlider);
			this.Panel_1.AddChildLast(this.MusicSlider);
			this.Panel_1.AddChildLast(this.TouchControlsCheckBox);
			this.Panel_1.AddChildLast(this.Label_3);
			this.BackButton.IconImage = new ImageAsset("/Application/assets/HUD_Arrow.png");
			this.BackButton.Style = ButtonStyle.Custom;
			this.BackButton.CustomImage = new CustomButtonImageSettings() { BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png"), BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png"), BackgroundDisabledImage = null, BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0) };

			// Children added later draw over earlier ones, so the back button ends up on top of
			// the panel and backgrounds.
			this.RootWidget.AddChildLast(this.sceneBackgroundPanel);
			this.RootWidget.AddChildLast(this.BackgroundImageBox);
			this.RootWidget.AddChildLast(this.BottomPanelImageBox);
			this.RootWidget.AddChildLast(this.Panel_1);
			this.RootWidget.AddChildLast(this.BackButton);

			// Layout and text run last because both dereference the widgets created above. Running
			// them earlier would hit null fields.
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}

		// This method is auto-generated.
		// Please do not modify this method manually.
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Only Portrait gets the 544×960 layout. Landscape and any other value fall to the
			// 960×544 default.
			switch (orientation)
			{
				// Portrait-specific code
				case LayoutOrientation.Portrait:
					this.DesignWidth = 544.00f;
					this.DesignHeight = 960.00f;

					this.sceneBackgroundPanel.SetPosition(0.00f, 0.00f);
					this.sceneBackgroundPanel.SetSize(544.00f, 960.00f);
					this.sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right;
					this.sceneBackgroundPanel.Visible = true;

					this.BackgroundImageBox.SetPosition(0.00f, 0.00f);
					this.BackgroundImageBox.SetSize(200.00f, 200.00f);
					this.BackgroundImageBox.Anchors = Anchors.None;
					this.BackgroundImageBox.Visible = true;

					this.BottomPanelImageBox.SetPosition(200.00f, 271.00f);
					this.BottomPanelImageBox.SetSize(200.00f, 200.00f);
					this.BottomPanelImageBox.Anchors = Anchors.None;
					this.BottomPanelImageBox.Visible = true;

					this.ImageBox_4.SetPosition(366.00f, 220.00f);
					this.ImageBox_4.SetSize(200.00f, 200.00f);
					this.ImageBox_4.Anchors = Anchors.None;
					this.ImageBox_4.Visible = true;

					this.Label_1.SetPosition(372.00f, 148.00f);
					this.Label_1.SetSize(214.00f, 36.00f);
					this.Label_1.Anchors = Anchors.None;
					this.Label_1.Visible = true;

					this.Label_2.SetPosition(372.00f, 266.00f);
					this.Label_2.SetSize(214.00f, 36.00f);
					this.Label_2.Anchors = Anchors.None;
					this.Label_2.Visible = true;

					this.SFXSlider.SetPosition(200.00f, 188.00f);
					this.SFXSlider.SetSize(362.00f, 58.00f);
					this.SFXSlider.Anchors = Anchors.Height;
					this.SFXSlider.Visible = true;

					this.MusicSlider.SetPosition(318.00f, 310.00f);
					this.MusicSlider.SetSize(362.00f, 58.00f);
					this.MusicSlider.Anchors = Anchors.Height;
					this.MusicSlider.Visible = true;

					this.TouchControlsCheckBox.SetPosition(299.00f, 380.00f);
					this.TouchControlsCheckBox.SetSize(56.00f, 56.00f);
					this.TouchControlsCheckBox.Anchors = Anchors.Height | Anchors.Width;
					this.TouchControlsCheckBox.Visible = true;

					this.Label_3.SetPosition(440.00f, 384.00f);
					this.Label_3.SetSize(214.00f, 36.00f);
					this.Label_3.Anchors = Anchors.None;
					this.Label_3.Visible = true;

					this.Panel_1.SetPosition(238.00f, -28.00f);
					this.Panel_1.SetSize(100.00f, 100.00f);
					this.Panel_1.Anchors = Anchors.None;
					this.Panel_1.Visible = true;

					this.BackButton.SetPosition(46.00f, 52.00f);
					this.BackButton.SetSize(214.00f, 56.00f);
					this.BackButton.Anchors = Anchors.None;
					this.BackButton.Visible = true;

					break;
				default:
					this.DesignWidth = 960.00f;
					this.DesignHeight = 544.00f;

					this.sceneBackgroundPanel.SetPosition(0.00f, 0.00f);
					this.sceneBackgroundPanel.SetSize(960.00f, 544.00f);
					this.sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right;
					this.sceneBackgroundPanel.Visible = true;

					this.BackgroundImageBox.SetPosition(0.00f, 0.00f);
					this.BackgroundImageBox.SetSize(960.00f, 544.00f);
					this.BackgroundImageBox.Anchors = Anchors.None;
					this.BackgroundImageBox.Visible = true;

					this.BottomPanelImageBox.SetPosition(0.00f, 420.00f);
					this.BottomPanelImageBox.SetSize(960.00f, 124.00f);
					this.BottomPanelImageBox.Anchors = Anchors.None;
					this.BottomPanelImageBox.Visible = true;

					this.ImageBox_4.SetPosition(-36.00f, -41.00f);
					this.ImageBox_4.SetSize(912.00f, 507.00f);
					this.ImageBox_4.Anchors = Anchors.None;
					this.ImageBox_4.Visible = true;

					this.Label_1.SetPosition(232.00f, 44.00f);
					this.Label_1.SetSize(383.00f, 42.00f);
					this.Label_1.Anchors = Anchors.Height;
					this.Label_1.Visible = true;

					this.Label_2.SetPosition(232.00f, 159.00f);
					this.Label_2.SetSize(383.00f, 42.00f);
					this.Label_2.Anchors = Anchors.Height;
					this.Label_2.Visible = true;

					this.SFXSlider.SetPosition(232.00f, 86.00f);
					this.SFXSlider.SetSize(383.00f, 58.00f);
					this.SFXSlider.Anchors = Anchors.Height;
					this.SFXSlider.Visible = true;

					this.MusicSlider.SetPosition(232.00f, 201.00f);
					this.MusicSlider.SetSize(383.00f, 58.00f);
					this.MusicSlider.Anchors = Anchors.Height;
					this.MusicSlider.Visible = true;

					this.TouchControlsCheckBox.SetPosition(395.00f, 330.00f);
					this.TouchControlsCheckBox.SetSize(56.00f, 56.00f);
					this.TouchControlsCheckBox.Anchors = Anchors.Height | Anchors.Width;
					this.TouchControlsCheckBox.Visible = true;

					this.Label_3.SetPosition(232.00f, 275.00f);
					this.Label_3.SetSize(383.00f, 46.00f);
					this.Label_3.Anchors = Anchors.Height;
					this.Label_3.Visible = true;

					this.Panel_1.SetPosition(60.00f, 34.00f);
					this.Panel_1.SetSize(912.00f, 507.00f);
					this.Panel_1.Anchors = Anchors.None;
					this.Panel_1.Visible = true;

					this.BackButton.SetPosition(20.00f, 454.00f);
					this.BackButton.SetSize(90.00f, 90.00f);
					this.BackButton.Anchors = Anchors.None;
					this.BackButton.Visible = true;

					break;
			}

			// Saved after the layout is applied, so it always matches the positions currently in
			// use.
			this._currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			// The label text comes from UIStringTable entries. Calling this again reapplies
			// whatever those entries currently return, without touching layout or fonts.
			Label_1.Text = UIStringTable.Get(UIStringID.RESID15);
			Label_2.Text = UIStringTable.Get(UIStringID.RESID16);
			Label_3.Text = UIStringTable.Get(UIStringID.RESID17);
		}

		void onShowing(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
				// Portrait-specific code
				case LayoutOrientation.Portrait:
					break;
				default:
					break;
			}
		}

		void onShown(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
				// Portrait-specific code
				case LayoutOrientation.Portrait:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Construction order matters here: the widgets must exist before the particle widget can
		/// be positioned relative to BottomPanelImageBox and before the fonts are replaced.
		/// </summary>
		public SettingsScene() : base()
		{
			this.InitializeWidget();

			// AddChildBefore needs BottomPanelImageBox to already be a child of RootWidget, which
			// InitializeWidget guarantees.
			this.RootWidget.AddChildBefore( BottomPanelImageBox, this.m_pSnowParticleWidget );
			
			// Replaces the system fonts set in InitializeWidget. UpdateLanguage changes only the
			// text, so these fonts survive a later language refresh.
			Label_1.Font = AppMain.GetUIFont();
			Label_2.Font = AppMain.GetUIFont();
			Label_3.Font = AppMain.GetUIFont();
			
			// Only the show callback is wired here. The control handlers are left unattached, so
			// input does nothing until the slide-in finishes.
			this.Shown += this.SceneOnShown;
		}

		/// <summary>
		/// Each call adds one more subscription to each event. If this ran twice without
		/// RemoveButtonActions in between, every handler would run twice per event, so the two
		/// methods must stay paired.
		/// </summary>
		void AddButtonActions()
		{
			BackButton.ButtonAction += this.backButtonPressed;
			SFXSlider.ValueChanging += this.onSFXVolumeChanged;
			MusicSlider.ValueChanging += this.onMusicVolumeChanged;
			TouchControlsCheckBox.CheckedChanged += this.onCheckboxChanged;
		}
		/// <summary>
		/// TransitionOut calls this first. A second back press or a slider drag during the
		/// slide-out then cannot start another save or transition.
		/// </summary>
		void RemoveButtonActions()
		{
			BackButton.ButtonAction -= this.backButtonPressed;
			SFXSlider.ValueChanging -= this.onSFXVolumeChanged;
			MusicSlider.ValueChanging -= this.onMusicVolumeChanged;
			TouchControlsCheckBox.CheckedChanged -= this.onCheckboxChanged;
		}
		/// <summary>
		/// Hooked to the back button's slide-in effect in SceneOnShown. The handlers become active
		/// when that effect stops.
		/// </summary>
		void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}
		
		// display the panels with different background
		public void SetFrontend(bool bFrontend)
		{
			m_bFrontend = bFrontend;
			// turn off background
			BackgroundImageBox.Visible = bFrontend;
			BottomPanelImageBox.Visible = bFrontend;
		}
		
		void SceneOnShown(object sender, EventArgs e)
		{
	        // Only the back button's effect is watched. Both effects last 500 ms, so Panel_1
	        // finishes at about the same moment the handlers are attached.
	        SlideInEffect panelSlider = SlideInEffect.CreateAndStart(this.BackButton, 500.0f, FourWayDirection.Right,SlideInEffectInterpolator.EaseOutQuad);
			panelSlider.EffectStopped += this.OnTransitionInStopped;
			SlideInEffect.CreateAndStart( this.Panel_1, 500.0f, FourWayDirection.Left,SlideInEffectInterpolator.EaseOutQuad);
			
			// Values are loaded while the handlers are detached, so these assignments do not write
			// back to the options. A stored volume of 0.8 shows as 80.
			this.SFXSlider.Value = CGameOptions.g_GameOptions.GetSFXVolume() * 100.0f;
			this.MusicSlider.Value = CGameOptions.g_GameOptions.GetMusicVolume() * 100.0f;
			// Touch controls are stored as a number. Only 1 checks the box; any other value leaves
			// it unchecked.
			this.TouchControlsCheckBox.Checked = (CGameOptions.g_GameOptions.GetTouchControls() == 1);
		}
		
		/// <summary>
		/// Runs when the back button's slide-out ends. The scene is removed only after it has
		/// visibly left the screen.
		/// </summary>
		void OnStopEffect(object sender, EventArgs e)
		{
			UISystem.PopScene();
		}
		
		/// <summary>
		/// Mirrors SceneOnShown: Panel_1 and the back button slide out over the same 500 ms, and
		/// only the back button's effect ends the scene.
		/// </summary>
		void TransitionOut()
		{
			RemoveButtonActions();
			SlideOutEffect.CreateAndStart( this.Panel_1, 500.0f, FourWayDirection.Right,SlideOutEffectInterpolator.EaseOutQuad);
	        SlideOutEffect outPanelSlider = SlideOutEffect.CreateAndStart(this.BackButton, 500.0f, FourWayDirection.Left,SlideOutEffectInterpolator.EaseOutQuad);
			outPanelSlider.EffectStopped += this.OnStopEffect;
		}
		
				
		/// <summary>
		/// Stores 1 when checked and 0 when not, matching the test in SceneOnShown.
		/// </summary>
		void onCheckboxChanged(object sender, TouchEventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			CGameOptions.g_GameOptions.SetTouchControls((uint)(cb.Checked ? 1 : 0));
			CStateFrontEnd.PlaySelectSound();
		}
		
		/// <summary>
		/// The save starts and the sound plays before the slide-out. The options changed on this
		/// screen are therefore saved while the scene is still on the stack.
		/// </summary>
		void backButtonPressed(object sender, TouchEventArgs e)
		{
			LlSaveGame.StartAutoSave();
			CStateFrontEnd.PlayBackSound();
			TransitionOut();
		}
				
		/// <summary>
		/// ValueChanging fires during a drag, so the option follows the slider continuously. A
		/// slider value of 75 is stored as 0.75.
		/// </summary>
		void onSFXVolumeChanged(object sender, SliderValueChangeEventArgs args)
		{
			// Update the option wrapper
			CGameOptions.g_GameOptions.SetSFXVolume(args.Value / 100.0f, true);
		}	
		/// <summary>
		/// Uses the same percentage-to-fraction scaling as the SFX slider: 40 becomes 0.4.
		/// </summary>
		void onMusicVolumeChanged(object sender, SliderValueChangeEventArgs args)
		{
			// Update the option wrapper
			CGameOptions.g_GameOptions.SetMusicVolume(args.Value / 100.0f, true);
		}		
				
	}
}
