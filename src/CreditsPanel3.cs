/*
 * Builds a credits page as a UI panel with a full-size background picture, a title taken from the
 * string table, a fixed multi-line list of names and a second picture. The constructor calls
 * InitializeWidget, which creates and styles the four children, lays them out horizontally through
 * SetWidgetLayout and fills the labels through UpdateLanguage. The constructor then replaces the
 * label fonts and resizes the panel to the framebuffer.
 */
namespace TelviLin
{
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Graphics;
	using Sce.PlayStation.HighLevel.GameEngine2D;
	using Sce.PlayStation.HighLevel.GameEngine2D.Base;
	using Sce.PlayStation.HighLevel.UI;
	using Label = Sce.PlayStation.HighLevel.UI.Label;
	
	
	public class CreditsPanel3 : Panel
	{
		
		private ImageBox ImageBox_1;
		
		private Label Label_1;
		
		private Label Label_2;
		
		private ImageBox ImageBox_2;
		
		/// <summary>
		/// Written only at the end of SetWidgetLayout, and read by InitializeDefaultEffect and
		/// StartDefaultEffect to pick a branch.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;
		
		private void InitializeWidget()
		{
			// The parameterless overload, used by the constructor, always starts in the horizontal
			// layout.
			this.InitializeWidget(LayoutOrientation.Horizontal);
		}
		
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.ImageBox_1 = new ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			this.Label_1 = new Label();
			this.Label_1.Name = "Label_1";
			this.Label_2 = new Label();
			this.Label_2.Name = "Label_2";
			this.ImageBox_2 = new ImageBox();
			this.ImageBox_2.Name = "ImageBox_2";
			this.ImageBox_1.Image = new ImageAsset("/Application/assets/Concept_Background.png");
			// AspectOutside scales the picture to cover the whole box and crops what spills over,
			// while ImageBox_2 uses AspectInside so its picture fits wholly inside.
			this.ImageBox_1.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			this.Label_1.TextColor = new UIColor(0.73333335f, 0.73333335f, 1f, 1f);
			// This font and the 20-point font on Label_2 are replaced in the constructor by the
			// AppMain fonts, so changing sizes here has no lasting effect.
			this.Label_1.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 26, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			TextShadowSettings titleShadow = new TextShadowSettings();
			titleShadow.Color = new UIColor(0f, 0f, 0f, 0.44705883f);
			titleShadow.HorizontalOffset = 2f;
			titleShadow.VerticalOffset = 2f;
			this.Label_1.TextShadow = titleShadow;
			this.Label_2.TextColor = new UIColor(1f, 1f, 1f, 1f);
			this.Label_2.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_2.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_2.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			TextShadowSettings namesShadow = new TextShadowSettings();
			namesShadow.Color = new UIColor(0f, 0f, 0f, 0.49803922f);
			namesShadow.HorizontalOffset = 2f;
			namesShadow.VerticalOffset = 2f;
			this.Label_2.TextShadow = namesShadow;
			this.ImageBox_2.Image = new ImageAsset("/Application/assets/Credits_Polar_Gaming.png");
			this.ImageBox_2.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			// Alpha is zero, so the panel paints no background of its own.
			this.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0f);
			// In the horizontal layout the background box at y -14 with height 488 spans -14 to
			// 474, so with clipping on its top 14 pixels are cut at the panel edge.
			this.Clip = true;
			// Children are drawn in the order they are added. In the horizontal layout the second
			// picture spans x 74 to 455 and the labels start at 433, so the picture is drawn over
			// them where they overlap.
			this.AddChildLast(this.ImageBox_1);
			this.AddChildLast(this.Label_1);
			this.AddChildLast(this.Label_2);
			this.AddChildLast(this.ImageBox_2);
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}
		
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			if (orientation == LayoutOrientation.Vertical)
			{
				this.SetSize(544, 960);
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.SetPosition(149f, 100f);
				this.ImageBox_1.SetSize(200f, 200f);
				this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Label_1.SetPosition(520f, 64f);
				this.Label_1.SetSize(214f, 36f);
				this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_1.Visible = true;
				this.Label_2.SetPosition(520f, 120f);
				this.Label_2.SetSize(214f, 36f);
				this.Label_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				this.ImageBox_2.SetPosition(167f, 103f);
				this.ImageBox_2.SetSize(200f, 200f);
				this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
			}
			else
			{
				this.SetSize(960, 544);
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.SetPosition(0f, -14f);
				this.ImageBox_1.SetSize(960f, 488f);
				this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Label_1.SetPosition(433f, 61f);
				this.Label_1.SetSize(408f, 42f);
				this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_1.Visible = true;
				this.Label_2.SetPosition(433f, 102f);
				this.Label_2.SetSize(408f, 260f);
				this.Label_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				this.ImageBox_2.SetPosition(74f, 29f);
				this.ImageBox_2.SetSize(381f, 377f);
				this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
			}
			this._currentLayoutOrientation = orientation;
		}
		
		public void UpdateLanguage()
		{
			this.Label_1.Text = UIStringTable.Get(UIStringID.RESID9);
			// The names are fixed text with one entry per line and do not come from the string
			// table, so a language switch changes only the title.
			this.Label_2.Text = "Linguaforge" + "\n" + "Northpeak Test Studio" + "\n" + "Martin Doyle" + "\n" + "Pieter Vermeulen" + "\n" + "Carlo Benedetti" + "\n" + "Ramon Ibarra" + "\n" + "Kenneth Lau" + "\n" + "Dritan Hoxha" + "\n" + "Miguel Santos" + "\n" + "Emily Tanaka";
		}
		
		public void InitializeDefaultEffect()
		{
			if (this._currentLayoutOrientation == LayoutOrientation.Vertical)
			{
			}
		}
		
		public void StartDefaultEffect()
		{
			if (this._currentLayoutOrientation == LayoutOrientation.Vertical)
			{
			}
		}
		
		public CreditsPanel3()
		{
			this.InitializeWidget();
			foreach (Widget widget in this.Children)
			{
				// The exact type comparison matches only plain Label children, which here are
				// Label_1 and Label_2.
				if ((widget.GetType() == typeof(Label)))
				{
					Label label = (Label)(widget);
					label.Font = AppMain.GetUIFont();
				}
			}
			// Runs after the loop, so the name list ends up with GetUIFont20's font and the title
			// keeps the general UI font.
			this.Label_2.Font = AppMain.GetUIFont20();
			// Overrides the 960x544 size that SetWidgetLayout just set, so the panel matches the
			// actual display.
			this.SetSize(UISystem.FramebufferWidth, UISystem.FramebufferHeight);
		}
	}
}
