/*
 * Builds a credits screen from a full-screen background, a bottom option bar, a snow particle
 * widget and a back button, then cycles four credit panels with slide and fade effects. Showing
 * the scene slides the back button in and pages in panel 0. OnUpdate pages the current panel out
 * every 8000 time units, and when that slide stops the next panel is paged in, wrapping after the
 * fourth. Pressing back slides the button and the current panel out, sets m_bEnd so no further
 * panel follows, and raises OnCreditsEnd when the button's slide-out stops.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public class CreditsScene : Scene
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_1;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		private Sce.PlayStation.HighLevel.UI.Button BackButton;
		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;
		
		#region Widget Setup
		/// <summary>
		/// Uses the horizontal layout, which is the one SetWidgetLayout falls through to by
		/// default.
		/// </summary>
		private void InitializeWidget()
		{
			InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal);	
		}
		
		private void InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			this.ImageBox_1 = new Sce.PlayStation.HighLevel.UI.ImageBox();
						this.ImageBox_2 = new Sce.PlayStation.HighLevel.UI.ImageBox();
						this.BackButton = new Sce.PlayStation.HighLevel.UI.Button();
						
						this.ImageBox_1.Name = "ImageBox_1";
						this.ImageBox_2.Name = "ImageBox_2";
						this.BackButton.Name = "BackButton";
						
						
			
			// ImageBox_1
						this.ImageBox_1.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
						this.ImageBox_1.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
						// ImageBox_2
						this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
						// BackButton
						
			this.BackButton.IconImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/HUD_Arrow.png");
			this.BackButton.Style = ButtonStyle.Custom;
			this.BackButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings()
			{
				BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png"),
				BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0),
			};
						
			this.RootWidget.AddChildLast(this.ImageBox_1);
			this.RootWidget.AddChildLast(this.ImageBox_2);
			this.RootWidget.AddChildLast(this.BackButton);
			
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}
		
		public void SetWidgetLayout(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			switch (orientation)
			{
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				this.DesignWidth  = 544.0f;
				this.DesignHeight = 960.0f;
				
				this.ImageBox_1.SetPosition(300.0f, 120.0f);
this.ImageBox_1.SetSize(200.0f, 200.0f);
this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
this.ImageBox_1.Visible = true;
this.ImageBox_2.SetPosition(200.0f, 271.0f);
this.ImageBox_2.SetSize(200.0f, 200.0f);
this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
this.ImageBox_2.Visible = true;
this.BackButton.SetPosition(46.0f, 52.0f);
this.BackButton.SetSize(214.0f, 56.0f);
this.BackButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
this.BackButton.Visible = true;
				break;

			default:
				// In this layout the bar (y 420, height 124) and the 90-high button at y 454 both
				// end at the bottom edge, 544.
				this.DesignWidth  = 960.0f;
				this.DesignHeight = 544.0f;
				
				this.ImageBox_1.SetPosition(0.0f, 0.0f);
this.ImageBox_1.SetSize(960.0f, 544.0f);
this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
this.ImageBox_1.Visible = true;
this.ImageBox_2.SetPosition(0.0f, 420.0f);
this.ImageBox_2.SetSize(960.0f, 124.0f);
this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
this.ImageBox_2.Visible = true;
this.BackButton.SetPosition(20.0f, 454.0f);
this.BackButton.SetSize(90.0f, 90.0f);
this.BackButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
this.BackButton.Visible = true;
				break;
			}
			
			// Stored for onShowing and onShown, which switch on it.
			_currentLayoutOrientation = orientation;
		}
		#endregion
		
		#region Language Update
		public void UpdateLanguage()
		{
		}
		#endregion
		
		#region Orientation Events
		private void onShowing(object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				break;

			default:
				break;
			}
		}
		
		private void onShown(object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				break;

			default:
				break;
			}
		}
		#endregion
		
		public SnowParticle m_pSnowParticleWidget = new SnowParticle();
		
		public CreditsScene()
		{
			InitializeWidget();
			
			// Inserting before ImageBox_2 places the snow between the background and the option
			// bar in the root's child order.
			this.RootWidget.AddChildBefore (this.ImageBox_2, m_pSnowParticleWidget);
			
			// Starts hidden; TransitionIn slides the button in once the scene is shown.
			this.BackButton.Visible = false;
			
			this.Shown += SceneOnShown;
			
			// The rest of the class assumes exactly four panels: SceneOnShown loops over 4 and
			// OnStopPageOut wraps after index 3.
			m_pPanelList = new List<Panel>(4);
			m_pPanelList.Add (new CreditsPanel1());
			m_pPanelList.Add (new CreditsPanel2());
			m_pPanelList.Add (new CreditsPanel3());
			m_pPanelList.Add (new CreditsPanel4());
		}
		
		private void AddButtonActions()
		{
			this.BackButton.ButtonAction += backButtonPressed;
		}
		
		private void RemoveButtonActions()
		{
			this.BackButton.ButtonAction -= backButtonPressed;
		}
		
		/// <summary>
		/// The back button gets its handler only after its slide-in stops, so presses during the
		/// intro run nothing.
		/// </summary>
		private void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}
		
		private void PageIn (int nPage, float fTime)
		{
			m_pPanelList[nPage].Visible = false;
			// Inserting before BackButton keeps the button after the panel in the child order.
			this.RootWidget.InsertChildBefore(m_pPanelList[nPage], this.BackButton);
			
			SlideInEffect.CreateAndStart(m_pPanelList[nPage], fTime, FourWayDirection.Left, SlideInEffectInterpolator.Liner);
			FadeInEffect.CreateAndStart(m_pPanelList[nPage], fTime, FadeInEffectInterpolator.Liner);
		}
		
		private void PageOut (int nPage, float fTime)
		{
			// Stops a second slide-out from starting, for example a back press while a timed
			// page-out is running; OnStopPageOut clears the flag.
			if (!m_bPageSlidingOut)
			{
				m_bPageSlidingOut = true;
				SlideOutEffect pEffect = SlideOutEffect.CreateAndStart(m_pPanelList[nPage], fTime, FourWayDirection.Right, SlideOutEffectInterpolator.Liner);
				pEffect.EffectStopped += OnStopPageOut;
				FadeOutEffect.CreateAndStart(m_pPanelList[nPage], fTime, FadeOutEffectInterpolator.Liner);
			}
		}
		
		private void OnStopPageOut(object sender, EventArgs e)
		{
			// m_nCurrentPanel still names the panel that just slid out, because the index only
			// advances after this removal.
			this.RootWidget.RemoveChild (m_pPanelList[m_nCurrentPanel]);
			m_bPageSlidingOut = false;
			
			// After a back press m_bEnd is set, so no next panel is paged in.
			if (!m_bEnd)
			{
				m_nCurrentPanel ++;
				// Wraps 3 back to 0, so panels cycle 0, 1, 2, 3, 0.
				if (m_nCurrentPanel > 3)
				{
					m_nCurrentPanel = 0;
				}
			
				PageIn (m_nCurrentPanel, 500.0f);
			}
		}
		
		private void SceneOnShown(object sender, EventArgs e)
		{
			// Removes any panels left from an earlier showing, so each visit starts with none
			// attached.
			for (int i=0; i<4; i++)
			{
				this.RootWidget.RemoveChild (m_pPanelList[i]);	
			}
			
			TransitionIn(500.0f);
			
			m_nCurrentPanel = 0;
			// Restarting the timer gives panel 0 the full 8000 before its first page-out.
			m_fPanelChangeTimer = 0.0f;
			
			PageIn (m_nCurrentPanel, 500.0f);
		}
		
		private void TransitionIn(float fTime)
		{
			SlideInEffect pEffect = SlideInEffect.CreateAndStart(this.BackButton, fTime, FourWayDirection.Right, SlideInEffectInterpolator.Liner);
			pEffect.EffectStopped += OnTransitionInStopped;
		}
		
		private void OnStopEffect(object sender, EventArgs e)
		{
			if (OnCreditsEnd != null)
			{
				// Raised with null event arguments once the back button's slide-out has stopped.
				OnCreditsEnd(this, null);	
			}
			
			// Cleared so that a later showing of the scene cycles panels again.
			m_bEnd = false;
		}

		public void TransitionOut(float fTime)
		{
			// Unhooked first so further back presses cannot start another transition.
			RemoveButtonActions();
			SlideOutEffect pEffect = SlideOutEffect.CreateAndStart(this.BackButton, fTime, FourWayDirection.Left, SlideOutEffectInterpolator.Liner);
			pEffect.EffectStopped += OnStopEffect;
			
			m_bEnd = true;
		}

		public void backButtonPressed(object sender, TouchEventArgs e)
		{
			CStateFrontEnd.PlayBackSound();
			TransitionOut(500.0f);
			
			PageOut (m_nCurrentPanel, 500.0f);
		}
		
		public System.EventHandler OnCreditsEnd;
		
		
		List<Panel> m_pPanelList;
		int m_nCurrentPanel;
		float m_fPanelChangeTimer;
		
		bool m_bPageSlidingOut;
		
		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);
			
			m_fPanelChangeTimer += elapsedTime;
			
			// The timer resets even when PageOut ignores the call because a slide-out is already
			// running, so that cycle is skipped, not queued.
			if (m_fPanelChangeTimer > 8000.0f)
			{
				m_fPanelChangeTimer = 0.0f;
				PageOut (m_nCurrentPanel, 500.0f);
			}
			
		}
		
		bool m_bEnd;
	}
}
