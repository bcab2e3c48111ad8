/*
 * Shows the how-to-play screen: a swipeable pager with one HowToPlayPanel per entry in
 * m_nHowToHash, layered over a title background, a bottom bar and a snow particle widget, plus a
 * back button. The constructor fills every page description from the tutorial manager, but
 * pictures load lazily. InitPics arms OnUpdate, which requests one page image at a time and waits
 * for it to be ready before requesting the next. Showing the scene slides in the pager and back
 * button and only then wires the button. Pressing it slides both out, pops the scene and unloads
 * every page picture.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace TelviLin
{
	public class HowToPlayScene
		: Sce.PlayStation.HighLevel.UI.Scene
	{
		/// <summary>
		/// Durations passed to the slide effects, for leaving and entering.
		/// </summary>
		private const float TIME_OUT = 500f;
		private const float TIME_IN = 500f;

		/// <summary>
		/// Inserted into the root widget by the constructor, just ahead of the bottom bar.
		/// </summary>
		public SnowParticle m_pSnowParticleWidget = new SnowParticle();
		private Sce.PlayStation.HighLevel.UI.Panel sceneBackgroundPanel;
		private Sce.PlayStation.HighLevel.UI.ImageBox BackgroundImageBox;
		private Sce.PlayStation.HighLevel.UI.ImageBox BottomPanelImageBox;
		private Sce.PlayStation.HighLevel.UI.PagePanel PagePanel_1;
		private Sce.PlayStation.HighLevel.UI.Button BackButton;
		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;

		private bool m_bFrontend;

		/// <summary>
		/// While true, OnUpdate keeps walking the pages to load their pictures; leaving the scene
		/// clears it.
		/// </summary>
		private bool m_bLoadPics = false;
		/// <summary>
		/// Index of the page whose picture was last requested; -1 means none has been requested
		/// yet.
		/// </summary>
		private int m_nLoadIndex = -1;
		/// <summary>
		/// Entry i matches page i of PagePanel_1, because the constructor adds one page per entry
		/// in this order. RemovePics and OnUpdate both rely on that match.
		/// </summary>
		protected uint[] m_nHowToHash = {
			(uint)("MARKER_HELP 24").GetHashCode(), (uint)("MARKER_HELP 26").GetHashCode(), (uint)("MARKER_HELP 1").GetHashCode(), (uint)("MARKER_HELP 2").GetHashCode(), 
			(uint)("MARKER_HELP 3").GetHashCode(), (uint)("MARKER_HELP 29").GetHashCode(), (uint)("MARKER_HELP 30").GetHashCode(), (uint)("MARKER_HELP 7").GetHashCode(), 
			(uint)("MARKER_HELP 8").GetHashCode(), (uint)("MARKER_HELP 9").GetHashCode(), (uint)("MARKER_HELP 19").GetHashCode(), (uint)("MARKER_HELP 18").GetHashCode(), 
			(uint)("MARKER_HELP 14").GetHashCode(), (uint)("MARKER_HELP 15").GetHashCode(), (uint)("MARKER_HELP 20").GetHashCode(), (uint)("MARKER_HELP 37").GetHashCode(), 
			(uint)("MARKER_HELP 36").GetHashCode()
		};


		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			sceneBackgroundPanel = new Sce.PlayStation.HighLevel.UI.Panel();
			sceneBackgroundPanel.Name = "sceneBackgroundPanel";
			BackgroundImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
			BackgroundImageBox.Name = "BackgroundImageBox";
			BottomPanelImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
			BottomPanelImageBox.Name = "BottomPanelImageBox";
			PagePanel_1 = new Sce.PlayStation.HighLevel.UI.PagePanel();
			PagePanel_1.Name = "PagePanel_1";
			BackButton = new Sce.PlayStation.HighLevel.UI.Button();
			BackButton.Name = "BackButton";
			this.sceneBackgroundPanel.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 0.49803922f);
			this.BackgroundImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
			this.BackgroundImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			this.BottomPanelImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
			// Adds a throwaway page during build; the constructor removes it at index 0 before
			// adding the real pages.
			this.PagePanel_1.AddPage(new HowToPlayPanel());
			this.BackButton.IconImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/HUD_Arrow.png");
			this.BackButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.BackButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings {
				BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png"),
				BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)
			};
			// Children are added back to front, so the back button draws over the pager, and the
			// pager draws over the bars and background.
			this.RootWidget.AddChildLast(sceneBackgroundPanel);
			this.RootWidget.AddChildLast(BackgroundImageBox);
			this.RootWidget.AddChildLast(BottomPanelImageBox);
			this.RootWidget.AddChildLast(PagePanel_1);
			this.RootWidget.AddChildLast(BackButton);
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}

		/// <summary>
		/// Vertical uses a 544x960 design and every other orientation uses 960x544. Both set all
		/// children visible, which undoes an earlier SetFrontend(false).
		/// </summary>
		public void SetWidgetLayout(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			switch (orientation)
			{
				case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
					this.DesignWidth = 544f;
					this.DesignHeight = 960f;
					sceneBackgroundPanel.SetPosition(0f, 0f);
					sceneBackgroundPanel.SetSize(544f, 960f);
					sceneBackgroundPanel.Anchors = (Anchors.Left | Anchors.Top | Anchors.Right | Anchors.Bottom);
					sceneBackgroundPanel.Visible = true;
					BackgroundImageBox.SetPosition(0f, 0f);
					BackgroundImageBox.SetSize(200f, 200f);
					BackgroundImageBox.Anchors = Anchors.None;
					BackgroundImageBox.Visible = true;
					BottomPanelImageBox.SetPosition(200f, 271f);
					BottomPanelImageBox.SetSize(200f, 200f);
					BottomPanelImageBox.Anchors = Anchors.None;
					BottomPanelImageBox.Visible = true;
					PagePanel_1.SetPosition(400f, 240f);
					PagePanel_1.SetSize(100f, 50f);
					PagePanel_1.Anchors = Anchors.None;
					PagePanel_1.Visible = true;
					BackButton.SetPosition(46f, 52f);
					BackButton.SetSize(214f, 56f);
					BackButton.Anchors = Anchors.None;
					BackButton.Visible = true;
					break;
				default:
					this.DesignWidth = 960f;
					this.DesignHeight = 544f;
					sceneBackgroundPanel.SetPosition(0f, 0f);
					sceneBackgroundPanel.SetSize(960f, 544f);
					sceneBackgroundPanel.Anchors = (Anchors.Left | Anchors.Top | Anchors.Right | Anchors.Bottom);
					sceneBackgroundPanel.Visible = true;
					BackgroundImageBox.SetPosition(0f, 0f);
					BackgroundImageBox.SetSize(960f, 544f);
					BackgroundImageBox.Anchors = Anchors.None;
					BackgroundImageBox.Visible = true;
					BottomPanelImageBox.SetPosition(0f, 420f);
					BottomPanelImageBox.SetSize(960f, 124f);
					BottomPanelImageBox.Anchors = Anchors.None;
					BottomPanelImageBox.Visible = true;
					PagePanel_1.SetPosition(0f, 0f);
					PagePanel_1.SetSize(960f, 520f);
					PagePanel_1.Anchors = Anchors.None;
					PagePanel_1.Visible = true;
					BackButton.SetPosition(20f, 454f);
					BackButton.SetSize(90f, 90f);
					BackButton.Anchors = Anchors.None;
					BackButton.Visible = true;
					break;
			}
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
		}

		private void onShowing(object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
				case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
					break;
				default:
					break;
			}
		}

		private void onShown(object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
				case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Advances picture loading by at most one page per frame. Starting from -1, the first
		/// frame moves to 0 and requests page 0's image. Later frames wait until page 0 reports
		/// loaded, then move to 1, and so on. After the last page is loaded the index reaches
		/// m_nHowToHash.Length (17) and loading switches off.
		/// </summary>
		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);

			if (m_bLoadPics)
			{
				// The -1 test comes first so GetPage is never called with -1.
				if (m_nLoadIndex == -1 || (PagePanel_1.GetPage(m_nLoadIndex) as HowToPlayPanel).IsLoaded())
				{
					++m_nLoadIndex;
					if (m_nLoadIndex < m_nHowToHash.Length)
					{
						// Uses the panel texture file of the tutorial's first page as that page's
						// picture.
						STutorialResource tutorial = CTutorialManager.g_TutorialManager.GetTutorialForHash(m_nHowToHash[m_nLoadIndex]);
						(PagePanel_1.GetPage(m_nLoadIndex) as HowToPlayPanel).SetTutorialImage(tutorial.aPages[0].pPanelTexture.pFilename);
					}
					else
					{
						m_bLoadPics = false;
					}
				}
			}
		}

		public HowToPlayScene()
			: base()
		{
			InitializeWidget();

			// Places the snow widget just before the bottom bar in the root's child order.
			this.RootWidget.AddChildBefore(BottomPanelImageBox, m_pSnowParticleWidget);
			// Removes the placeholder page so that page indexes line up with m_nHowToHash.
			PagePanel_1.RemovePageAt(0);

			PagePanel_1.ScrollAction += OnPagePanelScroll;

			uint Hash;
			STutorialResource tutorial;
			HowToPlayPanel panel;
			// Builds the pages with descriptions only; pictures are left for InitPics and OnUpdate
			// to load.
			foreach (uint h in m_nHowToHash)
			{
				Hash = h;
				tutorial = CTutorialManager.g_TutorialManager.GetTutorialForHash(Hash);

				panel = new HowToPlayPanel();
				// Uses the description ID of the tutorial's first page; an ID that GetDescription
				// does not list gives null text.
				panel.SetDescription(GetDescription(tutorial.aPages[0].nDescLangID));
				PagePanel_1.AddPage(panel);
			}

			// Page reset and slide-in happen each time the scene is shown, not once at
			// construction.
			Shown += this.SceneOnShown;
		}

		/// <summary>
		/// Called only when the back button's slide-in ends, so the button cannot act while it is
		/// still moving in.
		/// </summary>
		private void AddButtonActions()
		{
			BackButton.ButtonAction += backButtonPressed;
		}

		private void RemoveButtonActions()
		{
			BackButton.ButtonAction -= backButtonPressed;
		}

		/// <summary>
		/// Restarts the load walk from the first page; OnUpdate does the actual work over later
		/// frames.
		/// </summary>
		public void InitPics()
		{
			m_nLoadIndex = -1;
			m_bLoadPics = true;
		}

		/// <summary>
		/// Clears the flag first so that OnUpdate requests no further pictures, then unloads the
		/// picture of every page from the cache.
		/// </summary>
		public void RemovePics()
		{
			m_bLoadPics = false;
			HowToPlayPanel panel;
			for (int i = 0; i < m_nHowToHash.Length; ++i)
			{
				panel = PagePanel_1.GetPage(i) as HowToPlayPanel;
				panel.RemoveTutorialImage();
			}
		}

		private void OnPagePanelScroll(object sender, EventArgs e)
		{
			// play sfx swipe
			CStateFrontEnd.PlaySwipeSound();
		}

		/// <summary>
		/// Hides the title background and bottom bar when the scene is not used from the front end.
		/// A later SetWidgetLayout call shows them again.
		/// </summary>
		public void SetFrontend(bool bFrontend)
		{
			m_bFrontend = bFrontend;
			BackgroundImageBox.Visible = bFrontend;
			BottomPanelImageBox.Visible = bFrontend;
		}

		private void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}

		private void SceneOnShown(object sender, EventArgs e)
		{
			// Jumps without animation to a default-constructed page index.
			PagePanel_1.ScrollTo(new PagePanel.SPageIndex(), false);

			var slideIn = SlideInEffect.CreateAndStart(
				BackButton,
				TIME_IN,
				FourWayDirection.Up,
				SlideInEffectInterpolator.EaseOutQuad);
			// Only the back button's effect is hooked, so its finish is what enables the button.
			slideIn.EffectStopped += OnTransitionInStopped;

			SlideInEffect.CreateAndStart(
				PagePanel_1,
				TIME_IN,
				FourWayDirection.Down,
				SlideInEffectInterpolator.EaseOutQuad);
		}

		/// <summary>
		/// Runs when the back button's slide-out ends. It pops the scene, then unloads the
		/// pictures.
		/// </summary>
		private void OnStopEffect(object sender, EventArgs e)
		{
			UISystem.PopScene();
			RemovePics();
		}

		/// <summary>
		/// Unhooks the button first so that further presses during the slide-out do nothing. The
		/// scene leaves when the button's effect stops, not the pager's.
		/// </summary>
		private void TransitionOut()
		{
			RemoveButtonActions();

			SlideOutEffect.CreateAndStart(
				PagePanel_1,
				TIME_OUT,
				FourWayDirection.Up,
				SlideOutEffectInterpolator.EaseOutQuad);

			var endEffect = SlideOutEffect.CreateAndStart(
				BackButton,
				TIME_OUT,
				FourWayDirection.Down,
				SlideOutEffectInterpolator.EaseOutQuad);
			endEffect.EffectStopped += OnStopEffect;
		}

		/// <summary>
		/// Clears the loading flag before the exit transition so that no new picture requests start
		/// while the scene is leaving.
		/// </summary>
		private void backButtonPressed(object sender, TouchEventArgs e)
		{
			// Exit the scene.
			m_bLoadPics = false;
			CStateFrontEnd.PlayBackSound();
			TransitionOut();
		}

		/// <summary>
		/// Maps a tutorial description ID to a UI string; for example, 20 gives RESID31. Any ID not
		/// listed returns null.
		/// </summary>
		public static string GetDescription(uint StringId)
		{
			string strOut = null;

			switch (StringId)
			{
				case 20:		strOut = UIStringTable.Get(UIStringID.RESID31);		break;
				case 23:		strOut = UIStringTable.Get(UIStringID.RESID30);		break;
				case 24:		strOut = UIStringTable.Get(UIStringID.RESID32);		break;
				case 25:		strOut = UIStringTable.Get(UIStringID.RESID35);		break;
				case 26:		strOut = UIStringTable.Get(UIStringID.RESID36);		break;
				case 27:		strOut = UIStringTable.Get(UIStringID.RESID37);		break;
				case 37:		strOut = UIStringTable.Get(UIStringID.RESID33);		break;
				case 38:		strOut = UIStringTable.Get(UIStringID.RESID34);		break;
				case 48:		strOut = UIStringTable.Get(UIStringID.RESID40);		break;
				case 49:		strOut = UIStringTable.Get(UIStringID.RESID41);		break;
				case 98:		strOut = UIStringTable.Get(UIStringID.RESID38);		break;
				case 103:		strOut = UIStringTable.Get(UIStringID.RESID42);		break;
				case 287:		strOut = UIStringTable.Get(UIStringID.RESID43);		break;
				case 288:		strOut = UIStringTable.Get(UIStringID.RESID44);		break;
				case 294:		strOut = UIStringTable.Get(UIStringID.RESID28);		break;
				case 295:		strOut = UIStringTable.Get(UIStringID.RESID29);		break;
				case 296:		strOut = UIStringTable.Get(UIStringID.RESID39);		break;
			}

			return strOut;
		}
	}
}
