/*
 * Builds a credits screen as a UI panel that holds two image boxes and eight labels. The
 * constructor calls InitializeWidget, which creates and styles every child, adds them in drawing
 * order, places them for the requested orientation, and fills in their text. After that, the
 * constructor swaps in fonts supplied by AppMain and resizes the panel to the framebuffer,
 * replacing the size that SetWidgetLayout set. SetWidgetLayout records the orientation it used in
 * _currentLayoutOrientation, and the two effect methods branch on that value.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	/// <summary>
	/// A fixed credits layout. Each child widget is a private field created once in
	/// InitializeWidget; the public methods only move, show or retext those same instances.
	/// </summary>
	public class CreditsPanel2 : Sce.PlayStation.HighLevel.UI.Panel
	{
		/// <summary>
		/// Defaults to Horizontal, which SetWidgetLayout handles in its default branch because it
		/// is not Vertical.
		/// </summary>
		private void InitializeWidget()
		{
			this.InitializeWidget( Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal );
		} 

		/// <summary>
		/// Every widget must be created here before any property is set or SetWidgetLayout runs,
		/// because the later steps dereference all ten fields without null checks.
		/// </summary>
		private void InitializeWidget( Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation )
		{
			this.ImageBox_1 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			this.Label_1 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_1.Name = "Label_1";
			this.Label_2 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_2.Name = "Label_2";
			this.Label_3 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_3.Name = "Label_3";
			this.Label_4 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_4.Name = "Label_4";
			this.Label_5 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_5.Name = "Label_5";
			this.Label_6 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_6.Name = "Label_6";
			this.Label_7 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_7.Name = "Label_7";
			this.Label_8 = new Sce.PlayStation.HighLevel.UI.Label();
			this.Label_8.Name = "Label_8";
			this.ImageBox_2 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_2.Name = "ImageBox_2";

			// AspectOutside scales the background to cover the whole box while keeping its aspect
			// ratio, so parts of the image may spill past the box edges.
			this.ImageBox_1.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Concept_Background.png");
			this.ImageBox_1.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
			// Labels 1, 3, 5 and 8 share one heading style (light blue, 26 pt), and labels 2, 4, 6
			// and 7 share a name style (white, 20 pt). The constructor later overwrites every Font
			// set in this method, so only the colour, wrapping, alignment and shadow set here
			// remain.
			this.Label_1.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.733333337f, 0.733333337f, 1.0f, 1.0f);
			this.Label_1.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 26.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			// All eight labels use this shadow: black at about half alpha, offset 2 px right and 2
			// px down.
			this.Label_1.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_2.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.000000f, 1.000000f, 1.000000f, 1.0f);
			this.Label_2.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_2.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_2.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_2.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_3.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.733333337f, 0.733333337f, 1.0f, 1.0f);
			this.Label_3.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 26.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			// Label_3 alone wraps at word boundaries. In the horizontal layout its box is 82 px
			// tall rather than 42 px, which leaves room for a second line.
			this.Label_3.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Word;
			this.Label_3.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_3.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_4.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.000000f, 1.000000f, 1.000000f, 1.0f);
			this.Label_4.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_4.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_4.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_4.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_5.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.733333337f, 0.733333337f, 1.0f, 1.0f);
			this.Label_5.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 26.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_5.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_5.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_5.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_6.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.000000f, 1.000000f, 1.000000f, 1.0f);
			this.Label_6.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_6.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_6.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_6.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_7.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.000000f, 1.000000f, 1.000000f, 1.0f);
			this.Label_7.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_7.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_7.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_7.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			this.Label_8.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.733333337f, 0.733333337f, 1.0f, 1.0f);
			this.Label_8.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 26.000000f, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_8.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_8.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.Label_8.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings()
			{
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0.000000f, 0.000000f, 0.000000f, 0.498039216f),
				HorizontalOffset = 2.000000f,
				VerticalOffset = 2.000000f,
			};
			// AspectInside fits the whole picture within the 351×379 box (horizontal layout)
			// without cropping, so there may be empty margins.
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Credits_ZalriMex.png");
			this.ImageBox_2.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			// Alpha is 0, so this grey is fully transparent and only the children are visible.
			// Clip limits drawing to the panel bounds, which crops the background box where it
			// sits above y = 0.
			this.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.600000f, 0.600000f, 0.600000f, 0.000000f);
			this.Clip = true;

			// Children are added in drawing order. ImageBox_1 goes first so it sits behind
			// everything, and ImageBox_2 goes last so it draws over the labels where they overlap,
			// at x 440 to 446 in the horizontal layout.
			this.AddChildLast( this.ImageBox_1 );
			this.AddChildLast( this.Label_1 );
			this.AddChildLast( this.Label_2 );
			this.AddChildLast( this.Label_3 );
			this.AddChildLast( this.Label_4 );
			this.AddChildLast( this.Label_5 );
			this.AddChildLast( this.Label_6 );
			this.AddChildLast( this.Label_7 );
			this.AddChildLast( this.Label_8 );
			this.AddChildLast( this.ImageBox_2 );

			// Layout comes before text, but both rely only on the widgets created above, so they
			// could run in either order.
			SetWidgetLayout( orientation );
			UpdateLanguage();
		}

		public void SetWidgetLayout( Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation )
		{
			// Every value other than Vertical, Horizontal included, takes the default branch.
			switch( orientation ) {
			default:
				// The panel's 960×544 size is temporary, because the constructor resizes it to the
				// framebuffer afterwards. The child positions set below do not change when that
				// happens.
				this.SetSize( 960.000000f, 544.000000f );
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				// The background starts at y = -18 and is 488 px tall, so it covers y -18 to 470.
				// The top 18 px fall outside the panel and are clipped.
				this.ImageBox_1.SetPosition( 0.000000f, -18.000000f );
				this.ImageBox_1.SetSize( 960.000000f, 488.000000f );
				this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.Visible = true;
				// The text column starts at x = 440 and is 396 px wide, so it ends at x = 836.
				// Each row sits about 41 px below the one before. Label_1 spans y 37 to 91 and
				// Label_2 begins at 90, so adjacent rows overlap by 1 px.
				this.Label_1.SetPosition( 440.000000f, 37.000000f );
				this.Label_1.SetSize( 396.000000f, 54.000000f );
				this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_1.Visible = true;
				this.Label_2.SetPosition( 440.000000f, 90.000000f );
				this.Label_2.SetSize( 396.000000f, 42.000000f );
				this.Label_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				this.Label_3.SetPosition( 440.000000f, 131.000000f );
				this.Label_3.SetSize( 396.000000f, 82.000000f );
				this.Label_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_3.Visible = true;
				this.Label_4.SetPosition( 440.000000f, 212.000000f );
				this.Label_4.SetSize( 396.000000f, 42.000000f );
				this.Label_4.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_4.Visible = true;
				this.Label_5.SetPosition( 440.000000f, 253.000000f );
				this.Label_5.SetSize( 396.000000f, 42.000000f );
				this.Label_5.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_5.Visible = true;
				this.Label_6.SetPosition( 440.000000f, 294.000000f );
				this.Label_6.SetSize( 396.000000f, 42.000000f );
				this.Label_6.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_6.Visible = true;
				// Label_7 sits at y 375, below Label_8 at y 335. The on-screen order is therefore
				// Label_6, Label_8, Label_7, not the field order. Label_7 is also 1 px narrower
				// than the other labels.
				this.Label_7.SetPosition( 440.000000f, 375.000000f );
				this.Label_7.SetSize( 395.000000f, 42.000000f );
				this.Label_7.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_7.Visible = true;
				this.Label_8.SetPosition( 440.000000f, 335.000000f );
				this.Label_8.SetSize( 396.000000f, 42.000000f );
				this.Label_8.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_8.Visible = true;
				this.ImageBox_2.SetPosition( 95.000000f, 37.000000f );
				this.ImageBox_2.SetSize( 351.000000f, 379.000000f );
				this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
				break;
			// In portrait mode the panel is 544×960. Each label is 214×36, and their x positions
			// are staggered between 546 and 566.
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				this.SetSize( 544.000000f, 960.000000f );
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.SetPosition( 149.000000f, 100.000000f );
				this.ImageBox_1.SetSize( 200.000000f, 200.000000f );
				this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Label_1.SetPosition( 546.000000f, 60.000000f );
				this.Label_1.SetSize( 214.000000f, 36.000000f );
				this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_1.Visible = true;
				this.Label_2.SetPosition( 566.000000f, 133.000000f );
				this.Label_2.SetSize( 214.000000f, 36.000000f );
				this.Label_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_2.Visible = true;
				this.Label_3.SetPosition( 553.000000f, 200.000000f );
				this.Label_3.SetSize( 214.000000f, 36.000000f );
				this.Label_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_3.Visible = true;
				this.Label_4.SetPosition( 546.000000f, 244.000000f );
				this.Label_4.SetSize( 214.000000f, 36.000000f );
				this.Label_4.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_4.Visible = true;
				this.Label_5.SetPosition( 553.000000f, 300.000000f );
				this.Label_5.SetSize( 214.000000f, 36.000000f );
				this.Label_5.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_5.Visible = true;
				this.Label_6.SetPosition( 560.000000f, 324.000000f );
				this.Label_6.SetSize( 214.000000f, 36.000000f );
				this.Label_6.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_6.Visible = true;
				this.Label_7.SetPosition( 560.000000f, 379.000000f );
				this.Label_7.SetSize( 214.000000f, 36.000000f );
				this.Label_7.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_7.Visible = true;
				this.Label_8.SetPosition( 566.000000f, 340.000000f );
				this.Label_8.SetSize( 214.000000f, 36.000000f );
				this.Label_8.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.Label_8.Visible = true;
				this.ImageBox_2.SetPosition( 154.000000f, 113.000000f );
				this.ImageBox_2.SetSize( 200.000000f, 200.000000f );
				this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ImageBox_2.Visible = true;
				break;
			}
			// The orientation is stored after positioning, so the effect methods see the layout
			// that is actually applied.
			_currentLayoutOrientation = orientation;
		} 

		/// <summary>
		/// Labels 1, 3, 5 and 8 get localized text from UIStringTable, while the other four get
		/// fixed literals that do not change with the language. Calling this again after a language
		/// switch refreshes only the looked-up strings.
		/// </summary>
		public void UpdateLanguage()
		{
			Label_1.Text = UIStringTable.Get(UIStringID.RESID4);
			Label_2.Text = "Alex Carter";
			Label_3.Text = UIStringTable.Get(UIStringID.RESID5);
			Label_4.Text = "Jamie Lane";
			Label_5.Text = UIStringTable.Get(UIStringID.RESID6);
			Label_6.Text = "Harbor Tone Studio";
			Label_7.Text = "Bright Wave Sound";
			Label_8.Text = UIStringTable.Get(UIStringID.RESID7);

		}

		public void InitializeDefaultEffect()
		{
			// Branches on the orientation that SetWidgetLayout last stored. Both cases break
			// without touching any widget, so this call changes nothing on screen.
			switch( _currentLayoutOrientation ) {
			default:
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				break;
			}
		}

		public void StartDefaultEffect()
		{
			// Same orientation switch as InitializeDefaultEffect. Neither case starts any
			// animation or changes any widget.
			switch( _currentLayoutOrientation ) {
			default:
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				break;
			}
		}

		/// <summary>
		/// The background image box, drawn first and therefore behind all other children.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_1;
		private Sce.PlayStation.HighLevel.UI.Label Label_1;
		private Sce.PlayStation.HighLevel.UI.Label Label_2;
		private Sce.PlayStation.HighLevel.UI.Label Label_3;
		private Sce.PlayStation.HighLevel.UI.Label Label_4;
		private Sce.PlayStation.HighLevel.UI.Label Label_5;
		private Sce.PlayStation.HighLevel.UI.Label Label_6;
		private Sce.PlayStation.HighLevel.UI.Label Label_7;
		private Sce.PlayStation.HighLevel.UI.Label Label_8;
		/// <summary>
		/// The foreground image box, added last so it draws over the text column.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		/// <summary>
		/// Written only by SetWidgetLayout. Before that runs it holds the enum's default value, but
		/// the constructor path always sets it.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;

		/// <summary>
		/// Construction order matters. InitializeWidget must run first so that every child exists
		/// and is attached before the font and size overrides below are applied.
		/// </summary>
		public CreditsPanel2()
		{
			InitializeWidget();

			// The exact type match skips the two ImageBoxes and would also skip any subclass of
			// Label. All eight labels get the shared AppMain font, replacing the 26 pt and 20 pt
			// fonts built in InitializeWidget.
			foreach (var w in this.Children) {
				if (w.GetType() == typeof(Sce.PlayStation.HighLevel.UI.Label)) {
					Label label = (Label)w;
					label.Font = AppMain.GetUIFont();
				}
			}

			// The four name labels (2, 4, 6 and 7) then switch to AppMain's 20-size font, so they
			// end up smaller than the four headings. This must run after the loop above, or the
			// loop would overwrite it.
			Label_2.Font = AppMain.GetUIFont20();
			Label_4.Font = AppMain.GetUIFont20();
			Label_6.Font = AppMain.GetUIFont20();
			Label_7.Font = AppMain.GetUIFont20();

			// Replaces the size chosen by SetWidgetLayout with the framebuffer dimensions. For
			// example, on a 960×544 framebuffer the horizontal size is unchanged, while the child
			// positions stay as SetWidgetLayout set them.
			this.SetSize (UISystem.FramebufferWidth, UISystem.FramebufferHeight);
		}
	}
}
