/*
 * Shows a paged tutorial. The constructor builds one HowToPlayPanel for each page of the tutorial
 * resource and gives each its description. OnUpdate then assigns the page images one at a time,
 * waiting until a panel reports IsLoaded before starting the next. The back button starts hidden:
 * ShowBackButton slides it in, and its press handler is attached only when that slide ends. A
 * press is forwarded to the tutorial state and detaches the handler. Finished releases the images
 * and disposes both child widgets.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Galbenor;
namespace TelviLin
{
	public class TutorialDialog : Dialog
	{
		private PagePanel PagePanel_1;
		
		private Button BackButton;
		private LayoutOrientation _currentLayoutOrientation;
		private STutorialResource m_pRes;

		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Horizontal);
		}
	
		/// <summary>
		/// Builds both child widgets and the back button's custom look, then lays them out for the
		/// given orientation. The show and hide effects set here are replaced later by the
		/// constructor.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.PagePanel_1 = new PagePanel();
			this.PagePanel_1.Name = "PagePanel_1";
			this.BackButton = new Button();
			this.BackButton.Name = "BackButton";
			this.BackButton.IconImage = new ImageAsset("/Application/assets/HUD_Arrow.png");
			this.BackButton.Style = ButtonStyle.Custom;
			
			var backButtonCustomImage = new CustomButtonImageSettings();
			backButtonCustomImage.BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png");
			backButtonCustomImage.BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png");			
			backButtonCustomImage.BackgroundDisabledImage = null;
			backButtonCustomImage.BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0);
			this.BackButton.CustomImage = backButtonCustomImage;
			this.BackgroundStyle = DialogBackgroundStyle.Custom;
			this.CustomBackgroundImage = null;
			this.CustomBackgroundNinePatchMargin = new NinePatchMargin(34, 34, 34, 34);
			this.CustomBackgroundColor = new UIColor(1.0f, 1.0f, 1.0f, 0.4980392f);
			this.AddChildLast(this.PagePanel_1);
			this.AddChildLast(this.BackButton);
			base.ShowEffect =  new FadeInEffect();
			base.HideEffect =  new TiltDropEffect();
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}
		/// <summary>
		/// Vertical uses a 544x960 portrait frame, and every other orientation falls to the 960x544
		/// landscape default. In that default the page panel fills the top 520 pixels and the 90x90
		/// back button spans 20 to 110 across and 454 to 544 down, the bottom-left corner.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
				case LayoutOrientation.Vertical:
					this.SetPosition(0f, 0f);
					this.SetSize(544f, 960f);
					this.Anchors = Anchors.None;
					this.PagePanel_1.SetPosition(392f, 210f);
					this.PagePanel_1.SetSize(100f, 50f);
					this.PagePanel_1.Anchors = Anchors.None;
					this.PagePanel_1.Visible = true;
					this.BackButton.SetPosition(46f, 52f);
					this.BackButton.SetSize(214f, 56f);
					this.BackButton.Anchors = Anchors.None;
					this.BackButton.Visible = true;
					break;
				default:
					this.SetPosition(0f, 0f);
					this.SetSize(960f, 544f);
					this.Anchors = Anchors.None;
					this.PagePanel_1.SetPosition(0f, 0f);
					this.PagePanel_1.SetSize(960f, 520f);
					this.PagePanel_1.Anchors = Anchors.None;
					this.PagePanel_1.Visible = true;

					this.BackButton.SetPosition(20f, 454f);
					this.BackButton.SetSize(90f, 90f);
					this.BackButton.Anchors = Anchors.None;
					this.BackButton.Visible = true;
					break;
			}
			this._currentLayoutOrientation = orientation;
		}
		public void UpdateLanguage()
		{
		}
		private void onShowing(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					break;
			}
		}


		private void onShown(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					break;
			}
		}
		
		//--------------------------Unserialized Code --------------------
		bool m_bLoadPics = false;
		/// <summary>
		/// Index of the page whose image was last requested. A value of -1 means none yet, so the
		/// first OnUpdate starts page 0 without an IsLoaded check.
		/// </summary>
		int m_nLoadIndex = -1;
		
		/// <summary>
		/// The constructor only creates the panels. Setting the index to -1 and raising m_bLoadPics
		/// passes image loading on to OnUpdate, frame by frame.
		/// </summary>
		public TutorialDialog(STutorialResource pRes) : base(null, null)
		{
			m_pRes = pRes;
			InitializeWidget();
			BackButton.Visible = false;
			
			FadeInEffect pInFade = new FadeInEffect();
			pInFade.Time = 500.0f;
			FadeOutEffect pOutFade = new FadeOutEffect();
			pOutFade.Time = 500.0f;
			
			ShowEffect = pInFade;
			HideEffect = pOutFade;
			
			CreatePanels();
			
			m_nLoadIndex = -1;
			m_bLoadPics = true;
		}
		~TutorialDialog()
		{
		}
		protected override void OnUpdate(float elapsedTime)
		{
            base.OnUpdate(elapsedTime);
            
            if(m_bLoadPics)
            {
                // The index moves on only at the start or once the current page reports its image
                // loaded, so at most one load is pending. With 3 pages the index goes -1, 0, 1, 2,
                // and when it reaches 3 m_bLoadPics is cleared.
                if(m_nLoadIndex == -1 || (PagePanel_1.GetPage(m_nLoadIndex) as HowToPlayPanel).IsLoaded())
                {
                    m_nLoadIndex++;
                    if(m_nLoadIndex < m_pRes.nNumberOfPages)
                    {
                        (PagePanel_1.GetPage(m_nLoadIndex) as HowToPlayPanel).SetTutorialImage(m_pRes.aPages[m_nLoadIndex].pPanelTexture.pFilename);
                    }
                    else
                    {
                        m_bLoadPics = false;
                    }
                }
            }
        } 
		/// <summary>
		/// Uses the same page count as CreatePanels, so the indices here match the panels it added.
		/// </summary>
		public void Finished()
		{

			for(uint i = 0; i < m_pRes.nNumberOfPages; i++)
			{
				var pPanel = PagePanel_1.GetPage((int)i) as HowToPlayPanel;
				pPanel.RemoveTutorialImage();
			}
			BackButton.Dispose();
			PagePanel_1.Dispose();		
		}

		private void AddButtonActions()
		{
			this.BackButton.ButtonAction += this.OnBackButtonPressed;
		}
		private void RemoveButtonActions()
		{
			this.BackButton.ButtonAction -= this.OnBackButtonPressed;
		}
		

		private void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}


		/// <summary>
		/// Acts only while the button is hidden. The button stays unresponsive until the elastic
		/// slide from the right ends and OnTransitionInStopped attaches the press handler.
		/// </summary>
		public void ShowBackButton()
		{
			if(!BackButton.Visible) 
			{
				var slideInEffect = SlideInEffect.CreateAndStart(this.BackButton, 500, FourWayDirection.Right, SlideInEffectInterpolator.Elastic);
				slideInEffect.EffectStopped += this.OnTransitionInStopped;
			}
		}
		
		/// <summary>
		/// The handler detaches after forwarding, so later presses do nothing until it is attached
		/// again.
		/// </summary>
		void OnBackButtonPressed(object sender, TouchEventArgs e)
		{
			CStateTutorial.g_cStateCStateTutorial.backButtonPressed(sender,e);
			RemoveButtonActions();
		}
		
		/// <summary>
		/// Page i of PagePanel_1 matches aPages[i]. Only descriptions are set here, and the images
		/// come later through OnUpdate.
		/// </summary>
		private void CreatePanels()
		{
			for(uint i = 0; i < m_pRes.nNumberOfPages; i++)
			{
                var newPage = new HowToPlayPanel();
				newPage.SetDescription(HowToPlayScene.GetDescription(m_pRes.aPages[i].nDescLangID));
                PagePanel_1.AddPage(newPage);
			}
		}
	}
}
