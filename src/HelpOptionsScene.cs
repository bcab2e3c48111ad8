/*
 * Builds and drives a help/options menu scene: four text buttons and an icon-only back button over
 * background images, a bottom bar, a snowman picture and a snow particle widget. The constructor
 * builds the widgets and hooks Shown. SceneOnShown then places the buttons as fractions of the
 * framebuffer size and slides them in. When the first button's slide-in ends, the touch handlers
 * are attached. A press detaches the handlers, records the button and slides everything out. When
 * the first button's slide-out ends, OnStopTransitionOut pops this scene or pushes a cached
 * sub-scene, while m_bFrontend picks between two placements and decides whether the credits button
 * and snowman appear.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public class HelpOptionsScene : Scene
	{
		/// <summary>
		/// Half-transparent white panel (alpha about 0.5) that covers the whole design area. It is
		/// added to RootWidget first, so every other widget comes after it in child order.
		/// </summary>
		private Panel sceneBackgroundPanel;
		private ImageBox BackgroundImageBox;
		private ImageBox BottomPanelImageBox;
		private ImageBox PolarSnowman;
		private Button HowtoPlayButton;
		private Button ControlsButton;
		private Button SettingsButton;
		private Button CreditsButton;
		private Button BackButton;

		/// <summary>
		/// The parameterless overload builds the Landscape layout, which SetWidgetLayout handles in
		/// its default branch.
		/// </summary>
		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Landscape);
		}

		/// <summary>
		/// Creates every widget before styling them, adds them to RootWidget, and only then runs
		/// layout and text, because SetWidgetLayout and UpdateLanguage dereference all of these
		/// fields.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			sceneBackgroundPanel = new Panel();
			sceneBackgroundPanel.Name = "sceneBackgroundPanel";
			BackgroundImageBox = new ImageBox();
			BackgroundImageBox.Name = "BackgroundImageBox";
			BottomPanelImageBox = new ImageBox();
			BottomPanelImageBox.Name = "BottomPanelImageBox";
			PolarSnowman = new ImageBox();
			PolarSnowman.Name = "PolarSnowman";
			HowtoPlayButton = new Button();
			HowtoPlayButton.Name = "HowtoPlayButton";
			ControlsButton = new Button();
			ControlsButton.Name = "ControlsButton";
			SettingsButton = new Button();
			SettingsButton.Name = "SettingsButton";
			CreditsButton = new Button();
			CreditsButton.Name = "CreditsButton";
			BackButton = new Button();
			BackButton.Name = "BackButton";

			sceneBackgroundPanel.BackgroundColor = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f);
			BackgroundImageBox.Image = new ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
			BackgroundImageBox.ImageScaleType = ImageScaleType.AspectOutside;
			BottomPanelImageBox.Image = new ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
			PolarSnowman.Image = new ImageAsset("/Application/assets/Gui_Title_Polar_Snowman.png");
			PolarSnowman.ImageScaleType = ImageScaleType.AspectInside;
			HowtoPlayButton.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			HowtoPlayButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			HowtoPlayButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 1.0f), 
				HorizontalOffset = 2.0f, 
				VerticalOffset = 2.0f, 
			};
			// Custom style is what makes the button draw CustomImage. The normal state shows the
			// "On" panel and the pressed state the "Off" panel, and the all-zero nine-patch margin
			// reserves no fixed border, so the whole image scales with the button.
			HowtoPlayButton.Style = ButtonStyle.Custom;
			HowtoPlayButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"), 
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"), 
				BackgroundDisabledImage = null, 
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0), 
			};
			ControlsButton.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			ControlsButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			ControlsButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 1.0f), 
				HorizontalOffset = 2.0f, 
				VerticalOffset = 2.0f, 
			};
			ControlsButton.Style = ButtonStyle.Custom;
			ControlsButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"), 
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"), 
				BackgroundDisabledImage = null, 
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0), 
			};
			SettingsButton.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			SettingsButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			SettingsButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 1.0f), 
				HorizontalOffset = 2.0f, 
				VerticalOffset = 2.0f, 
			};
			SettingsButton.Style = ButtonStyle.Custom;
			SettingsButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"), 
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"), 
				BackgroundDisabledImage = null, 
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0), 
			};
			CreditsButton.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			CreditsButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			CreditsButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 1.0f), 
				HorizontalOffset = 2.0f, 
				VerticalOffset = 2.0f, 
			};
			CreditsButton.Style = ButtonStyle.Custom;
			CreditsButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"), 
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"), 
				BackgroundDisabledImage = null, 
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0), 
			};
			// The back button shows only an icon over the small panel images; UpdateLanguage never
			// gives it text.
			BackButton.IconImage = new ImageAsset("/Application/assets/HUD_Arrow.png");
			BackButton.Style = ButtonStyle.Custom;
			BackButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png"), 
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png"), 
				BackgroundDisabledImage = null, 
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0), 
			};

			// Child order here sets the stacking of the widgets; the constructor later inserts the
			// snow particle widget just before BottomPanelImageBox.
			RootWidget.AddChildLast(sceneBackgroundPanel);
			RootWidget.AddChildLast(BackgroundImageBox);
			RootWidget.AddChildLast(BottomPanelImageBox);
			RootWidget.AddChildLast(PolarSnowman);
			RootWidget.AddChildLast(HowtoPlayButton);
			RootWidget.AddChildLast(ControlsButton);
			RootWidget.AddChildLast(SettingsButton);
			RootWidget.AddChildLast(CreditsButton);
			RootWidget.AddChildLast(BackButton);


			SetWidgetLayout(orientation);
			UpdateLanguage();
		}

		/// <summary>
		/// Portrait gets a 544x960 design size, and every other orientation value falls to the
		/// default 960x544 branch. The orientation passed in is stored in
		/// _currentLayoutOrientation, which the onShowing and onShown switches read.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation) {
			case LayoutOrientation.Portrait:
				DesignWidth = 544.0f;
				DesignHeight = 960.0f;
				sceneBackgroundPanel.SetPosition(0.0f, 0.0f);
				sceneBackgroundPanel.SetSize(544.0f, 960.0f);
				// Only the background panel is anchored to all four edges so it stretches with the
				// scene; every other widget has Anchors.None and keeps its fixed rectangle.
				sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right;
				sceneBackgroundPanel.Visible = true;
				BackgroundImageBox.SetPosition(9.0f, -13.0f);
				BackgroundImageBox.SetSize(200.0f, 200.0f);
				BackgroundImageBox.Anchors = Anchors.None;
				BackgroundImageBox.Visible = true;
				BottomPanelImageBox.SetPosition(200.0f, 271.0f);
				BottomPanelImageBox.SetSize(200.0f, 200.0f);
				BottomPanelImageBox.Anchors = Anchors.None;
				BottomPanelImageBox.Visible = true;
				PolarSnowman.SetPosition(224.0f, 112.0f);
				PolarSnowman.SetSize(200.0f, 200.0f);
				PolarSnowman.Anchors = Anchors.None;
				PolarSnowman.Visible = true;
				HowtoPlayButton.SetPosition(347.0f, 108.0f);
				HowtoPlayButton.SetSize(214.0f, 56.0f);
				HowtoPlayButton.Anchors = Anchors.None;
				HowtoPlayButton.Visible = true;
				ControlsButton.SetPosition(347.0f, 203.0f);
				ControlsButton.SetSize(214.0f, 56.0f);
				ControlsButton.Anchors = Anchors.None;
				ControlsButton.Visible = true;
				SettingsButton.SetPosition(341.0f, 290.0f);
				SettingsButton.SetSize(214.0f, 56.0f);
				SettingsButton.Anchors = Anchors.None;
				SettingsButton.Visible = true;
				CreditsButton.SetPosition(347.0f, 108.0f);
				CreditsButton.SetSize(214.0f, 56.0f);
				CreditsButton.Anchors = Anchors.None;
				CreditsButton.Visible = true;
				BackButton.SetPosition(46.0f, 52.0f);
				BackButton.SetSize(214.0f, 56.0f);
				BackButton.Anchors = Anchors.None;
				BackButton.Visible = true;

				break;

			// Landscape stacks the four text buttons in a column at x=500, each 350x125, at y =
			// 29, 154, 269 and 389. SceneOnShown later overwrites the positions of the first
			// three, so these values hold only until the scene is shown.
			default:
				DesignWidth = 960.0f;
				DesignHeight = 544.0f;
				sceneBackgroundPanel.SetPosition(0.0f, 0.0f);
				sceneBackgroundPanel.SetSize(960.0f, 544.0f);
				sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right;
				sceneBackgroundPanel.Visible = true;
				BackgroundImageBox.SetPosition(0.0f, 0.0f);
				BackgroundImageBox.SetSize(960.0f, 544.0f);
				BackgroundImageBox.Anchors = Anchors.None;
				BackgroundImageBox.Visible = true;
				BottomPanelImageBox.SetPosition(0.0f, 420.0f);
				BottomPanelImageBox.SetSize(960.0f, 124.0f);
				BottomPanelImageBox.Anchors = Anchors.None;
				BottomPanelImageBox.Visible = true;
				PolarSnowman.SetPosition(0.0f, 0.0f);
				PolarSnowman.SetSize(431.0f, 501.0f);
				PolarSnowman.Anchors = Anchors.None;
				PolarSnowman.Visible = true;
				HowtoPlayButton.SetPosition(500.0f, 29.0f);
				HowtoPlayButton.SetSize(350.0f, 125.0f);
				HowtoPlayButton.Anchors = Anchors.None;
				HowtoPlayButton.Visible = true;
				ControlsButton.SetPosition(500.0f, 154.0f);
				ControlsButton.SetSize(350.0f, 125.0f);
				ControlsButton.Anchors = Anchors.None;
				ControlsButton.Visible = true;
				SettingsButton.SetPosition(500.0f, 269.0f);
				SettingsButton.SetSize(350.0f, 125.0f);
				SettingsButton.Anchors = Anchors.None;
				SettingsButton.Visible = true;
				CreditsButton.SetPosition(500.0f, 389.0f);
				CreditsButton.SetSize(350.0f, 125.0f);
				CreditsButton.Anchors = Anchors.None;
				CreditsButton.Visible = true;
				BackButton.SetPosition(20.0f, 454.0f);
				BackButton.SetSize(90.0f, 90.0f);
				BackButton.Anchors = Anchors.None;
				BackButton.Visible = true;

				break;

			}
			_currentLayoutOrientation = orientation;
		}

		/// <summary>
		/// Reads each button label from UIStringTable by ID; it can be called again at any time to
		/// reload the four labels.
		/// </summary>
		public void UpdateLanguage()
		{
			HowtoPlayButton.Text = UIStringTable.Get(UIStringID.RESID12);
			ControlsButton.Text = UIStringTable.Get(UIStringID.RESID13);
			SettingsButton.Text = UIStringTable.Get(UIStringID.RESID14);
			CreditsButton.Text = UIStringTable.Get(UIStringID.RESID1);
		}

		private LayoutOrientation _currentLayoutOrientation;
		/// <summary>
		/// Created by the field initializer, so it already exists when the constructor inserts it
		/// into RootWidget.
		/// </summary>
		public SnowParticle m_pSnowParticleWidget=new SnowParticle();
			/// <summary>
			/// Defaults to false until SetFrontend is called; it selects the placements and effects
			/// in SceneOnShown and TransitionOut and is handed on to the pushed sub-scenes.
			/// </summary>
			bool m_bFrontend;

		private void onShowing(object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation) {
			case LayoutOrientation.Landscape:
				break;

			case LayoutOrientation.Portrait:
				break;

			}
		}

		private void onShown(object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation) {
			case LayoutOrientation.Landscape:
				break;

			case LayoutOrientation.Portrait:
				break;

			}
		}

		/// <summary>
		/// Button handlers are not attached here; they are attached only after the entrance
		/// slide-in finishes. The 28-point bold fonts set in InitializeWidget are replaced by the
		/// font from AppMain.GetUIFont.
		/// </summary>
		public HelpOptionsScene()
		{
			InitializeWidget();
			// Inserting the snow particle widget before the bottom bar puts it after the
			// background image but before the bar and the buttons in child order.
			RootWidget.AddChildBefore( BottomPanelImageBox,m_pSnowParticleWidget);
			
			HowtoPlayButton.TextFont=AppMain.GetUIFont();
			SettingsButton.TextFont=AppMain.GetUIFont();
			ControlsButton.TextFont=AppMain.GetUIFont();
			CreditsButton.TextFont=AppMain.GetUIFont();

			Shown += SceneOnShown;
		}

		/// <summary>
		/// Call this before the scene is shown, because SceneOnShown reads m_bFrontend to choose
		/// positions and to show or hide the credits button and snowman. Here it only toggles the
		/// background image and the bottom bar.
		/// </summary>
		public void SetFrontend(bool bFrontend)
		{
			m_bFrontend=bFrontend;
			BackgroundImageBox.Visible=m_bFrontend;
			BottomPanelImageBox.Visible=m_bFrontend;
		}
		
		/// <summary>
		/// Must stay balanced with RemoveButtonActions. Subscribing the same handler twice without
		/// removing it would make one press run that handler twice.
		/// </summary>
		void AddButtonActions()
		{
			BackButton.ButtonAction += backButtonPressed;
			HowtoPlayButton.ButtonAction += howtoPlayButtonPressed;
			SettingsButton.ButtonAction += settingsButtonPressed;
			ControlsButton.ButtonAction += controlsButtonPressed;
			CreditsButton.ButtonAction += creditsButtonPressed;
		}
		
		void RemoveButtonActions()
		{
			BackButton.ButtonAction -= backButtonPressed;
			HowtoPlayButton.ButtonAction -= howtoPlayButtonPressed;
			SettingsButton.ButtonAction -= settingsButtonPressed;
			ControlsButton.ButtonAction -= controlsButtonPressed;
			CreditsButton.ButtonAction -= creditsButtonPressed;
		}
		
		/// <summary>
		/// Hooked only to HowtoPlayButton's slide-in. Buttons therefore accept presses only after
		/// the 500 ms entrance, since all the effects share that duration.
		/// </summary>
		void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}
		/// <summary>
		/// Set by TransitionOut when the snowman was slid out, so that the next show slides it back
		/// in. It is cleared as soon as it is consumed.
		/// </summary>
		bool m_bShowBear=false;
		
		/// <summary>
		/// Positions are fractions of the framebuffer so that they scale with its size. For
		/// example, fX = 500/960 gives Placex = 500 on a 960-wide framebuffer and 1000 on a
		/// 1920-wide one. Only the first three buttons are moved; CreditsButton and BackButton keep
		/// their SetWidgetLayout positions.
		/// </summary>
		void SceneOnShown(object sender, EventArgs e)
		{
			if(m_bFrontend)
			{
				float fX=0.5208333f;//500f/960f;
				float fY=0.053308822f;//29f/544f;
				
				float Placex=UISystem.FramebufferWidth*fX;
				float Placey=UISystem.FramebufferHeight*fY;
				
				HowtoPlayButton.SetPosition(Placex, Placey);
				// 149/544 puts Controls at y=149 on a 544-high framebuffer, slightly above the 154
				// used in SetWidgetLayout.
				fY=0.27389705f;//149f/544f;
				Placey=UISystem.FramebufferHeight*fY;
				ControlsButton.SetPosition(Placex, Placey);
				fY=0.494485294f;//269f/544
				Placey=UISystem.FramebufferHeight*fY;
				SettingsButton.SetPosition(Placex, Placey);
				
				
				// Only this effect carries EffectStopped; the other slide-ins run in parallel with
				// the same 500 ms length, so its end marks the end of the whole entrance.
				SlideInEffect effect = SlideInEffect.CreateAndStart(HowtoPlayButton, 500, FourWayDirection.Down, SlideInEffectInterpolator.EaseOutQuad);
				effect.EffectStopped += OnTransitionInStopped;
				SlideInEffect.CreateAndStart(SettingsButton, 500, FourWayDirection.Left, SlideInEffectInterpolator.EaseOutQuad);
				SlideInEffect.CreateAndStart(ControlsButton, 500, FourWayDirection.Left, SlideInEffectInterpolator.EaseOutQuad);
			}
			else
			{
				// Outside the front end, the buttons sit further right and lower: x = 305 and y =
				// 89, 204 and 323 on a 960x544 framebuffer.
				float fX=0.317708343f;//305f/960f;
				float fY=0.163602951f;//89f/544f;
				
				float Placex=UISystem.FramebufferWidth*fX;
				float Placey=UISystem.FramebufferHeight*fY;
				
				HowtoPlayButton.SetPosition(Placex, Placey);
				
				
				fY=0.384191185f;//204f/544f;
				Placey=UISystem.FramebufferHeight*fY;
				ControlsButton.SetPosition(Placex, Placey);
				
				fY=0.604779422f;//323f/544f;
				Placey=UISystem.FramebufferHeight*fY;
				SettingsButton.SetPosition(Placex, Placey);		
				
				
				SlideInEffect effect = SlideInEffect.CreateAndStart(HowtoPlayButton, 500, FourWayDirection.Down, SlideInEffectInterpolator.EaseOutQuad);
				effect.EffectStopped += OnTransitionInStopped;
				SlideInEffect.CreateAndStart(ControlsButton, 500, FourWayDirection.Left, SlideInEffectInterpolator.EaseOutQuad);
				SlideInEffect.CreateAndStart(SettingsButton, 500, FourWayDirection.Up, SlideInEffectInterpolator.EaseOutQuad);
			}
			
			// The back button slides in on every show, whatever the mode.
			SlideInEffect.CreateAndStart(BackButton, 500, FourWayDirection.Right, SlideInEffectInterpolator.EaseOutQuad);
			// The snowman slides in only if the last transition out slid it away; a back press
			// leaves it in place.
			if(m_bShowBear)
			{
				m_bShowBear=false;	
				SlideInEffect.CreateAndStart(PolarSnowman, 500, FourWayDirection.Right, SlideInEffectInterpolator.EaseOutQuad);
			}
			// Outside the front end, the credits button and snowman are hidden rather than
			// animated; in the front end, credits slides in and the snowman is made visible.
			if(!m_bFrontend)
			{
				CreditsButton.Visible=false;
				PolarSnowman.Visible=false;
					
			}
			else
			{
				SlideInEffect.CreateAndStart(CreditsButton, 500, FourWayDirection.Up, SlideInEffectInterpolator.EaseOutQuad);
				PolarSnowman.Visible=true;
			}
				
		}
		/// <summary>
		/// Set by TransitionOut and read once by OnStopTransitionOut, which then clears it; it
		/// stays null while no transition is pending.
		/// </summary>
		Button m_pSelectedButton;
		/// <summary>
		/// Runs when HowtoPlayButton's slide-out ends. Back pops this scene. Each other button
		/// looks up its sub-scene in AppMain by key, creates and registers it on the first visit,
		/// passes on the frontend flag and pushes it. A value matching no button does nothing.
		/// </summary>
		void OnStopTransitionOut(object sender, EventArgs e)
		{
			if(m_pSelectedButton==BackButton)
			{
				UISystem.PopScene();
			}
			else if(m_pSelectedButton==HowtoPlayButton)
			{
				HowToPlayScene scene=AppMain.GetUIScene("howto") as HowToPlayScene;
				if(scene==null)
				{
					scene=new HowToPlayScene();
					AppMain.AddUIScene("howto", scene);
				}
				// InitPics is called on every visit, not only on creation, before the scene is
				// pushed.
				scene.InitPics();
				scene.SetFrontend(m_bFrontend);
				UISystem.PushScene(scene);
			}
			else if(m_pSelectedButton==SettingsButton)
			{
				SettingsScene scene=AppMain.GetUIScene("settings") as SettingsScene;
				if(scene==null)
				{
					scene=new SettingsScene();
					AppMain.AddUIScene("settings", scene);
				}
				scene.SetFrontend(m_bFrontend);
				UISystem.PushScene(scene);
			}
			else if(m_pSelectedButton==ControlsButton)
			{
				ControlsScene scene=AppMain.GetUIScene("controls") as ControlsScene;
				if(scene==null)
				{
					scene=new ControlsScene();
					AppMain.AddUIScene("controls", scene);
				}
				scene.SetFrontend(m_bFrontend);
				UISystem.PushScene(scene);
			}
			else if(m_pSelectedButton==CreditsButton)
			{
				CreditsScene scene=AppMain.GetUIScene("credits") as CreditsScene;
				if(scene==null)
				{
					scene=new CreditsScene();
					AppMain.AddUIScene("credits", scene);
				}
								
				// The credits scene gets no frontend flag. Instead this scene subscribes to
				// OnCreditsEnd so that it can pop the credits scene when it finishes.
				UISystem.PushScene(scene);
				
				scene.OnCreditsEnd+=OnCreditsEnd;
			}
			
			m_pSelectedButton=null;
		}
		
		/// <summary>
		/// Unsubscribes before popping so that the cached credits scene never holds more than one
		/// copy of this handler across visits. The direct cast throws if the scene stored under
		/// "credits" is not a CreditsScene.
		/// </summary>
		void OnCreditsEnd(object sender, EventArgs e)
		{
			CreditsScene scene=(CreditsScene)AppMain.GetUIScene("credits");
			scene.OnCreditsEnd-=OnCreditsEnd;
			UISystem.PopScene();
		}

		/// <summary>
		/// Handlers are removed first so that a second press during the 500 ms slide-out cannot
		/// start another transition. moveBear is false only for the back button, which leaves the
		/// snowman in place and m_bShowBear unchanged.
		/// </summary>
		void TransitionOut(Button selectedButton, bool moveBear)
		{
			RemoveButtonActions();
			m_pSelectedButton=selectedButton;
			SlideOutEffect effect;
			
			if(m_bFrontend)
			{
				// As in SceneOnShown, only HowtoPlayButton's effect carries the completion
				// handler, so OnStopTransitionOut runs once per transition.
				effect = SlideOutEffect.CreateAndStart(HowtoPlayButton, 500, FourWayDirection.Up, SlideOutEffectInterpolator.EaseOutQuad);
				effect.EffectStopped += OnStopTransitionOut;
				SlideOutEffect.CreateAndStart(ControlsButton, 500, FourWayDirection.Right, SlideOutEffectInterpolator.EaseOutQuad);
				SlideOutEffect.CreateAndStart(SettingsButton, 500, FourWayDirection.Right, SlideOutEffectInterpolator.EaseOutQuad);
			}
			else
			{
				effect = SlideOutEffect.CreateAndStart(HowtoPlayButton, 500, FourWayDirection.Up, SlideOutEffectInterpolator.EaseOutQuad);
				effect.EffectStopped += OnStopTransitionOut;
				SlideOutEffect.CreateAndStart(ControlsButton, 500, FourWayDirection.Right, SlideOutEffectInterpolator.EaseOutQuad);
				SlideOutEffect.CreateAndStart(SettingsButton, 500, FourWayDirection.Down, SlideOutEffectInterpolator.EaseOutQuad);
			}
			SlideOutEffect.CreateAndStart(BackButton, 500, FourWayDirection.Left, SlideOutEffectInterpolator.EaseOutQuad);
			// Credits and the snowman are animated out only in front-end mode, the only mode in
			// which SceneOnShown shows them.
			if(m_bFrontend)
			{
				SlideOutEffect.CreateAndStart(CreditsButton, 500, FourWayDirection.Down, SlideOutEffectInterpolator.EaseOutQuad);
				if(moveBear)
				{
					SlideOutEffect.CreateAndStart(PolarSnowman, 500, FourWayDirection.Left, SlideOutEffectInterpolator.EaseOutQuad);
					m_bShowBear=true;
				}
			}
			
		}

		/// <summary>
		/// Plays entry 1 of the front-end sound array at full volume in the sound-effects group;
		/// the back button uses entry 2 instead.
		/// </summary>
		void PlaySelectSound()
		{
			SFrontEndResources pFrontEndResource=CResourceManager.g_ResourceManager.GetGlobalResources().pFrontEnd;
			Galbenor.LlSound.PlayEffect(pFrontEndResource.apSounds[1],1.0f,1.0f,false,Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS,0, false);
		}
		/// <summary>
		/// Plays entry 2 of the front-end sounds, then starts the slide-out that ends by popping
		/// this scene.
		/// </summary>
		private void backButtonPressed(object sender, TouchEventArgs e)
		{
			SFrontEndResources pFrontEndResource=CResourceManager.g_ResourceManager.GetGlobalResources().pFrontEnd;
			Galbenor.LlSound.PlayEffect(pFrontEndResource.apSounds[2],1.0f,1.0f,false,Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS,0, false);
			
			TransitionOut(BackButton, false);
		}

		/// <summary>
		/// Each of the four text-button handlers plays the select sound and then starts a slide-out
		/// that also moves the snowman in front-end mode.
		/// </summary>
		private void howtoPlayButtonPressed(object sender, TouchEventArgs e)
		{
			PlaySelectSound();
		
			TransitionOut(HowtoPlayButton, true);
		}

		private void settingsButtonPressed(object sender, TouchEventArgs e)
		{
			PlaySelectSound();
		
			TransitionOut(SettingsButton, true);
		}

		private void controlsButtonPressed(object sender, TouchEventArgs e)
		{
			PlaySelectSound();
		
			TransitionOut(ControlsButton, true);
		}

		private void creditsButtonPressed(object sender, TouchEventArgs e)
		{
			PlaySelectSound();
		
			TransitionOut(CreditsButton, true);
		}

	}
}
