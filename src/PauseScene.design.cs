/*
 * Builds the pause menu's widgets: a full-screen, half-transparent panel and four identically
 * styled buttons, all added to the root widget, then positioned by orientation and labelled from
 * the string table. The constructor in PauseScene.cs calls InitializeWidget first, then replaces
 * each button's font with AppMain.GetUIFont() and hides the buttons. That order matters, because
 * SetWidgetLayout makes every widget visible, and the slide-in effects started on Shown are what
 * bring the buttons back. The fade effects act only on Panel_1, which is why it is a separate
 * widget behind the buttons.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public partial class PauseScene : Scene
	{
		/// <summary>
		/// Target of FadeInEffect and FadeOutEffect; the buttons slide, the panel only fades.
		/// </summary>
		private Panel Panel_1;
		private Button ResumeButton;
		private Button RestartStageButton;
		private Button HelpOptionsbutton;
		private Button QuitButton;
		/// <summary>
		/// Records the last orientation passed to SetWidgetLayout; only the switches in onShowing
		/// and onShown read it.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;
	
		#region Widget Init
		private void InitializeWidget()
		{
			// The scene always starts in the horizontal layout; any other orientation needs a
			// later SetWidgetLayout call.
			InitializeWidget(LayoutOrientation.Horizontal);
		}
		
		private void InitializeWidget(LayoutOrientation orientation)
		{
			Panel_1 = new Panel();
			Panel_1.Name = "Panel_1";
	
			ResumeButton = new Button();
			ResumeButton.Name = "ResumeButton";
	
			RestartStageButton = new Button();
			RestartStageButton.Name = "RestartStageButton";
	
			HelpOptionsbutton = new Button();
			HelpOptionsbutton.Name = "HelpOptionsbutton";
	
			QuitButton = new Button();
			QuitButton.Name = "QuitButton";

	
			// Alpha of about one half makes the panel a white wash over whatever is drawn beneath
			// the scene.
			Panel_1.BackgroundColor = new UIColor(1.000000f, 1.000000f, 1.000000f, 0.498039f);
			Panel_1.Clip = true;
	
			ResumeButton.TextColor = new UIColor(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			// This font is temporary; the PauseScene constructor overwrites it with
			// AppMain.GetUIFont() right after InitializeWidget returns.
			ResumeButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			ResumeButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.000000f, 0.000000f, 0.000000f, 1.000000f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			ResumeButton.Style = ButtonStyle.Custom;
			// Shows the On image at rest and the Off image while pressed; a zero nine-patch margin
			// stretches the whole image to the button size.
			ResumeButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0),
			};
	
			RestartStageButton.TextColor = new UIColor(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			RestartStageButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			RestartStageButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.000000f, 0.000000f, 0.000000f, 1.000000f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			RestartStageButton.Style = ButtonStyle.Custom;
			RestartStageButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0),
			};
	
			HelpOptionsbutton.TextColor = new UIColor(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			HelpOptionsbutton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			HelpOptionsbutton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.000000f, 0.000000f, 0.000000f, 1.000000f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			HelpOptionsbutton.Style = ButtonStyle.Custom;
			HelpOptionsbutton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0),
			};
	
			QuitButton.TextColor = new UIColor(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			QuitButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			QuitButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(0.000000f, 0.000000f, 0.000000f, 1.000000f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			QuitButton.Style = ButtonStyle.Custom;
			QuitButton.CustomImage = new CustomButtonImageSettings()
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0),
			};
	
			// The panel is added before the buttons, so it comes first in the root's child order
			// and stays behind them.
			RootWidget.AddChildLast(Panel_1);
			RootWidget.AddChildLast(ResumeButton);
			RootWidget.AddChildLast(RestartStageButton);
			RootWidget.AddChildLast(HelpOptionsbutton);
			RootWidget.AddChildLast(QuitButton);
			// Layout runs before UpdateLanguage, and both run on every InitializeWidget call, so
			// the widgets have sizes and text before the scene is shown.
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}
		#endregion
		
		/// <summary>
		/// Sets the design resolution and each widget's fixed position and size with no anchors, so
		/// nothing adjusts on its own if the screen size changes.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch(orientation)
			{
				case LayoutOrientation.Vertical:
					DesignWidth = 544;
					DesignHeight = 960;
					
					Panel_1.SetPosition(0,0);
					Panel_1.SetSize(100, 100);
					Panel_1.Anchors = Anchors.None;
					Panel_1.Visible = true;
					
					ResumeButton.SetPosition(347,108);
					ResumeButton.SetSize(214, 56);
					ResumeButton.Anchors = Anchors.None;
					ResumeButton.Visible = true;
					
					RestartStageButton.SetPosition(347,203);
					RestartStageButton.SetSize(214, 56);
					RestartStageButton.Anchors = Anchors.None;
					RestartStageButton.Visible = true;
					
					HelpOptionsbutton.SetPosition(341,290);
					HelpOptionsbutton.SetSize(214, 56);
					HelpOptionsbutton.Anchors = Anchors.None;
					HelpOptionsbutton.Visible = true;
					
					QuitButton.SetPosition(382,381);
					QuitButton.SetSize(214, 56);
					QuitButton.Anchors = Anchors.None;
					QuitButton.Visible = true;
				break;
				case LayoutOrientation.Horizontal:
				// Any orientation other than Vertical falls through to this landscape layout.
				default:
					DesignWidth = 960;
					DesignHeight = 544;
					Panel_1.SetPosition(0,0);
					// The panel covers the whole 960 by 544 design area, so fading it tints the
					// full screen.
					Panel_1.SetSize(960, 544);
					Panel_1.Anchors = Anchors.None;
					Panel_1.Visible = true;
					// With x = 305 and width 350, each button's right edge is at 655, leaving 305
					// on both sides, so the buttons are centred horizontally.
					ResumeButton.SetPosition(305,29);
					ResumeButton.SetSize(350, 128);
					ResumeButton.Anchors = Anchors.None;
					ResumeButton.Visible = true;
					// The top edges step by 120 (29, 149, 269, 389), and the last button ends at
					// 389 + 125 = 514.
					RestartStageButton.SetPosition(305,149);
					RestartStageButton.SetSize(350, 125);
					RestartStageButton.Anchors = Anchors.None;
					RestartStageButton.Visible = true;
					HelpOptionsbutton.SetPosition(305,269);
					HelpOptionsbutton.SetSize(350, 125);
					HelpOptionsbutton.Anchors = Anchors.None;
					HelpOptionsbutton.Visible = true;
					QuitButton.SetPosition(305,389);
					QuitButton.SetSize(350, 125);
					QuitButton.Anchors = Anchors.None;
					QuitButton.Visible = true;
				break;
			}
			_currentLayoutOrientation = orientation;
		}
		
		/// <summary>
		/// Reads each button's label from UIStringTable by id and can be called again to refresh
		/// the text; RESID11 is the label of the button that opens the help and options scene.
		/// </summary>
		public void UpdateLanguage()
		{
			ResumeButton.Text = UIStringTable.Get(UIStringID.RESID18);
			RestartStageButton.Text = UIStringTable.Get(UIStringID.RESID19);
			HelpOptionsbutton.Text = UIStringTable.Get(UIStringID.RESID11);
			QuitButton.Text = UIStringTable.Get(UIStringID.RESID20);
		}
		
		private void onShowing(object sender, System.EventArgs e)
		{
			switch(_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					break;
				case LayoutOrientation.Horizontal:
				default:
					break;
			}
		}
		
		private void onShown(object sender, System.EventArgs e)
		{
			switch(_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					break;
				case LayoutOrientation.Horizontal:
				default:
					break;
			}
		}
		
		
	}
}
