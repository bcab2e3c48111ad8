/*
 * Builds and runs a puzzle-mode level-select screen on the PlayStation Mobile UI toolkit. The
 * constructor creates the widgets, swaps the designer's single placeholder page for MAX_LEVELS
 * LevelSelect pages laid out five per line, and hooks the scroll, show and hide events. Init
 * resets the screenshot-loading state, moves the page panel to the selected pack's current stage
 * and numbers every page; Free cleans every page and resets the same state. Each frame, OnUpdate
 * loads screenshots for the visible line one page at a time and enables PlayLevel only when the
 * star total reaches that line's threshold. Button handlers are attached only while the scene is
 * shown, and presses are forwarded to the puzzle-mode state object.
 */
namespace TelviLin
{
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Environment;
	using Sce.PlayStation.Core.Input;
	using Sce.PlayStation.Core.Graphics;
	using Sce.PlayStation.HighLevel.GameEngine2D;
	using Sce.PlayStation.HighLevel.UI;
	public class FrontendPuzzleModeScene : global::Sce.PlayStation.HighLevel.UI.Scene
	{
		const int MAX_LEVELS = 50;

		/// <summary>
		/// Uses the landscape layout; the constructor calls this before it replaces the placeholder
		/// page and the fonts.
		/// </summary>
		private void InitializeWidget()
		{
			this.InitializeWidget(LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Creates, names and styles every widget, then adds them to RootWidget, registers the show
		/// effects, and applies the layout and text. SetWidgetLayout has to run after the widgets
		/// exist, because it writes to each of them.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.sceneBackgroundPanel = new global::Sce.PlayStation.HighLevel.UI.Panel();
			this.Background = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_1 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_2 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.LevelSelectPanel = new global::Sce.PlayStation.HighLevel.UI.PagePanel();
			this.BackButton = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.Star3 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.StarsAchieved = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.ViewMap = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.PlayLevel = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.sceneBackgroundPanel.Name = "sceneBackgroundPanel";
			this.Background.Name = "Background";
			this.ImageBox_1.Name = "ImageBox_1";
			this.ImageBox_2.Name = "ImageBox_2";
			this.LevelSelectPanel.Name = "LevelSelectPanel";
			this.BackButton.Name = "BackButton";
			this.Star3.Name = "Star3";
			this.StarsAchieved.Name = "StarsAchieved";
			this.ViewMap.Name = "ViewMap";
			this.PlayLevel.Name = "PlayLevel";
			
			this.sceneBackgroundPanel.BackgroundColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			this.Background.Image = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
			this.Background.ImageScaleType = global::Sce.PlayStation.HighLevel.UI.ImageScaleType.NinePatch;
			this.ImageBox_1.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Level_DotPanelH.png");
			this.ImageBox_1.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.Center;
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Level_DotPanelV.png");
			this.ImageBox_2.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.Center;
			// Placeholder page only; the constructor disposes it and removes it so that page
			// indexes line up with level numbers.
			this.LevelSelectPanel.AddPage(new global::TelviLin.LevelSelect());
			this.BackButton.IconImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/HUD_Arrow.png");
			this.BackButton.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// BackButton has no disabled image. Only PlayLevel, further down, gets one, because
			// OnUpdate toggles its Enabled state.
			this.BackButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() {
				BackgroundNormalImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png"),
				BackgroundPressedImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new global::Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)
			};
			this.Star3.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Level_StarColour.png");
			this.StarsAchieved.TextColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			// The constructor replaces this font with AppMain.GetUIFont(), as it also does for the
			// two text buttons.
			this.StarsAchieved.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, (uint)36, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.StarsAchieved.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.StarsAchieved.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.StarsAchieved.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings() {
				Color = new global::Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 1f),
				HorizontalOffset = (float)2,
				VerticalOffset = (float)2
			};
			this.ViewMap.TextColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			this.ViewMap.TextFont = new global::Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, (uint)25, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.ViewMap.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings() {
				Color = new global::Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 1f),
				HorizontalOffset = (float)2,
				VerticalOffset = (float)2
			};
			this.ViewMap.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.ViewMap.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() {
				BackgroundNormalImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new global::Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)
			};
			this.PlayLevel.TextColor = new global::Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			this.PlayLevel.TextFont = new global::Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, (uint)25, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.PlayLevel.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings() {
				Color = new global::Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 1f),
				HorizontalOffset = (float)2,
				VerticalOffset = (float)2
			};
			this.PlayLevel.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.PlayLevel.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() {
				BackgroundNormalImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = new global::Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Disabled.png"),
				BackgroundNinePatchMargin = new global::Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)
			};

			// The child order is the order the constructor relies on when it inserts the snow
			// widget just before ImageBox_1, which places it above both backgrounds.
			base.RootWidget.AddChildLast(this.sceneBackgroundPanel);
			base.RootWidget.AddChildLast(this.Background);
			base.RootWidget.AddChildLast(this.ImageBox_1);
			base.RootWidget.AddChildLast(this.ImageBox_2);
			base.RootWidget.AddChildLast(this.LevelSelectPanel);
			base.RootWidget.AddChildLast(this.BackButton);
			base.RootWidget.AddChildLast(this.Star3);
			base.RootWidget.AddChildLast(this.StarsAchieved);
			base.RootWidget.AddChildLast(this.ViewMap);
			base.RootWidget.AddChildLast(this.PlayLevel);
			// Showing hides the foreground widgets and Shown animates them back in, so both
			// handlers read the orientation that SetWidgetLayout stored.
			this.Showing += new global::System.EventHandler(this.onShowing);
			this.Shown += new global::System.EventHandler(this.onShown);
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}

		/// <summary>
		/// Sets the design size and the position, size, anchors and visibility of every widget.
		/// Vertical gives a 544x960 portrait layout, and any other value falls to the 960x544
		/// landscape layout. The chosen orientation is stored for the show handlers.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch(orientation)
			{
				case LayoutOrientation.Vertical:
				{
					base.DesignWidth = 544f;
					base.DesignHeight = 960f;
					this.sceneBackgroundPanel.SetPosition(0f, 0f);
					this.sceneBackgroundPanel.SetSize(544f, 960f);
					// Only the plain background panel is anchored on all four sides; every other
					// widget keeps its fixed position.
					this.sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right;
					this.sceneBackgroundPanel.Visible = true;
					this.Background.SetPosition(83f, -15f);
					this.Background.SetSize(200f, 200f);
					this.Background.Anchors = Anchors.None;
					this.Background.Visible = true;
					this.ImageBox_1.SetPosition(337f, 459f);
					this.ImageBox_1.SetSize(200f, 200f);
					this.ImageBox_1.Anchors = Anchors.None;
					this.ImageBox_1.Visible = true;
					this.ImageBox_2.SetPosition(170f, 73f);
					this.ImageBox_2.SetSize(200f, 200f);
					this.ImageBox_2.Anchors = Anchors.None;
					this.ImageBox_2.Visible = true;
					this.LevelSelectPanel.SetPosition(402f, 219f);
					this.LevelSelectPanel.SetSize(100f, 50f);
					this.LevelSelectPanel.Anchors = Anchors.None;
					this.LevelSelectPanel.Visible = true;
					this.BackButton.SetPosition(-54f, 464f);
					this.BackButton.SetSize(214f, 56f);
					this.BackButton.Anchors = Anchors.None;
					this.BackButton.Visible = true;
					this.Star3.SetPosition(745f, 42f);
					this.Star3.SetSize(200f, 200f);
					this.Star3.Anchors = Anchors.None;
					this.Star3.Visible = true;
					this.StarsAchieved.SetPosition(321f, 255f);
					this.StarsAchieved.SetSize(214f, 36f);
					this.StarsAchieved.Anchors = Anchors.None;
					this.StarsAchieved.Visible = true;
					this.ViewMap.SetPosition(220f, 424f);
					this.ViewMap.SetSize(214f, 56f);
					this.ViewMap.Anchors = Anchors.None;
					this.ViewMap.Visible = true;
					this.PlayLevel.SetPosition(220f, 424f);
					this.PlayLevel.SetSize(214f, 56f);
					this.PlayLevel.Anchors = Anchors.None;
					this.PlayLevel.Visible = true;
					break;
				}
				// Landscape layout, the one the parameterless InitializeWidget uses.
				default:
				{
					base.DesignWidth = 960f;
					base.DesignHeight = 544f;
					this.sceneBackgroundPanel.SetPosition(0f, 0f);
					this.sceneBackgroundPanel.SetSize(960f, 544f);
					this.sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right;
					this.sceneBackgroundPanel.Visible = true;
					this.Background.SetPosition(0f, 0f);
					this.Background.SetSize(960f, 544f);
					this.Background.Anchors = Anchors.None;
					this.Background.Visible = true;
					this.ImageBox_1.SetPosition(393f, 508f);
					this.ImageBox_1.SetSize(173f, 39f);
					this.ImageBox_1.Anchors = Anchors.None;
					this.ImageBox_1.Visible = true;
					this.ImageBox_2.SetPosition(-5f, 131f);
					this.ImageBox_2.SetSize(45f, 281f);
					this.ImageBox_2.Anchors = Anchors.None;
					this.ImageBox_2.Visible = true;
					// The page panel covers the whole screen but comes before the buttons and the
					// star widgets in child order.
					this.LevelSelectPanel.SetPosition(0f, 0f);
					this.LevelSelectPanel.SetSize(960f, 544f);
					this.LevelSelectPanel.Anchors = Anchors.None;
					this.LevelSelectPanel.Visible = true;
					this.BackButton.SetPosition(20f, 454f);
					this.BackButton.SetSize(90f, 90f);
					this.BackButton.Anchors = Anchors.None;
					this.BackButton.Visible = true;
					// The star image and the StarsAchieved label overlap in the bottom-right
					// corner, so the count is drawn on top of the star.
					this.Star3.SetPosition(832f, 416f);
					this.Star3.SetSize(128f, 128f);
					this.Star3.Anchors = Anchors.None;
					this.Star3.Visible = true;
					this.StarsAchieved.SetPosition(854f, 456f);
					this.StarsAchieved.SetSize(83f, 59f);
					this.StarsAchieved.Anchors = Anchors.None;
					this.StarsAchieved.Visible = true;
					this.ViewMap.SetPosition(145f, 471f);
					this.ViewMap.SetSize(235f, 73f);
					this.ViewMap.Anchors = Anchors.None;
					this.ViewMap.Visible = true;
					this.PlayLevel.SetPosition(579f, 471f);
					this.PlayLevel.SetSize(235f, 73f);
					this.PlayLevel.Anchors = Anchors.None;
					this.PlayLevel.Visible = true;
					break;
				}
			}
			// Read by onShowing and onShown to choose their branch.
			this._currentLayoutOrientation = orientation;
		}

		/// <summary>
		/// Only the two button captions come from the string table. StarsAchieved shows a fixed
		/// "10" until Init writes the real total star count.
		/// </summary>
		public void UpdateLanguage()
		{
			this.StarsAchieved.Text = "10";
			this.ViewMap.Text = UIStringTable.Get(UIStringID.RESID59);
			this.PlayLevel.Text = UIStringTable.Get(UIStringID.RESID73);
		}

		/// <summary>
		/// Hides every widget except the two backgrounds before the scene appears, so the effects
		/// in onShown start from hidden. Both branches set the same widgets.
		/// </summary>
		private void onShowing(object sender, global::System.EventArgs e)
		{
			switch(this._currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
				{
					this.ImageBox_1.Visible = false;
					this.ImageBox_2.Visible = false;
					this.LevelSelectPanel.Visible = false;
					this.BackButton.Visible = false;
					this.Star3.Visible = false;
					this.StarsAchieved.Visible = false;
					this.ViewMap.Visible = false;
					this.PlayLevel.Visible = false;
					break;
				}
				default:
				{
					this.ImageBox_1.Visible = false;
					this.ImageBox_2.Visible = false;
					this.LevelSelectPanel.Visible = false;
					this.BackButton.Visible = false;
					this.Star3.Visible = false;
					this.StarsAchieved.Visible = false;
					this.ViewMap.Visible = false;
					this.PlayLevel.Visible = false;
					break;
				}
			}
		}

		/// <summary>
		/// Starts one slide or fade effect for each widget hidden in onShowing. The dot panels,
		/// ViewMap and PlayLevel slide up, BackButton and the vertical dot panel slide right, and
		/// the page panel and the star widgets fade. Both branches are the same.
		/// </summary>
		private void onShown(object sender, global::System.EventArgs e)
		{
			switch(this._currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
				{
					SlideInEffect effect_ImageBox_1XSlideInEffect = new SlideInEffect();
					effect_ImageBox_1XSlideInEffect.Widget = ImageBox_1;
					effect_ImageBox_1XSlideInEffect.MoveDirection = FourWayDirection.Up;
					effect_ImageBox_1XSlideInEffect.Start();
					SlideInEffect effect_ImageBox_2XSlideInEffect = new SlideInEffect();
					effect_ImageBox_2XSlideInEffect.Widget = ImageBox_2;
					effect_ImageBox_2XSlideInEffect.MoveDirection = FourWayDirection.Right;
					effect_ImageBox_2XSlideInEffect.Start();
					FadeInEffect effect_LevelSelectPanelXFadeInEffect = new FadeInEffect();
					effect_LevelSelectPanelXFadeInEffect.Widget = LevelSelectPanel;
					effect_LevelSelectPanelXFadeInEffect.Start();
					SlideInEffect effect_BackButtonXSlideInEffect = new SlideInEffect();
					effect_BackButtonXSlideInEffect.Widget = BackButton;
					effect_BackButtonXSlideInEffect.MoveDirection = FourWayDirection.Right;
					effect_BackButtonXSlideInEffect.Start();
					FadeInEffect effect_Star3XFadeInEffect = new FadeInEffect();
					effect_Star3XFadeInEffect.Widget = Star3;
					effect_Star3XFadeInEffect.Start();
					FadeInEffect effect_StarsAchievedXFadeInEffect = new FadeInEffect();
					effect_StarsAchievedXFadeInEffect.Widget = StarsAchieved;
					effect_StarsAchievedXFadeInEffect.Start();
					SlideInEffect effect_ViewMapXSlideInEffect = new SlideInEffect();
					effect_ViewMapXSlideInEffect.Widget = ViewMap;
					effect_ViewMapXSlideInEffect.MoveDirection = FourWayDirection.Up;
					effect_ViewMapXSlideInEffect.Start();
					SlideInEffect effect_PlayLevelXSlideInEffect = new SlideInEffect();
					effect_PlayLevelXSlideInEffect.Widget = PlayLevel;
					effect_PlayLevelXSlideInEffect.MoveDirection = FourWayDirection.Up;
					effect_PlayLevelXSlideInEffect.Start();
					break;
				}
				default:
				{
					SlideInEffect effect_ImageBox_1XSlideInEffect = new SlideInEffect();
					effect_ImageBox_1XSlideInEffect.Widget = ImageBox_1;
					effect_ImageBox_1XSlideInEffect.MoveDirection = FourWayDirection.Up;
					effect_ImageBox_1XSlideInEffect.Start();
					SlideInEffect effect_ImageBox_2XSlideInEffect = new SlideInEffect();
					effect_ImageBox_2XSlideInEffect.Widget = ImageBox_2;
					effect_ImageBox_2XSlideInEffect.MoveDirection = FourWayDirection.Right;
					effect_ImageBox_2XSlideInEffect.Start();
					FadeInEffect effect_LevelSelectPanelXFadeInEffect = new FadeInEffect();
					effect_LevelSelectPanelXFadeInEffect.Widget = LevelSelectPanel;
					effect_LevelSelectPanelXFadeInEffect.Start();
					SlideInEffect effect_BackButtonXSlideInEffect = new SlideInEffect();
					effect_BackButtonXSlideInEffect.Widget = BackButton;
					effect_BackButtonXSlideInEffect.MoveDirection = FourWayDirection.Right;
					effect_BackButtonXSlideInEffect.Start();
					FadeInEffect effect_Star3XFadeInEffect = new FadeInEffect();
					effect_Star3XFadeInEffect.Widget = Star3;
					effect_Star3XFadeInEffect.Start();
					FadeInEffect effect_StarsAchievedXFadeInEffect = new FadeInEffect();
					effect_StarsAchievedXFadeInEffect.Widget = StarsAchieved;
					effect_StarsAchievedXFadeInEffect.Start();
					SlideInEffect effect_ViewMapXSlideInEffect = new SlideInEffect();
					effect_ViewMapXSlideInEffect.Widget = ViewMap;
					effect_ViewMapXSlideInEffect.MoveDirection = FourWayDirection.Up;
					effect_ViewMapXSlideInEffect.Start();
					SlideInEffect effect_PlayLevelXSlideInEffect = new SlideInEffect();
					effect_PlayLevelXSlideInEffect.Widget = PlayLevel;
					effect_PlayLevelXSlideInEffect.MoveDirection = FourWayDirection.Up;
					effect_PlayLevelXSlideInEffect.Start();
					break;
				}
			}
		}

		/// <summary>
		/// Empty finalizer; page cleanup happens only through Free.
		/// </summary>
		~FrontendPuzzleModeScene()
		{
		}

		/// <summary>
		/// Calls Clean on all 50 pages. The direct cast throws if any page is not a LevelSelect.
		/// Setting the cache line back to -1 makes the next OnUpdate treat the visible line as new
		/// and reload its screenshots.
		/// </summary>
		public void Free()
		{
			for( int i = 0; i < MAX_LEVELS; ++i ) {
				LevelSelect level = (LevelSelect)LevelSelectPanel.GetPage( i );
				level.Clean();
			}
			m_nPicCacheLine = -1;
			m_nLoadCount = 0;
			m_nLoadIndex = 0;
		}
		
		/// <summary>
		/// Call before showing the scene. It resets the loading state, selects the page for the
		/// pack's current stage, shows the star total, and gives each page its level number, which
		/// OnUpdate, OnPanelClicked and playButtonPressed later read back.
		/// </summary>
		public void Init()
		{
			m_nPicCacheLine = -1;
			m_nLoadCount = 0;
			m_nLoadIndex = 0;
			
			uint nPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			
			int currentLevel = (int)CGameManager.g_GameManager.GetCurrentStage(nPack) % MAX_LEVELS;
			
			// The index is read, its x and y are changed, and it is written back through the
			// property.
			PagePanel.SPageIndex pageIdx = LevelSelectPanel.CurrentPageIndex;
			pageIdx.x = currentLevel % 5;
			pageIdx.y = currentLevel / 5;
			LevelSelectPanel.CurrentPageIndex = pageIdx;
			LevelSelectPanel.SetupPageVisible();

			
			StarsAchieved.Text = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount().ToString();
			
			// Page i receives level number i. A page that is not a LevelSelect gives null from the
			// as cast and throws on the call.
			for( uint i = 0; i < MAX_LEVELS; ++i )
			{
			    LevelSelect levelSelect = LevelSelectPanel.GetPage((int)i) as LevelSelect; 
				levelSelect.SetLevelNo( (int)i );
			}
		}
		
		/// <summary>
		/// Adds the touch handlers while the scene is visible. OnSceneHidden removes them, so each
		/// show adds exactly one set.
		/// </summary>
		private void OnSceneShown( object sender, System.EventArgs e )
		{
			this.AddButtonActions();
		}
		
		/// <summary>
		/// Inserted before ImageBox_1 by the constructor, so the snow sits above both backgrounds
		/// and below the dot panels and the page panel.
		/// </summary>
		public SnowParticle m_pSnowParticleWidget = new SnowParticle();
		
		/// <summary>
		/// Builds the widgets, then swaps the placeholder page for 50 fresh LevelSelect pages.
		/// Scroll, show and hide handlers are attached once for the scene's lifetime.
		/// </summary>
		public FrontendPuzzleModeScene ()
		{
			this.InitializeWidget();
			this.RootWidget.AddChildBefore( ImageBox_1, m_pSnowParticleWidget );
			StarsAchieved.Font = AppMain.GetUIFont();
			(LevelSelectPanel.GetPage(0) as LevelSelect).Dispose();
			// Without this removal the placeholder would stay at index 0 and shift every level
			// page by one.
			LevelSelectPanel.RemovePageAt(0);
			
			// Five per line matches the % 5 and / 5 arithmetic in Init, OnPanelClicked and
			// OnUpdate.
			LevelSelectPanel.PanelsPerLine = 5;
			for( uint i = 0; i < MAX_LEVELS; ++i )
			{
				LevelSelect levelSelect = new LevelSelect();
				LevelSelectPanel.AddPage(levelSelect);
			}
			
			PlayLevel.TextFont = AppMain.GetUIFont();
			
			ViewMap.TextFont = AppMain.GetUIFont();
			
			// Plays the swipe sound on scroll. It is attached here permanently, unlike the button
			// handlers.
			LevelSelectPanel.ScrollAction += new System.EventHandler<System.EventArgs>(this.OnPagePanelScroll);
			
			this.Shown += new System.EventHandler( OnSceneShown );
			this.Hidden += new System.EventHandler( OnSceneHidden );
		}
		
		/// <summary>
		/// Static, so it is shared by every instance. This class only flips it in
		/// viewButtonPressed.
		/// </summary>
		public static bool m_bShowLevelMap = false;
		
		private void OnSceneHidden( object sender, System.EventArgs e )
		{
			this.RemoveButtonActions();
		}
		
		private void OnPanelClicked( object sender, System.EventArgs e )
		{
			int currentLevel = ((LevelSelect)LevelSelectPanel.GetPage( LevelSelectPanel.GetLinearPageIndex() )).GetLevelNo();
			uint totalStars = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount();
			// Integer division rounds down to the first level of the line, so levels 10 to 14 all
			// need 10 stars.
			uint stars = (uint)((currentLevel / 5) * 5); // calculate the max position of stars for the line a level is on
			if( stars <= totalStars ) // enough stars for this level
			{
				playButtonPressed( sender, null );
			}
		}
		
		/// <summary>
		/// Paired with RemoveButtonActions; adding twice without removing would make each press
		/// fire twice.
		/// </summary>
		private void AddButtonActions()
		{
			BackButton.ButtonAction += new global::System.EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(this.backButtonPressed);
			PlayLevel.ButtonAction += new global::System.EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(this.playButtonPressed);
			ViewMap.ButtonAction += new System.EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(this.viewButtonPressed);
			LevelSelectPanel.PanelClickedAction += new global::System.EventHandler<System.EventArgs>(this.OnPanelClicked);
		}
		
		/// <summary>
		/// Removing with newly built delegates works because C# delegate equality compares the
		/// target and the method.
		/// </summary>
		private void RemoveButtonActions()
		{
			BackButton.ButtonAction -= new global::System.EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(this.backButtonPressed);
			PlayLevel.ButtonAction -= new global::System.EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(this.playButtonPressed);
			ViewMap.ButtonAction -= new System.EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(this.viewButtonPressed);
			LevelSelectPanel.PanelClickedAction -= new global::System.EventHandler<System.EventArgs>(this.OnPanelClicked);
		}
		
		/// <summary>
		/// Attached in the constructor, so it runs whenever the panel scrolls.
		/// </summary>
		private void OnPagePanelScroll( object sender, System.EventArgs e )
		{
			CStateFrontEnd.PlaySwipeSound();
		}
		
		/// <summary>
		/// Forwards to the puzzle-mode state, which decides where to go next.
		/// </summary>
		private void backButtonPressed (object sender, Sce.PlayStation.HighLevel.UI.TouchEventArgs e)
		{
			CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.backButtonPressed();
		}
		
		/// <summary>
		/// Starts the level on the current page, using the number Init assigned. It does no star
		/// check itself: the button path depends on OnUpdate disabling PlayLevel, and
		/// OnPanelClicked checks before it calls.
		/// </summary>
		private void playButtonPressed (object sender, Sce.PlayStation.HighLevel.UI.TouchEventArgs e)
		{
			int currentLevel = ((LevelSelect)LevelSelectPanel.GetPage( LevelSelectPanel.GetLinearPageIndex() )).GetLevelNo();
			CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.loadLevelButtonPressed( (uint)currentLevel );
			
		}
		
		/// <summary>
		/// Only flips the shared flag and plays a sound; this class draws nothing differently.
		/// </summary>
		private void viewButtonPressed (object sender, Sce.PlayStation.HighLevel.UI.TouchEventArgs e)
		{
			m_bShowLevelMap = !m_bShowLevelMap;
			CStateFrontEnd.PlaySelectSound();
		}

		/// <summary>
		/// Line whose five pages hold loaded screenshots, or -1 when none is loaded.
		/// </summary>
		int m_nPicCacheLine;
		/// <summary>
		/// Pages still to load on the cached line, counting down from 5 to 0.
		/// </summary>
		int m_nLoadCount;
		/// <summary>
		/// Linear index of the page loading now. It cycles through one line only.
		/// </summary>
		int m_nLoadIndex;
		
		/// <summary>
		/// Runs the frame-by-frame screenshot loader and the PlayLevel gate before the base update.
		/// </summary>
		protected override void OnUpdate (float elapsedTime)
		{
			bool bHasLoaded = true;
			// While loads are pending, nothing moves on until the current page reports HasLoaded,
			// so only one screenshot loads at a time.
			if( m_nLoadCount > 0 )
			{
				bHasLoaded = (LevelSelectPanel.GetPage( m_nLoadIndex ) as LevelSelect).HasLoaded();
				if( bHasLoaded )
				{
					--m_nLoadCount;
					int x = m_nLoadIndex % 5;
					int y = m_nLoadIndex / 5;
					// Advances to the next column and wraps within the same line. Starting at page
					// 13, the order is 13, 14, 10, 11, 12.
					m_nLoadIndex = y * 5 + ( x + 1 ) % 5;
				}
			}
			
			// A new line is taken up only when no load is in progress, the panel is not being
			// dragged, and the visible line differs from the cached one. The old line's five pages
			// are cleaned first.
			if( bHasLoaded && !LevelSelectPanel.IsDragging() && LevelSelectPanel.CurrentPageIndex.y != m_nPicCacheLine )
			{
				if( m_nPicCacheLine != -1 )
				{
					for( uint i = 0; i < 5; ++i )
					{
						( LevelSelectPanel.GetPage( (int)(i + m_nPicCacheLine * 5) ) as LevelSelect ).Clean();
					}
				}
				
				// Loading starts at the page on screen, so its screenshot appears first.
				m_nLoadIndex = LevelSelectPanel.CurrentPageIndex.y * 5 + LevelSelectPanel.CurrentPageIndex.x;
				m_nLoadCount = 5;
				m_nPicCacheLine = LevelSelectPanel.CurrentPageIndex.y;
			}
			
			// Issued at most once for each page: right after a new line is chosen, and right after
			// the previous page finishes.
			if( bHasLoaded && m_nLoadCount > 0 )
			{
				(LevelSelectPanel.GetPage( m_nLoadIndex ) as LevelSelect).LoadScreenShot();
			}
			
			// Recomputed every frame, so PlayLevel follows scrolling and star changes. It uses the
			// same rule as OnPanelClicked, where line n needs n * 5 stars.
			int currentLevel = ((LevelSelect)LevelSelectPanel.GetPage( LevelSelectPanel.GetLinearPageIndex() )).GetLevelNo();
			uint totalStars = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount();
			uint stars = (uint)((currentLevel / 5) * 5); // calculate the max position of stars for the line a level is on
			PlayLevel.Enabled = stars <= totalStars;
			
			base.OnUpdate( elapsedTime );
		}

		private global::Sce.PlayStation.HighLevel.UI.Panel sceneBackgroundPanel;

		private global::Sce.PlayStation.HighLevel.UI.ImageBox Background;

		private global::Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_1;

		private global::Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;

		/// <summary>
		/// After the constructor it holds exactly MAX_LEVELS LevelSelect pages, in level order.
		/// </summary>
		private global::Sce.PlayStation.HighLevel.UI.PagePanel LevelSelectPanel;

		private global::Sce.PlayStation.HighLevel.UI.Button BackButton;

		private global::Sce.PlayStation.HighLevel.UI.ImageBox Star3;

		private global::Sce.PlayStation.HighLevel.UI.Label StarsAchieved;

		private global::Sce.PlayStation.HighLevel.UI.Button ViewMap;

		private global::Sce.PlayStation.HighLevel.UI.Button PlayLevel;

		/// <summary>
		/// Orientation last passed to SetWidgetLayout.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;
	}
}
