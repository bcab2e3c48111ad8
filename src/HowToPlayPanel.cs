/*
 * Builds one page of the how-to-play pager: a tutorial picture, a text backdrop image and a
 * centred description label. The layout is landscape unless Vertical is asked for. The constructor
 * builds the widgets, swaps in the app-wide UI font and clears the picture, so a page shows no
 * picture until SetTutorialImage is given a file name. The owner then polls IsLoaded each frame,
 * which keeps the picture hidden until its asset reports Ready and then shows it.
 * RemoveTutorialImage drops the asset from the image cache and clears it, which returns the page
 * to its empty state.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace TelviLin
{
	public class HowToPlayPanel : Sce.PlayStation.HighLevel.UI.Panel
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox TutorialImageBox;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		private Sce.PlayStation.HighLevel.UI.Label DescriptionLabel;
		/// <summary>
		/// Holds the orientation last passed to SetWidgetLayout; both effect methods switch on it.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;
		private void InitializeWidget()
		{
			InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal);
		}
		/// <summary>
		/// Creates and styles the three children, then adds them so that later children draw over
		/// earlier ones. This puts the label above its text backdrop.
		/// </summary>
		private void InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			TutorialImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
			TutorialImageBox.Name = "TutorialImageBox";
			ImageBox_2 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			ImageBox_2.Name = "ImageBox_2";
			DescriptionLabel = new Sce.PlayStation.HighLevel.UI.Label();
			DescriptionLabel.Name = "DescriptionLabel";
			this.TutorialImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Panel_PuzzleMode.png");
			this.TutorialImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Panel_Text.png");
			this.ImageBox_2.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			this.DescriptionLabel.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			this.DescriptionLabel.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 24, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.DescriptionLabel.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Word;
			this.DescriptionLabel.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.DescriptionLabel.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings {
				Color = new Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 0.49803922f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			};
			// The alpha of 0 makes the panel itself invisible. Clip cuts children at the panel
			// edge: in landscape, ImageBox_2 reaches 309 + 224 = 533, so its bottom 13 pixels fall
			// outside the 520-high panel.
			this.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.6f, 0.6f, 0.6f, 0f);
			this.Clip = true;
			this.AddChildLast(TutorialImageBox);
			this.AddChildLast(ImageBox_2);
			this.AddChildLast(DescriptionLabel);
			// Layout has to come after the widgets exist, because it positions them. The
			// placeholder text set by UpdateLanguage is later replaced through SetDescription.
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}
		/// <summary>
		/// Vertical gets the 544x960 layout, and every other orientation falls to the 960x520
		/// landscape layout. Each branch also forces all three children visible.
		/// </summary>
		public void SetWidgetLayout(Sce.PlayStation.HighLevel.UI.LayoutOrientation orientation)
		{
			switch (orientation)
			{
				case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
					this.SetSize(544f, 960f);
					this.Anchors = Anchors.None;
					TutorialImageBox.SetPosition(206f, 80f);
					TutorialImageBox.SetSize(200f, 200f);
					TutorialImageBox.Anchors = Anchors.None;
					TutorialImageBox.Visible = true;
					ImageBox_2.SetPosition(220f, 266f);
					ImageBox_2.SetSize(200f, 200f);
					ImageBox_2.Anchors = Anchors.None;
					ImageBox_2.Visible = true;
					DescriptionLabel.SetPosition(340f, 340f);
					DescriptionLabel.SetSize(214f, 36f);
					DescriptionLabel.Anchors = Anchors.None;
					DescriptionLabel.Visible = true;
					break;
				default:
					this.SetSize(960f, 520f);
					this.Anchors = Anchors.None;
					TutorialImageBox.SetPosition(160f, 20f);
					TutorialImageBox.SetSize(640f, 332f);
					TutorialImageBox.Anchors = Anchors.None;
					TutorialImageBox.Visible = true;
					ImageBox_2.SetPosition(113f, 309f);
					ImageBox_2.SetSize(733f, 224f);
					ImageBox_2.Anchors = Anchors.None;
					ImageBox_2.Visible = true;
					DescriptionLabel.SetPosition(134f, 360f);
					DescriptionLabel.SetSize(675f, 123f);
					DescriptionLabel.Anchors = Anchors.None;
					DescriptionLabel.Visible = true;
					break;
			}
			_currentLayoutOrientation = orientation;
		}
		public void UpdateLanguage()
		{
			this.DescriptionLabel.Text = "Turorial text";
		}
		public void InitializeDefaultEffect()
		{
			switch (_currentLayoutOrientation)
			{
				case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
					break;
				default:
					break;
			}
		}
		public void StartDefaultEffect()
		{
			switch (_currentLayoutOrientation)
			{
				case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
					break;
				default:
					break;
			}
		}
		public HowToPlayPanel()
		{
			InitializeWidget();

			// Replaces the bold 24-point system font chosen in InitializeWidget with the shared
			// application font.
			DescriptionLabel.Font = AppMain.GetUIFont();
			// Drops the default picture so that IsLoaded reports false until SetTutorialImage
			// supplies a real one.
			TutorialImageBox.Image = null;
		}

		/// <summary>
		/// Returns false while no image is set, so a page that was never given a picture, or had it
		/// removed, never counts as loaded. Otherwise it calls getTexture on the asset and copies
		/// its Ready flag into both the visibility and the result.
		/// </summary>
		public bool IsLoaded()
		{
			if (TutorialImageBox.Image != null)
			{
				TutorialImageBox.Image.getTexture();
				TutorialImageBox.Visible = TutorialImageBox.Image.Ready;
				return TutorialImageBox.Image.Ready;
			}
			return false;
		}

		public void SetTutorialImage(string name)
		{
			// The name is relative to the assets folder; for example, "a.png" becomes
			// "/Application/assets/a.png".
			TutorialImageBox.Image = new ImageAsset("/Application/assets/" + name, true);
			// Stays hidden until IsLoaded sees the asset Ready, so a half-loaded image is never
			// shown.
			TutorialImageBox.Visible = false;
		}

		public void RemoveTutorialImage()
		{
			// The null check makes repeated calls harmless, for example on pages whose loading
			// never started.
			if (TutorialImageBox.Image != null)
			{
				TutorialImageBox.Image.UnloadFromCache();
				TutorialImageBox.Image = null;
			}
		}

		public void SetDescription(string description)
		{
			DescriptionLabel.Text = description;
		}
	}
}
