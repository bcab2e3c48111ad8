/*
 * A puzzle-solved dialog built on the PlayStation Mobile UI toolkit. The constructor builds every
 * widget through InitializeWidget, lays them out for the chosen orientation and loads localized
 * text, then swaps in the application's fonts and fade effects. Outside code drives the reveal:
 * Reset hides the result widgets and clears the one-shot flags, then the Set and Show methods fade
 * labels in or make stars visible, each only once per Reset. ShowButtons reveals the three buttons
 * and subscribes their handlers. A press stores a result code in the public m_nDone and
 * unsubscribes all three handlers, so m_nDone stays 0 until the player chooses.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.UI;

using UIButton = Sce.PlayStation.HighLevel.UI.Button;
using UILabel = Sce.PlayStation.HighLevel.UI.Label;

namespace TelviLin
{
	public class PuzzleSolvedDialog : Dialog
	{
		/// <summary>
		/// Result codes that the button handlers write into m_nDone; 0 is not among them and is the
		/// value Reset writes, meaning no choice has been made yet.
		/// </summary>
		static uint DONE_MENU = 1;
		static uint DONE_REPLAY = 2;
		static uint DONE_NEXT = 3;

		//Images
		private ImageBox ImageBox_1;
		private ImageBox ImageBox_2;
		//Text
		private UILabel LevelLabel;
		//Button
		private UIButton MenuButton;
		// Button
		private UIButton ReplayButton;
		//Images
		private ImageBox ImageBox_3;
		//Text
		private UILabel TotalStarsLabel;
		//Image
		private ImageBox StarLevel;
		//Text
		private UILabel MovesLabel;
		//Text
		private UILabel TimeLabel;
		//Image
		private ImageBox StarMoves;
		//Image
		private ImageBox StarTime;
		//Text
		private UILabel BestOverallRecordLabel;
		//Text
		private UILabel NewMovesRecordLabel;
		//Text
		private UILabel NewTimeRecordLabel;
		//Button
		private UIButton NextButton;

		/// <summary>
		/// Written at the end of SetWidgetLayout and read by onShowing and onShown, whose switches
		/// do nothing for any value.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;

		/// <summary>
		/// The dialog always starts in the landscape layout because the constructor calls this
		/// overload, and Horizontal falls to the default branch of SetWidgetLayout.
		/// </summary>
		void InitializeWidget()
		{
			InitializeWidget (LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Initializes the widget.
		/// </summary>
		void InitializeWidget (LayoutOrientation orientation)
		{
			// Each widget is created and named through a Widget cast before any styling, because
			// every later step and the layout code dereference these fields.
			ImageBox_1 = new ImageBox();
			((Widget)(ImageBox_1)).Name = "ImageBox_1";

			ImageBox_2 = new ImageBox();
			((Widget)(ImageBox_2)).Name = "ImageBox_2";

			LevelLabel = new UILabel();
			((Widget)(LevelLabel)).Name = "LevelLabel";

			MenuButton = new UIButton();
			((Widget)(MenuButton)).Name = "MenuButton";

			ReplayButton = new UIButton();
			((Widget)(ReplayButton)).Name = "ReplayButton";

			ImageBox_3 = new ImageBox();
			((Widget)(ImageBox_3)).Name = "ImageBox_3";

			TotalStarsLabel = new UILabel();
			((Widget)(TotalStarsLabel)).Name = "TotalStarsLabel";

			StarLevel = new ImageBox();
			((Widget)(StarLevel)).Name = "StarLevel";

			MovesLabel = new UILabel();
			((Widget)(MovesLabel)).Name = "MovesLabel";

			TimeLabel = new UILabel();
			((Widget)(TimeLabel)).Name = "TimeLabel";

			StarMoves = new ImageBox();
			((Widget)(StarMoves)).Name = "StarMoves";

			StarTime = new ImageBox();
			((Widget)(StarTime)).Name = "StarTime";

			BestOverallRecordLabel = new UILabel();
			((Widget)(BestOverallRecordLabel)).Name = "BestOverallRecordLabel";

			NewMovesRecordLabel = new UILabel();
			((Widget)(NewMovesRecordLabel)).Name = "NewMovesRecordLabel";

			NewTimeRecordLabel = new UILabel();
			((Widget)(NewTimeRecordLabel)).Name = "NewTimeRecordLabel";

			NextButton = new UIButton();
			((Widget)(NextButton)).Name = "NextButton";

			// Image boxes load their pictures from application asset paths and scale with
			// AspectInside, which keeps the picture's aspect ratio inside the box.
			ImageBox_1.Image = new ImageAsset ("/Application/assets/Panel_Blank.png");
			ImageBox_1.ImageScaleType = ImageScaleType.AspectInside;


			ImageBox_2.Image = new ImageAsset ("/Application/assets/Panel_Icon_PuzzleUnlock.png");
			ImageBox_2.ImageScaleType = ImageScaleType.AspectInside;


			// Light green text (red and blue about 0.5) with a black shadow at about 75% opacity,
			// offset 2 pixels right and down; the 32-point font set here is replaced in the
			// constructor.
			LevelLabel.TextColor = new UIColor (0.5019608f, 1f, 0.5019608f, 1f);
			LevelLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 32, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			LevelLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			LevelLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			LevelLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			MenuButton.TextColor = new UIColor (1f, 1f, 1f, 1f);
			MenuButton.TextFont = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 25, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			MenuButton.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;
			// The Custom style draws the CustomImage backgrounds: the On panel normally and the
			// Off panel while pressed; Menu and Replay have no disabled image because they are
			// never disabled in this class.
			MenuButton.Style = ButtonStyle.Custom;
			MenuButton.CustomImage = new CustomButtonImageSettings {
				BackgroundNormalImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin (0, 0, 0, 0)
			}
			;


			ReplayButton.TextColor = new UIColor (1f, 1f, 1f, 1f);
			ReplayButton.TextFont = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 25, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			ReplayButton.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;
			ReplayButton.Style = ButtonStyle.Custom;
			ReplayButton.CustomImage = new CustomButtonImageSettings {
				BackgroundNormalImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin (0, 0, 0, 0)
			}
			;


			// ImageBox_3 uses the same star image as the three result stars; in landscape
			// TotalStarsLabel (710,328, 159x36) sits inside it (713,270, 160x160), spanning y 328
			// to 364 within 270 to 430, so the count is drawn over the star.
			ImageBox_3.Image = new ImageAsset ("/Application/assets/Level_StarColour.png");
			ImageBox_3.ImageScaleType = ImageScaleType.AspectInside;


			TotalStarsLabel.TextColor = new UIColor (1f, 1f, 1f, 1f);
			TotalStarsLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 32, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			TotalStarsLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			TotalStarsLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			TotalStarsLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			StarLevel.Image = new ImageAsset ("/Application/assets/Level_StarColour.png");
			StarLevel.ImageScaleType = ImageScaleType.AspectInside;


			MovesLabel.TextColor = new UIColor (1f, 1f, 1f, 1f);
			MovesLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 32, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			MovesLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			MovesLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			MovesLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			TimeLabel.TextColor = new UIColor (1f, 1f, 1f, 1f);
			TimeLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 32, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			// TimeLabel is the only label with trimming turned off, so a long time string is not
			// cut short with an ellipsis.
			TimeLabel.TextTrimming = global::Sce.PlayStation.HighLevel.UI.TextTrimming.None;
			TimeLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			TimeLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			TimeLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			StarMoves.Image = new ImageAsset ("/Application/assets/Level_StarColour.png");
			StarMoves.ImageScaleType = ImageScaleType.AspectInside;


			StarTime.Image = new ImageAsset ("/Application/assets/Level_StarColour.png");
			StarTime.ImageScaleType = ImageScaleType.AspectInside;


			// The three record labels share the green of LevelLabel at a smaller size; the
			// constructor later swaps their 16-point font for the GetUIFont20 font.
			BestOverallRecordLabel.TextColor = new UIColor (0.5019608f, 1f, 0.5019608f, 1f);
			BestOverallRecordLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 16, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			BestOverallRecordLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			BestOverallRecordLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			BestOverallRecordLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			NewMovesRecordLabel.TextColor = new UIColor (0.5019608f, 1f, 0.5019608f, 1f);
			NewMovesRecordLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 16, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			NewMovesRecordLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			NewMovesRecordLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			NewMovesRecordLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			NewTimeRecordLabel.TextColor = new UIColor (0.5019608f, 1f, 0.5019608f, 1f);
			NewTimeRecordLabel.Font = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 16, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			NewTimeRecordLabel.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			NewTimeRecordLabel.HorizontalAlignment = global::Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			NewTimeRecordLabel.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 0.7490196f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;


			// Unlike the other buttons, Next has a fully opaque shadow and a disabled image,
			// because ShowButtons can disable it.
			NextButton.TextColor = new UIColor (1f, 1f, 1f, 1f);
			NextButton.TextFont = new global::Sce.PlayStation.HighLevel.UI.UIFont (global::Sce.PlayStation.Core.Imaging.FontAlias.System, 25, global::Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			NextButton.TextShadow = new TextShadowSettings {
				Color = new UIColor (0f, 0f, 0f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f
			}
			;
			NextButton.Style = ButtonStyle.Custom;
			NextButton.CustomImage = new CustomButtonImageSettings {
				BackgroundNormalImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = new ImageAsset ("/Application/assets/PSP_FE_Panel_Disabled.png"),
				BackgroundNinePatchMargin = new NinePatchMargin (0, 0, 0, 0)
			}
			;

			// A custom background with no image and a white colour at alpha about 0.5; the
			// nine-patch margin is 34 on every side.
			BackgroundStyle = DialogBackgroundStyle.Custom;
			CustomBackgroundImage = null;
			CustomBackgroundNinePatchMargin = new global::Sce.PlayStation.HighLevel.UI.NinePatchMargin (34, 34, 34, 34);
			CustomBackgroundColor = new UIColor (1f, 1f, 1f, 0.49803922f);

			// The order of addition sets the child order: the blank panel ImageBox_1 comes first,
			// and TotalStarsLabel comes after the ImageBox_3 star it sits on.
			AddChildLast(ImageBox_1);
			AddChildLast(ImageBox_2);
			AddChildLast(LevelLabel);
			AddChildLast(MenuButton);
			AddChildLast(ReplayButton);
			AddChildLast(ImageBox_3);
			AddChildLast(TotalStarsLabel);
			AddChildLast(StarLevel);
			AddChildLast(MovesLabel);
			AddChildLast(TimeLabel);
			AddChildLast(StarMoves);
			AddChildLast(StarTime);
			AddChildLast(BestOverallRecordLabel);
			AddChildLast(NewMovesRecordLabel);
			AddChildLast(NewTimeRecordLabel);
			AddChildLast(NextButton);

			// The tilt-drop effect assigned here is replaced by a fade-out in the constructor.
			HideEffect = new TiltDropEffect();

			// Layout and text come last because both touch every widget created above.
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}

		/// <summary>
		/// The Vertical case builds a 544x960 portrait layout and every other value builds the
		/// 960x544 landscape one. Every widget is made visible here, so calling this after Reset
		/// shows the buttons, stars and labels that Reset hid.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
				// Portrait coordinates; the three result stars share one position at (600,67)
				// here.
				case LayoutOrientation.Vertical:
				    SetPosition(0f, 0f);
				    SetSize(544f, 960f);
				    Anchors = Anchors.None;
				    ((Widget)(ImageBox_1)).SetPosition(340f, 180f);
				    ((Widget)(ImageBox_1)).SetSize(200f, 200f);
				    ((Widget)(ImageBox_1)).Anchors = Anchors.None;
				    ((Widget)(ImageBox_1)).Visible = true;
				    ((Widget)(ImageBox_2)).SetPosition(100f, 160f);
				    ((Widget)(ImageBox_2)).SetSize(200f, 200f);
				    ((Widget)(ImageBox_2)).Anchors = Anchors.None;
				    ((Widget)(ImageBox_2)).Visible = true;
				    ((Widget)(LevelLabel)).SetPosition(346f, 204f);
				    ((Widget)(LevelLabel)).SetSize(214f, 36f);
				    ((Widget)(LevelLabel)).Anchors = Anchors.None;
				    ((Widget)(LevelLabel)).Visible = true;
				    ((Widget)(MenuButton)).SetPosition(220f, 424f);
				    ((Widget)(MenuButton)).SetSize(214f, 56f);
				    ((Widget)(MenuButton)).Anchors = Anchors.None;
				    ((Widget)(MenuButton)).Visible = true;
				    ((Widget)(ReplayButton)).SetPosition(460f, 440f);
				    ((Widget)(ReplayButton)).SetSize(214f, 56f);
				    ((Widget)(ReplayButton)).Anchors = Anchors.None;
				    ((Widget)(ReplayButton)).Visible = true;
				    ((Widget)(ImageBox_3)).SetPosition(765f, 326f);
				    ((Widget)(ImageBox_3)).SetSize(200f, 200f);
				    ((Widget)(ImageBox_3)).Anchors = Anchors.None;
				    ((Widget)(ImageBox_3)).Visible = true;
				    ((Widget)(TotalStarsLabel)).SetPosition(753f, 430f);
				    ((Widget)(TotalStarsLabel)).SetSize(214f, 36f);
				    ((Widget)(TotalStarsLabel)).Anchors = Anchors.None;
				    ((Widget)(TotalStarsLabel)).Visible = true;
				    ((Widget)(StarLevel)).SetPosition(600f, 67f);
				    ((Widget)(StarLevel)).SetSize(200f, 200f);
				    ((Widget)(StarLevel)).Anchors = Anchors.None;
				    ((Widget)(StarLevel)).Visible = true;
				    ((Widget)(MovesLabel)).SetPosition(372f, 224f);
				    ((Widget)(MovesLabel)).SetSize(214f, 36f);
				    ((Widget)(MovesLabel)).Anchors = Anchors.None;
				    ((Widget)(MovesLabel)).Visible = true;
				    ((Widget)(TimeLabel)).SetPosition(372f, 293f);
				    ((Widget)(TimeLabel)).SetSize(214f, 36f);
				    ((Widget)(TimeLabel)).Anchors = Anchors.None;
				    ((Widget)(TimeLabel)).Visible = true;
				    ((Widget)(StarMoves)).SetPosition(600f, 67f);
				    ((Widget)(StarMoves)).SetSize(200f, 200f);
				    ((Widget)(StarMoves)).Anchors = Anchors.None;
				    ((Widget)(StarMoves)).Visible = true;
				    ((Widget)(StarTime)).SetPosition(600f, 67f);
				    ((Widget)(StarTime)).SetSize(200f, 200f);
				    ((Widget)(StarTime)).Anchors = Anchors.None;
				    ((Widget)(StarTime)).Visible = true;
				    ((Widget)(BestOverallRecordLabel)).SetPosition(366f, 332f);
				    ((Widget)(BestOverallRecordLabel)).SetSize(214f, 36f);
				    ((Widget)(BestOverallRecordLabel)).Anchors = Anchors.None;
				    ((Widget)(BestOverallRecordLabel)).Visible = true;
				    ((Widget)(NewMovesRecordLabel)).SetPosition(286f, 252f);
				    ((Widget)(NewMovesRecordLabel)).SetSize(214f, 36f);
				    ((Widget)(NewMovesRecordLabel)).Anchors = Anchors.None;
				    ((Widget)(NewMovesRecordLabel)).Visible = true;
				    ((Widget)(NewTimeRecordLabel)).SetPosition(366f, 332f);
				    ((Widget)(NewTimeRecordLabel)).SetSize(214f, 36f);
				    ((Widget)(NewTimeRecordLabel)).Anchors = Anchors.None;
				    ((Widget)(NewTimeRecordLabel)).Visible = true;
				    ((Widget)(NextButton)).SetPosition(460f, 440f);
				    ((Widget)(NextButton)).SetSize(214f, 56f);
				    ((Widget)(NextButton)).Anchors = Anchors.None;
				    ((Widget)(NextButton)).Visible = true;
					break;
				// Landscape: the stars stand at x 689 beside the level, moves and time rows (y 89,
				// 165, 237). The 300-wide buttons sit at x 20, 330 and 640, so 20+300+10 gives 330
				// and 330+300+10 gives 640, and the last ends at 940, leaving a 20-pixel right
				// margin on the 960-wide screen.
				default:
				    SetPosition(0f, 0f);
				    SetSize(960f, 544f);
				    Anchors = Anchors.None;
				    ((Widget)(ImageBox_1)).SetPosition(127f, 24f);
				    ((Widget)(ImageBox_1)).SetSize(706f, 396f);
				    ((Widget)(ImageBox_1)).Anchors = Anchors.None;
				    ((Widget)(ImageBox_1)).Visible = true;
				    ((Widget)(ImageBox_2)).SetPosition(49f, 40f);
				    ((Widget)(ImageBox_2)).SetSize(241f, 363f);
				    ((Widget)(ImageBox_2)).Anchors = Anchors.None;
				    ((Widget)(ImageBox_2)).Visible = true;
				    ((Widget)(LevelLabel)).SetPosition(272f, 100f);
				    ((Widget)(LevelLabel)).SetSize(416f, 58f);
				    ((Widget)(LevelLabel)).Anchors = Anchors.None;
				    ((Widget)(LevelLabel)).Visible = true;
				    ((Widget)(MenuButton)).SetPosition(20f, 415f);
				    ((Widget)(MenuButton)).SetSize(300f, 125f);
				    ((Widget)(MenuButton)).Anchors = Anchors.None;
				    ((Widget)(MenuButton)).Visible = true;
				    ((Widget)(ReplayButton)).SetPosition(330f, 415f);
				    ((Widget)(ReplayButton)).SetSize(300f, 125f);
				    ((Widget)(ReplayButton)).Anchors = Anchors.None;
				    ((Widget)(ReplayButton)).Visible = true;
				    ((Widget)(ImageBox_3)).SetPosition(713f, 270f);
				    ((Widget)(ImageBox_3)).SetSize(160f, 160f);
				    ((Widget)(ImageBox_3)).Anchors = Anchors.None;
				    ((Widget)(ImageBox_3)).Visible = true;
				    ((Widget)(TotalStarsLabel)).SetPosition(710f, 328f);
				    ((Widget)(TotalStarsLabel)).SetSize(159f, 36f);
				    ((Widget)(TotalStarsLabel)).Anchors = Anchors.None;
				    ((Widget)(TotalStarsLabel)).Visible = true;
				    ((Widget)(StarLevel)).SetPosition(689f, 89f);
				    ((Widget)(StarLevel)).SetSize(80f, 80f);
				    ((Widget)(StarLevel)).Anchors = Anchors.None;
				    ((Widget)(StarLevel)).Visible = true;
				    ((Widget)(MovesLabel)).SetPosition(272f, 170f);
				    ((Widget)(MovesLabel)).SetSize(416f, 45f);
				    ((Widget)(MovesLabel)).Anchors = Anchors.None;
				    ((Widget)(MovesLabel)).Visible = true;
				    ((Widget)(TimeLabel)).SetPosition(272f, 249f);
				    ((Widget)(TimeLabel)).SetSize(416f, 45f);
				    ((Widget)(TimeLabel)).Anchors = Anchors.None;
				    ((Widget)(TimeLabel)).Visible = true;
				    ((Widget)(StarMoves)).SetPosition(689f, 165f);
				    ((Widget)(StarMoves)).SetSize(80f, 80f);
				    ((Widget)(StarMoves)).Anchors = Anchors.None;
				    ((Widget)(StarMoves)).Visible = true;
				    ((Widget)(StarTime)).SetPosition(689f, 237f);
				    ((Widget)(StarTime)).SetSize(80f, 80f);
				    ((Widget)(StarTime)).Anchors = Anchors.None;
				    ((Widget)(StarTime)).Visible = true;
				    ((Widget)(BestOverallRecordLabel)).SetPosition(272f, 329f);
				    ((Widget)(BestOverallRecordLabel)).SetSize(416f, 36f);
				    ((Widget)(BestOverallRecordLabel)).Anchors = Anchors.None;
				    ((Widget)(BestOverallRecordLabel)).Visible = true;
				    ((Widget)(NewMovesRecordLabel)).SetPosition(272f, 215f);
				    ((Widget)(NewMovesRecordLabel)).SetSize(416f, 34f);
				    ((Widget)(NewMovesRecordLabel)).Anchors = Anchors.None;
				    ((Widget)(NewMovesRecordLabel)).Visible = true;
				    ((Widget)(NewTimeRecordLabel)).SetPosition(272f, 293f);
				    ((Widget)(NewTimeRecordLabel)).SetSize(416f, 36f);
				    ((Widget)(NewTimeRecordLabel)).Anchors = Anchors.None;
				    ((Widget)(NewTimeRecordLabel)).Visible = true;
				    ((Widget)(NextButton)).SetPosition(640f, 415f);
				    ((Widget)(NextButton)).SetSize(300f, 125f);
				    ((Widget)(NextButton)).Anchors = Anchors.None;
				    ((Widget)(NextButton)).Visible = true;
					break;
			}
			// Stored after the widgets are placed so it always names the layout currently applied.
			_currentLayoutOrientation = orientation;
		}

		/// <summary>
		/// Fills every text widget from the string table. TotalStarsLabel gets the literal "1"
		/// until SetTotalStarsLabel replaces it, and LevelLabel receives the RESID47 string
		/// unformatted; SetLevelLabel later passes that same string to String.Format with the level
		/// number.
		/// </summary>
		public void UpdateLanguage()
		{
			LevelLabel.Text = UIStringTable.Get(UIStringID.RESID47);
			MenuButton.Text = UIStringTable.Get(UIStringID.RESID22);
			ReplayButton.Text = UIStringTable.Get(UIStringID.RESID23);
			TotalStarsLabel.Text = "1";
			MovesLabel.Text = UIStringTable.Get(UIStringID.RESID45);
			TimeLabel.Text = UIStringTable.Get(UIStringID.RESID46);
			BestOverallRecordLabel.Text = UIStringTable.Get(UIStringID.RESID27);
			NewMovesRecordLabel.Text = UIStringTable.Get(UIStringID.RESID25);
			NewTimeRecordLabel.Text = UIStringTable.Get(UIStringID.RESID26);
			NextButton.Text = UIStringTable.Get(UIStringID.RESID24);
		}

		/// <summary>
		/// Every branch of this switch breaks at once, so the handler has no effect for any
		/// orientation.
		/// </summary>
		void onShowing (object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
				default:
					break;
			}
		}

		/// <summary>
		/// Like onShowing, every branch of this switch breaks at once without acting.
		/// </summary>
		void onShown (object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
				default:
					break;
			}
		}

		/// <summary>
		/// InitializeWidget must run first because the font, effect and pivot assignments below
		/// need the widgets to exist; they override the fonts and hide effect it set.
		/// </summary>
		public PuzzleSolvedDialog() : base(null, null)
		{
			InitializeWidget ();

			LevelLabel.Font = AppMain.GetUIFont ();
			TotalStarsLabel.Font = AppMain.GetUIFont ();
			MovesLabel.Font = AppMain.GetUIFont ();
			TimeLabel.Font = AppMain.GetUIFont ();
			
			BestOverallRecordLabel.Font = AppMain.GetUIFont20 ();
			NewMovesRecordLabel.Font = AppMain.GetUIFont20 ();
			NewTimeRecordLabel.Font = AppMain.GetUIFont20 ();
			
			ReplayButton.TextFont = AppMain.GetUIFont ();
			MenuButton.TextFont = AppMain.GetUIFont ();
			NextButton.TextFont = AppMain.GetUIFont ();

			// The fade-in takes 500 ms and the fade-out 250 ms; the fade-out replaces the
			// TiltDropEffect assigned in InitializeWidget.
			FadeInEffect showEffect = new FadeInEffect ();
			showEffect.Time = 500;
			ShowEffect = showEffect;

			FadeOutEffect hideEffect = new FadeOutEffect ();
			hideEffect.Time = 250;
			HideEffect = hideEffect;

			// A MiddleCenter pivot makes any scale or rotation applied to a star act about its
			// centre rather than its top-left corner.
			StarLevel.PivotType = PivotType.MiddleCenter;
			StarMoves.PivotType = PivotType.MiddleCenter;
			StarTime.PivotType = PivotType.MiddleCenter;
		}

		/// <summary>
		/// Called only from ShowButtons, inside its ReplayButton.Visible check, so the handlers are
		/// not subscribed twice while the buttons stay shown.
		/// </summary>
		private void AddButtonActions()
		{
			ReplayButton.ButtonAction += new EventHandler<TouchEventArgs>(replayButtonPressed);
			MenuButton.ButtonAction += new EventHandler<TouchEventArgs>(menuButtonPressed);
			NextButton.ButtonAction += new EventHandler<TouchEventArgs>(nextButtonPressed);
		}

		/// <summary>
		/// Removing a newly constructed delegate works because delegate equality compares target
		/// and method. All three handlers are removed, so after the first press no later press can
		/// overwrite m_nDone.
		/// </summary>
		private void RemoveButtonActions()
		{
			ReplayButton.ButtonAction -= new EventHandler<TouchEventArgs>(replayButtonPressed);
			MenuButton.ButtonAction -= new EventHandler<TouchEventArgs>(menuButtonPressed);
			NextButton.ButtonAction -= new EventHandler<TouchEventArgs>(nextButtonPressed);
		}

		/// <summary>
		/// Returns the dialog to its pre-reveal state: no result, all buttons, stars and result
		/// labels hidden. Star alpha goes back to 1 because the Set alpha methods may have faded
		/// them, and the flags are cleared so each Set and Show method can fade in again.
		/// LevelLabel, TotalStarsLabel and the image boxes are left as they are.
		/// </summary>
		public void Reset()
		{
			m_nDone = 0;
			ReplayButton.Visible = false;
			MenuButton.Visible = false;
			NextButton.Visible = false;
			
			StarLevel.Visible = false;
			StarLevel.Alpha = 1.0f;
			
			StarMoves.Visible = false;
			StarMoves.Alpha = 1.0f;
			
			StarTime.Visible = false;
			StarTime.Alpha = 1.0f;
			
			MovesLabel.Visible = false;
			m_bShowingMoves = false;
			
			NewMovesRecordLabel.Visible = false;
			m_bShowingMovesRecord = false;
			
			TimeLabel.Visible = false;
			m_bShowingTime = false;
			
			NewTimeRecordLabel.Visible = false;
			m_bShowingTimeRecord = false;
			
			BestOverallRecordLabel.Visible = false;
			m_bShowingBestOverallRecord = false;
		}

		/// <summary>
		/// Holds 0 after Reset, or one of DONE_MENU, DONE_REPLAY or DONE_NEXT once a button is
		/// pressed.
		/// </summary>
		public uint m_nDone;

		/// <summary>
		/// One-shot guards: each Set or Show method below sets its flag on the first call and
		/// ignores later calls until Reset clears it.
		/// </summary>
		private bool m_bShowingMovesRecord;
		private bool m_bShowingTimeRecord;
		private bool m_bShowingBestOverallRecord;
		
		private bool m_bShowingTime;
		private bool m_bShowingMoves;

		/// <summary>
		/// ReplayButton.Visible marks the buttons as already shown, since all three are shown
		/// together. A second call changes nothing: ShowButtons(false) followed by
		/// ShowButtons(true) leaves Next disabled until Reset hides the buttons again.
		/// </summary>
		public void ShowButtons(bool bShowNextLevel)
		{
			if (!ReplayButton.Visible)
			{
				ReplayButton.Visible = true;
				MenuButton.Visible = true;
				NextButton.Visible = true;
				NextButton.Enabled = bShowNextLevel;

				AddButtonActions();
			}
		}

		/// <summary>
		/// Changes only opacity; the star stays hidden until ShowStarMoves, and Reset puts the
		/// alpha back to 1.
		/// </summary>
		public void SetMovesStarAlpha(float fAlpha)
		{
			StarMoves.Alpha = fAlpha;
		}

		/// <summary>
		/// Shows the moves star at whatever alpha was last set; the other star methods below work
		/// the same way.
		/// </summary>
		public void ShowStarMoves()
		{
			StarMoves.Visible = true;
		}

		public void SetTimeStarAlpha(float fAlpha)
		{
			StarTime.Alpha = fAlpha;
		}

		public void ShowStarTime()
		{
			StarTime.Visible = true;
		}

		public void SetLevelStarAlpha(float fAlpha)
		{
			StarLevel.Alpha = fAlpha;
		}

		public void ShowStarLevel()
		{
			StarLevel.Visible = true;
		}


		/// <summary>
		/// Maps the level index into 1 to 50: 0 gives 1, 49 gives 50, 50 wraps to 1, and 73 gives
		/// 23 + 1 = 24. The formatted string replaces the raw one set in UpdateLanguage.
		/// </summary>
		public void SetLevelLabel(uint nLevel)
		{
			nLevel = (nLevel % 50) + 1;

			LevelLabel.Text = String.Format(UIStringTable.Get(UIStringID.RESID47), nLevel);
		}


		/// <summary>
		/// Only the first call after Reset sets the text and starts the 250 ms ease-out fade; later
		/// calls are ignored even with a different count. A count of 12 gives the RESID45 string
		/// followed by ": 12".
		/// </summary>
		public void SetMovesLabel(uint nMoves)
		{
			if(m_bShowingMoves == false)
			{
				m_bShowingMoves = true;

				MovesLabel.Text = UIStringTable.Get(UIStringID.RESID45) + String.Format(": {0}", nMoves);

				FadeInEffect.CreateAndStart(MovesLabel, 250, FadeInEffectInterpolator.EaseOutQuad);
			}
		}

		/// <summary>
		/// The format keeps at most two decimals and drops trailing zeros: 7.5 gives "7.5s", 12
		/// gives "12s" and 3.14159 gives "3.14s"; the decimal separator follows the current
		/// culture. Later calls after the first are ignored until Reset.
		/// </summary>
		public void SetTimeLabel(float fTime)
		{
			if(m_bShowingTime == false)
			{
				m_bShowingTime = true;

				TimeLabel.Text = UIStringTable.Get(UIStringID.RESID46) + String.Format(": {0:0.##}s", fTime);

				FadeInEffect.CreateAndStart(TimeLabel, 250, FadeInEffectInterpolator.EaseOutQuad);
			}
		}

		/// <summary>
		/// The record text was already set by UpdateLanguage, so this only fades the label in, once
		/// per Reset.
		/// </summary>
		public void ShowMovesRecord()
		{
			if(m_bShowingMovesRecord == false)
			{
				FadeInEffect.CreateAndStart(NewMovesRecordLabel, 250, FadeInEffectInterpolator.EaseOutQuad);

				m_bShowingMovesRecord = true;
			}
		}

		/// <summary>
		/// Same once-only fade as ShowMovesRecord, applied to the time-record label.
		/// </summary>
		public void ShowTimeRecord()
		{
			if(m_bShowingTimeRecord == false)
			{
				FadeInEffect.CreateAndStart(NewTimeRecordLabel, 250, FadeInEffectInterpolator.EaseOutQuad);
				
				m_bShowingTimeRecord = true;
			}
		}

		/// <summary>
		/// Same once-only fade, applied to the best-overall label.
		/// </summary>
		public void ShowBestOveralRecord()
		{
			if(m_bShowingBestOverallRecord == false)
			{
				FadeInEffect.CreateAndStart(BestOverallRecordLabel, 250, FadeInEffectInterpolator.EaseOutQuad);
				
				m_bShowingBestOverallRecord = true;
			}
		}

		/// <summary>
		/// Not guarded by a flag, so it can be called at any time and replaces the placeholder "1"
		/// from UpdateLanguage.
		/// </summary>
		public void SetTotalStarsLabel(uint nTotalStars)
		{
			TotalStarsLabel.Text = nTotalStars.ToString();
		}
		
		
		/// UI EVENTS ///
		
		private void replayButtonPressed(object sender, TouchEventArgs e)
		{
			// Stores the result and unsubscribes every handler; the buttons remain visible, but
			// further presses no longer change m_nDone.
			m_nDone = DONE_REPLAY;
			
			RemoveButtonActions();
		}
		
		private void menuButtonPressed(object sender, TouchEventArgs e)
		{
			// Same pattern as the replay handler, with the menu code.
			m_nDone = DONE_MENU;
			
			RemoveButtonActions();
		}
		
		private void nextButtonPressed(object sender, TouchEventArgs e)
		{
			// Same pattern as the replay handler, with the next code; it can only fire while Next
			// is enabled.
			m_nDone = DONE_NEXT;
			
			RemoveButtonActions();
		}
	}
}
