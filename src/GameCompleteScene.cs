/*
 * UI scene for the game-complete screen, showing a background, an option bar and concept art
 * behind a medal picture, three centred shadowed labels and a back button, all placed in fixed
 * design coordinates. The constructor builds the widgets in the horizontal layout, inserts a snow
 * particle widget in front of the option bar in the child order, and then swaps the label fonts
 * for ones from AppMain. Callers fill in the text and picture through SetLabel, SetLevelPack and
 * SetPicture, then call ShowBackButton to attach the press handler. A press detaches that handler
 * and forwards the event to the game-complete front-end state's backButtonPressed.
 */
using System;
using Galbenor;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;

namespace TelviLin
{
	public class GameCompleteScene : Scene
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_1;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_4;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		private Sce.PlayStation.HighLevel.UI.ImageBox Picture;
		private Sce.PlayStation.HighLevel.UI.Label CompleteText;
		private Sce.PlayStation.HighLevel.UI.Label Label_2;
		private Sce.PlayStation.HighLevel.UI.Label LevelPack;
		private Sce.PlayStation.HighLevel.UI.Button BackButton;
		/// <summary>
		/// Records the last orientation that SetWidgetLayout applied; onShowing and onShown switch
		/// on it.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;

		/// <summary>
		/// The default build uses the horizontal 960×544 layout.
		/// </summary>
		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Creates every widget, sets its images, fonts and shadows, and adds the widgets to
		/// RootWidget in order, so each later child draws over the earlier ones. Layout and strings
		/// come last because both write to widgets that must already exist.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.ImageBox_1 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			this.ImageBox_4 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_4.Name = "ImageBox_4";
			this.ImageBox_2 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_2.Name = "ImageBox_2";
			this.Picture = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.Picture.Name = "Picture";
			this.CompleteText = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.CompleteText.Name = "CompleteText";
			this.Label_2 = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.Label_2.Name = "Label_2";
			this.LevelPack = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.LevelPack.Name = "LevelPack";
			this.BackButton = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.BackButton.Name = "BackButton";
			// AspectOutside scales the image to cover the whole box and crops whatever overflows.
			this.ImageBox_1.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
			this.ImageBox_1.ImageScaleType = global::Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			this.ImageBox_4.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Concept_Background.png");
			this.ImageBox_2.ImageScaleType = global::Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			this.Picture.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Credits_Polar_Medal.png");
			// AspectInside fits the whole medal inside the box and leaves margins where the aspect
			// ratios differ.
			this.Picture.ImageScaleType = global::Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			this.CompleteText.TextColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1.00f, 1.00f, 1.00f, 1.00f);
			// The constructor later replaces these label fonts with AppMain's fonts, so the sizes
			// set here last only until construction finishes.
			this.CompleteText.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont(global::Sce.PlayStation.Core.Imaging.FontAlias.System, 20, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.CompleteText.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Word;
			this.CompleteText.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			// Each label uses the same shadow, a roughly half-transparent black offset 2 px to the
			// right and 2 px down.
			this.CompleteText.TextShadow = new global::Sce.PlayStation.HighLevel.UI.TextShadowSettings { 
				Color = new global::Sce.PlayStation.HighLevel.UI.UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), 
				HorizontalOffset = 2f, 
				VerticalOffset = 2f, 
			};
			this.Label_2.TextColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1.00f, 1.00f, 1.00f, 1.00f);
			this.Label_2.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont(global::Sce.PlayStation.Core.Imaging.FontAlias.System, 26, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			// Label_2 can break at any character, while the other two labels break only between
			// words.
			this.Label_2.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_2.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_2.TextShadow = new global::Sce.PlayStation.HighLevel.UI.TextShadowSettings { 
				Color = new global::Sce.PlayStation.HighLevel.UI.UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), 
				HorizontalOffset = 2f, 
				VerticalOffset = 2f, 
			};
			this.LevelPack.TextColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1.00f, 1.00f, 1.00f, 1.00f);
			this.LevelPack.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont(global::Sce.PlayStation.Core.Imaging.FontAlias.System, 20, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.LevelPack.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Word;
			this.LevelPack.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.LevelPack.TextShadow = new global::Sce.PlayStation.HighLevel.UI.TextShadowSettings { 
				Color = new global::Sce.PlayStation.HighLevel.UI.UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), 
				HorizontalOffset = 2f, 
				VerticalOffset = 2f, 
			};
			this.BackButton.IconImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/HUD_Arrow.png");
			this.BackButton.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// The custom style draws the normal image when idle and the pressed image while held;
			// zero nine-patch margins stretch each image as a whole.
			this.BackButton.CustomImage = new global::Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings { 
				BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png"), 
				BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png"), 
				BackgroundDisabledImage = null, 
				BackgroundNinePatchMargin = new global::Sce.PlayStation.HighLevel.UI.NinePatchMargin(0,0,0,0), 
			};
			this.RootWidget.AddChildLast(this.ImageBox_1);
			this.RootWidget.AddChildLast(this.ImageBox_4);
			this.RootWidget.AddChildLast(this.ImageBox_2);
			this.RootWidget.AddChildLast(this.Picture);
			this.RootWidget.AddChildLast(this.CompleteText);
			this.RootWidget.AddChildLast(this.Label_2);
			this.RootWidget.AddChildLast(this.LevelPack);
			this.RootWidget.AddChildLast(this.BackButton);
			this.Transition = new Sce.PlayStation.HighLevel.UI.CrossFadeTransition();
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}

		/// <summary>
		/// Any orientation other than Vertical takes the horizontal default case. Both cases set
		/// the design size and each widget's position, size, anchors and visibility.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
			default:
				this.DesignWidth = 960f;
				this.DesignHeight = 544f;
				//// ImageBox_1
				this.ImageBox_1.SetPosition(0.00f, 0.00f);
				this.ImageBox_1.SetSize(960.00f, 544.00f);
				this.ImageBox_1.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.Visible = true;
				//// ImageBox_4
				this.ImageBox_4.SetPosition(0.00f, 420.00f);
				this.ImageBox_4.SetSize(960.00f, 124.00f);
				this.ImageBox_4.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_4.Visible = true;
				//// ImageBox_2
				this.ImageBox_2.SetPosition(0.00f, -18.00f);
				this.ImageBox_2.SetSize(960.00f, 488.00f);
				this.ImageBox_2.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
				//// Picture
				this.Picture.SetPosition(80.00f, 40.00f);
				this.Picture.SetSize(380.00f, 389.00f);
				this.Picture.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Picture.Visible = true;
				//// CompleteText
				this.CompleteText.SetPosition(486.00f, 171.00f);
				this.CompleteText.SetSize(353.00f, 201.00f);
				this.CompleteText.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.CompleteText.Visible = true;
				//// Label_2
				this.Label_2.SetPosition(486.00f, 124.00f);
				this.Label_2.SetSize(353.00f, 47.00f);
				this.Label_2.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				//// LevelPack
				this.LevelPack.SetPosition(486.00f, 80.00f);
				this.LevelPack.SetSize(353.00f, 44.00f);
				this.LevelPack.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.LevelPack.Visible = true;
				//// BackButton
				this.BackButton.SetPosition(20.00f, 454.00f);
				this.BackButton.SetSize(90.00f, 90.00f);
				this.BackButton.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.BackButton.Visible = true;
				break;
			// Reached only when Vertical is passed explicitly, because the constructor's build
			// always uses the horizontal layout.
			case global::Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				this.DesignWidth = 544f;
				this.DesignHeight = 960f;
				//// ImageBox_1
				this.ImageBox_1.SetPosition(-20.00f, -31.00f);
				this.ImageBox_1.SetSize(200.00f, 200.00f);
				this.ImageBox_1.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.Visible = true;
				//// ImageBox_4
				this.ImageBox_4.SetPosition(200.00f, 271.00f);
				this.ImageBox_4.SetSize(200.00f, 200.00f);
				this.ImageBox_4.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_4.Visible = true;
				//// ImageBox_2
				this.ImageBox_2.SetPosition(200.00f, 66.00f);
				this.ImageBox_2.SetSize(200.00f, 200.00f);
				this.ImageBox_2.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
				//// Picture
				this.Picture.SetPosition(80.00f, 180.00f);
				this.Picture.SetSize(200.00f, 200.00f);
				this.Picture.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Picture.Visible = true;
				//// CompleteText
				this.CompleteText.SetPosition(532.00f, 250.00f);
				this.CompleteText.SetSize(214.00f, 36.00f);
				this.CompleteText.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.CompleteText.Visible = true;
				//// Label_2
				this.Label_2.SetPosition(560.00f, 104.00f);
				this.Label_2.SetSize(214.00f, 36.00f);
				this.Label_2.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				//// LevelPack
				this.LevelPack.SetPosition(540.00f, 140.00f);
				this.LevelPack.SetSize(214.00f, 36.00f);
				this.LevelPack.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.LevelPack.Visible = true;
				//// BackButton
				this.BackButton.SetPosition(46.00f, 52.00f);
				this.BackButton.SetSize(214.00f, 56.00f);
				this.BackButton.Anchors = global::Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.BackButton.Visible = true;
				break;
			} 
			this._currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			// Two labels take strings from the UI string table and LevelPack gets fixed text;
			// SetLabel and SetLevelPack can later overwrite CompleteText and LevelPack.
			this.CompleteText.Text = UIStringTable.Get(UIStringID.RESID65);
			this.Label_2.Text = UIStringTable.Get(UIStringID.RESID64);
			this.LevelPack.Text = "Level pack";
		}

		private void onShowing(object sender, System.EventArgs e)
		{
			// Every orientation falls through to an empty break, so this handler has no effect.
			switch (this._currentLayoutOrientation)
			{
			case global::Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
			default:
				break;
			} 
		}

		private void onShown(object sender, System.EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
			case global::Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
			default:
				break;
			} 
		}
		
		/// <summary>
		/// Created along with the scene; the constructor places it in RootWidget.
		/// </summary>
		public SnowParticle m_pSnowParticleWidget = new SnowParticle();

		public GameCompleteScene()
		{
			InitializeWidget();
			// This must run after InitializeWidget, because ImageBox_4 has to be a child already
			// for the insert to find it. The snow then sits after the first background and ahead
			// of every other child.
			RootWidget.AddChildBefore(ImageBox_4, m_pSnowParticleWidget);
			
			//Force Fancy Fonts
			Label_2.Font = AppMain.GetUIFont();
			LevelPack.Font = AppMain.GetUIFont();
			CompleteText.Font = AppMain.GetUIFont20();
		}
		
		public void SetLabel( string text )
		{
			CompleteText.Text = text;
		}
		
		public void SetLevelPack( string text )
		{
			LevelPack.Text = text;
		}
		
		public void SetPicture( string pictureName )
		{
			// pictureName is a file name relative to /Application/assets, and each call creates a
			// new ImageAsset.
			Picture.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/"+pictureName );
		}
		
		public void ShowBackButton()
		{
			BackButton.Visible= true;
			// The handler stays attached until the first press removes it.
			AddButtonActions();
		}
		
		void AddButtonActions()
		{
			BackButton.ButtonAction += OnBackButtonPressed;
		}
		
		void RemoveButtonActions()
		{
			BackButton.ButtonAction -= OnBackButtonPressed;
		}

		void OnBackButtonPressed(object sender, System.EventArgs e)
		{
        	// The handler is detached before forwarding, so later presses do nothing until
        	// ShowBackButton attaches it again.
        	RemoveButtonActions();
        	CStateNewFrontEndGameComplete.g_cStateCStateNewFrontEndGameComplete.backButtonPressed( sender, e);
	    }
    }        
}
