/*
 * Builds a fixed credits panel from three image boxes and three labels, laid out for either a
 * 960x544 landscape or a 544x960 portrait screen. The constructor runs InitializeWidget, which
 * creates and styles the children, adds them in drawing order and then applies the layout and the
 * text. The constructor then gives every plain Label child the app's UI font, gives the name list
 * a separate 20-size font, and finally stretches the panel to the framebuffer size.
 * SetWidgetLayout and UpdateLanguage can be called again later to relayout or retext the existing
 * children without rebuilding them.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public class CreditsPanel1 : Sce.PlayStation.HighLevel.UI.Panel
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_4;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_3;
		private Sce.PlayStation.HighLevel.UI.Label Label_2;
		private Sce.PlayStation.HighLevel.UI.Label Label_3;
		private Sce.PlayStation.HighLevel.UI.Label Label_4;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		
		/// <summary>
		/// Set at the end of each SetWidgetLayout call to the orientation it just applied.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;
		
		/// <summary>
		/// With the default argument the landscape layout is used unless a caller asks for
		/// Vertical.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation = LayoutOrientation.Horizontal)
		{
			this.ImageBox_4 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_4.Name = "ImageBox_4";
			this.ImageBox_3 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_3.Name = "ImageBox_3";
			this.Label_2 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_2.Name = "Label_2";
			this.Label_3 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_3.Name = "Label_3";
			this.Label_4 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_4.Name = "Label_4";
			this.ImageBox_2 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_2.Name = "ImageBox_2";
			this.ImageBox_4.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Concept_Background.png");
			// AspectOutside scales the image to cover the whole box while keeping its aspect
			// ratio, so edges may be cropped; the panel's Clip setting keeps any overflow inside
			// the panel.
			this.ImageBox_4.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			this.ImageBox_3.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Credits_VelretoLogo.png");
			this.ImageBox_3.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			// Colours are RGBA floats from 0 to 1; 0.73333335 is 187/255, which gives these two
			// headings a pale blue tint against the white name list.
			this.Label_2.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.73333335f,0.73333335f,1.0f,1.0f);
			this.Label_2.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System,26,Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_2.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Word;
			this.Label_2.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			// A half-transparent black shadow offset 2 units right and 2 down.
			this.Label_2.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings{ Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f,0.0f,0.0f,0.49803922f), HorizontalOffset = 2,VerticalOffset = 2};
			this.Label_3.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.73333335f,0.73333335f,1.0f,1.0f);
			this.Label_3.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System,26,Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			// Label_2 wraps only at word boundaries, while Label_3 and Label_4 may break inside a
			// word.
			this.Label_3.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_3.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_3.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings{ Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f,0.0f,0.0f,0.49803922f), HorizontalOffset = 2,VerticalOffset = 2};
			this.Label_4.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.0f,1.0f,1.0f,1.0f);
			this.Label_4.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System,20,Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_4.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_4.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_4.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings{ Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f,0.0f,0.0f,0.49803922f), HorizontalOffset = 2,VerticalOffset = 2};
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Credits_Polar_Chess.png");
			this.ImageBox_2.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			// Alpha 0 makes the panel's own background invisible, so only its children are drawn.
			this.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.6f,0.6f,0.6f,0.0f);
			this.Clip = true;
			// Children are added back to front: the background image first, so the logo, labels
			// and second image draw over it.
			this.AddChildLast(this.ImageBox_4);
			this.AddChildLast(this.ImageBox_3);
			this.AddChildLast(this.Label_2);
			this.AddChildLast(this.Label_3);
			this.AddChildLast(this.Label_4);
			this.AddChildLast(this.ImageBox_2);
			
			this.SetWidgetLayout(orientation);
			UpdateLanguage();
		}
	
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Any orientation other than Vertical falls to the default branch, the 960x544
			// landscape layout.
			switch(orientation)
			{
			case LayoutOrientation.Vertical:
			{
				this.SetSize(544.0f,960.0f);
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_4.SetPosition(149.0f,100.0f);
				this.ImageBox_4.SetSize(200.0f,200.0f);
				this.ImageBox_4.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_4.Visible = true;
				this.ImageBox_3.SetPosition(532.0f,40.0f);
				this.ImageBox_3.SetSize(200.0f,200.0f);
				this.ImageBox_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_3.Visible = true;
				this.Label_2.SetPosition(440.0f,26.0f);
				this.Label_2.SetSize(214.0f,36.0f);
				this.Label_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				this.Label_3.SetPosition(406.0f,244.0f);
				this.Label_3.SetSize(214.0f,36.0f);
				this.Label_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_3.Visible = true;
				this.Label_4.SetPosition(413.0f,280.0f);
				this.Label_4.SetSize(214.0f,36.0f);
				this.Label_4.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_4.Visible = true;
				this.ImageBox_2.SetPosition(140.0f,120.0f);
				this.ImageBox_2.SetSize(200.0f,200.0f);
				this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
			}
			break;
			default:
			{
				this.SetSize(960.0f,544.0f);
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				// Starting at y -18 with height 488, the background spans y -18 to 470, so its top
				// 18 units are clipped by the panel.
				this.ImageBox_4.SetPosition(0.0f,-18.0f);
				this.ImageBox_4.SetSize(960.0f,488.0f);
				this.ImageBox_4.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_4.Visible = true;
				this.ImageBox_3.SetPosition(487.0f,131.0f);
				this.ImageBox_3.SetSize(307.0f,89.0f);
				this.ImageBox_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_3.Visible = true;
				this.Label_2.SetPosition(426.0f,37.0f);
				this.Label_2.SetSize(429.0f,94.0f);
				this.Label_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				this.Label_3.SetPosition(426.0f,220.0f);
				this.Label_3.SetSize(428.0f,56.0f);
				this.Label_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_3.Visible = true;
				this.Label_4.SetPosition(426.0f,276.0f);
				this.Label_4.SetSize(428.0f,124.0f);
				this.Label_4.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_4.Visible = true;
				this.ImageBox_2.SetPosition(95.0f,26.0f);
				this.ImageBox_2.SetSize(340.0f,400.0f);
				this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
			}
			break;
			}
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			// Both headings come from the string table by resource id, so calling this again after
			// a language change retexts them.
			Label_2.Text = UIStringTable.Get(UIStringID.RESID2);
			Label_3.Text = UIStringTable.Get(UIStringID.RESID3);
			// The name list is a fixed literal, so it stays the same in every language.
			Label_4.Text = "Alex Sample\nRobin Example\nJordan Placeholder\nCasey Demo";
		}

		/// <summary>
		/// Does nothing; this panel defines no initial effect state.
		/// </summary>
		public void InitializeDefaultEffect()
		{
		}

		/// <summary>
		/// Does nothing; this panel has no entry effect to start.
		/// </summary>
		public void StartDefaultEffect()
		{
		}
		
		public CreditsPanel1()
		{
			InitializeWidget();
			
			// Update all child labels to the custom font
			foreach(var child in this.Children)
			{
				// An exact type match, so subclasses of Label are skipped, and only direct
				// children are visited; every label here is a direct child.
				if(child.GetType() == typeof(Sce.PlayStation.HighLevel.UI.Label))
				{
					var label = (Sce.PlayStation.HighLevel.UI.Label)child;
					// This replaces the bold system fonts set in InitializeWidget.
					label.Font = AppMain.GetUIFont();
				}
			}
			// Set after the loop, because the loop would otherwise replace this 20-size font with
			// the general UI font.
			Label_4.Font = AppMain.GetUIFont20();
			
			// This replaces the 960x544 size set by SetWidgetLayout with the actual framebuffer
			// size.
			this.SetSize(Sce.PlayStation.HighLevel.UI.UISystem.FramebufferWidth,Sce.PlayStation.HighLevel.UI.UISystem.FramebufferHeight);
		}
	}
}
