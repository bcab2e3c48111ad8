/*
 * Builds a modal dialog with two images, a text label and two buttons, lays them out for portrait
 * or landscape, and records which button the player chose in the public m_nDone code. The
 * constructor builds the widgets, swaps in the application font and sets up fade effects. The
 * button handlers are attached only when the fade-in finishes. Each handler detaches both buttons
 * before storing its code, so the first tap after the fade-in decides the result. Reset puts
 * m_nDone back to 0 before the dialog is reused.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	/// <summary>
	/// Other code reads the player's choice from m_nDone rather than from an event, so the dialog
	/// only records the choice and does not act on it.
	/// </summary>
	public class PuzzleFailedDialog : Dialog
	{
		private ImageBox ImageBox_2;
		private ImageBox ImageBox_1;
		private Button MenuButton;
		private Button ReplayButton;
		private Label Label_1;
		private LayoutOrientation _currentLayoutOrientation;
		/// <summary>
		/// 0 means no choice yet. The handlers set it to DONE_MENU (1), DONE_REPLAY (2) or
		/// DONE_NEXT (3), and only Reset returns it to 0.
		/// </summary>
		public uint m_nDone = 0;

		private void InitializeWidget()
		{
			this.InitializeWidget(LayoutOrientation.Horizontal);
		}
				
		/// <summary>
		/// Every widget must be created here before SetWidgetLayout and UpdateLanguage run at the
		/// end, because both of them dereference these fields.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.ImageBox_2 = new ImageBox();
			this.ImageBox_2.Name = "ImageBox_2";
			this.ImageBox_1 = new ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			this.MenuButton = new Button();
			this.MenuButton.Name = "MenuButton";
			this.ReplayButton = new Button();
			this.ReplayButton.Name = "ReplayButton";
			this.Label_1 = new Label();
			this.Label_1.Name = "Label_1";
	
			// ImageBox_2
			this.ImageBox_2.Image = new ImageAsset("/Application/assets/Panel_Blank.png");
			this.ImageBox_2.ImageScaleType = ImageScaleType.AspectInside;
	
			// ImageBox_1
			this.ImageBox_1.Image = new ImageAsset("/Application/assets/Panel_Icon_LoseLife_Angel.png");
			this.ImageBox_1.ImageScaleType = ImageScaleType.AspectInside;
	
			// MenuButton
			this.MenuButton.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			this.MenuButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			this.MenuButton.TextShadow = new TextShadowSettings
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 0.7490196f),
				HorizontalOffset = 2.0f,
				VerticalOffset = 2.0f
			};
			this.MenuButton.Style = ButtonStyle.Custom;
			this.MenuButton.CustomImage = new CustomButtonImageSettings
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(0,0,0,0)
			};

			// ReplayButton
			this.ReplayButton.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			this.ReplayButton.TextFont = new UIFont(FontAlias.System, 28, FontStyle.Bold);
			this.ReplayButton.TextShadow = new TextShadowSettings
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 0.7490196f),
				HorizontalOffset = 2.0f,
				VerticalOffset = 2.0f
			};
			this.ReplayButton.Style = ButtonStyle.Custom;
			// Nine-patch margins of 42 left/right and 27 top/bottom keep those edge bands of the
			// panel image from stretching when it is scaled to the button size.
			this.ReplayButton.CustomImage = new CustomButtonImageSettings
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/PSP_FE_Panel_On.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/PSP_FE_Panel_Off.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(42, 27, 42, 27)
			};

			// Label_1
			this.Label_1.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			this.Label_1.Font = new UIFont(FontAlias.System, 32, FontStyle.Bold);
			this.Label_1.LineBreak = LineBreak.Character;
			this.Label_1.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_1.TextShadow = new TextShadowSettings
			{
				Color = new UIColor(0.0f, 0.0f, 0.0f, 0.7490196f),
				HorizontalOffset = 2.0f,
				VerticalOffset = 2.0f
			};
	
			// PuzzleFailedDialog
			this.BackgroundStyle = DialogBackgroundStyle.Custom;
			this.CustomBackgroundImage = null;
			this.CustomBackgroundNinePatchMargin = new NinePatchMargin(34, 34, 34, 34);
			this.CustomBackgroundColor = new UIColor(1.0f, 1.0f, 1.0f, 0.49803922f);
			this.AddChildLast(this.ImageBox_2);
			this.AddChildLast(this.ImageBox_1);
			this.AddChildLast(this.MenuButton);
			this.AddChildLast(this.ReplayButton);
			this.AddChildLast(this.Label_1);
			// This is overwritten in the constructor by a 250 ms FadeOutEffect, because the
			// constructor assigns HideEffect after InitializeWidget returns.
			this.HideEffect = new TiltDropEffect();

			this.SetWidgetLayout(orientation);

			this.UpdateLanguage();
		}
		
		/// <summary>
		/// Only Vertical gets the 544x960 portrait layout. Horizontal and any other value fall to
		/// the default 960x544 landscape layout. The chosen orientation is stored for onShowing and
		/// onShown to switch on.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
			case LayoutOrientation.Vertical:
				this.SetPosition(0.0f, 0.0f);
				this.SetSize(544.0f, 960.0f);
				this.Anchors = Anchors.None;
				this.ImageBox_2.SetPosition(340.0f, 180.0f);
				this.ImageBox_2.SetSize(200.0f, 200.0f);
				this.ImageBox_2.Anchors = Anchors.None;
				this.ImageBox_2.Visible = true;
				this.ImageBox_1.SetPosition(100.0f, 160.0f);
				this.ImageBox_1.SetSize(200.0f, 200.0f);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				this.MenuButton.SetPosition(220.0f, 424.0f);
				this.MenuButton.SetSize(214.0f, 56.0f);
				this.MenuButton.Anchors = Anchors.None;
				this.MenuButton.Visible = true;
				this.ReplayButton.SetPosition(460.0f, 440.0f);
				this.ReplayButton.SetSize(214.0f, 56.0f);
				this.ReplayButton.Anchors = Anchors.None;
				this.ReplayButton.Visible = true;
				this.Label_1.SetPosition(360.0f, 244.0f);
				this.Label_1.SetSize(214.0f, 36.0f);
				this.Label_1.Anchors = Anchors.None;
				this.Label_1.Visible = true;
				break;
			default:
				this.SetPosition(0.0f, 0.0f);
				this.SetSize(960.0f, 544.0f);
				this.Anchors = Anchors.None;
				this.ImageBox_2.SetPosition(194.0f, 36.0f);
				this.ImageBox_2.SetSize(571.0f, 327.0f);
				this.ImageBox_2.Anchors = Anchors.None;
				this.ImageBox_2.Visible = true;
				this.ImageBox_1.SetPosition(168.0f, 153.0f);
				this.ImageBox_1.SetSize(195.0f, 210.0f);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				this.MenuButton.SetPosition(115.0f, 383.0f);
				this.MenuButton.SetSize(350.0f, 125.0f);
				this.MenuButton.Anchors = Anchors.None;
				this.MenuButton.Visible = true;
				this.ReplayButton.SetPosition(495.0f, 383.0f);
				this.ReplayButton.SetSize(350.0f, 125.0f);
				this.ReplayButton.Anchors = Anchors.None;
				this.ReplayButton.Visible = true;
				this.Label_1.SetPosition(346.0f, 181.0f);
				this.Label_1.SetSize(267.0f, 42.0f);
				this.Label_1.Anchors = Anchors.None;
				this.Label_1.Visible = true;
				break;
			}
			this._currentLayoutOrientation = orientation;
		}

		/// <summary>
		/// The texts come from UIStringTable, so calling this again after the language changes
		/// refreshes all three captions in place.
		/// </summary>
		public void UpdateLanguage()
		{
			this.MenuButton.Text = UIStringTable.Get(UIStringID.RESID22);
			this.ReplayButton.Text = UIStringTable.Get(UIStringID.RESID23);
			this.Label_1.Text = UIStringTable.Get(UIStringID.RESID21);

		}

		private void onShowing(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
			case LayoutOrientation.Vertical:
				break;
			default:
				break;
			}
		}

		private void onShown(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
			case LayoutOrientation.Vertical:
				break;
			default:
				break;
			}
		}


		// DONE ENUM
		private static uint DONE_MENU = 1;
		/// <summary>
		/// These are the values m_nDone can take; 0 is left free to mean that nothing has been
		/// chosen yet.
		/// </summary>
		private static uint DONE_REPLAY = 2;
		private static uint DONE_NEXT = 3;


		public PuzzleFailedDialog() 
			: base(
				null,
				null
			)
		{
			// Initialize widgets
			this.InitializeWidget();
			// These replace the size-28 and size-32 system fonts set in InitializeWidget, so the
			// shared application font is what is actually shown.
			ReplayButton.TextFont = AppMain.GetUIFont();
			MenuButton.TextFont = AppMain.GetUIFont();
			Label_1.Font = AppMain.GetUIFont();


			// Button actions are attached only in OnTransitionInStopped, so taps made during the
			// 500 ms fade-in do nothing.
			var showEffect = new FadeInEffect();
			showEffect.EffectStopped += OnTransitionInStopped;
			showEffect.Time = 500;
			this.ShowEffect = showEffect;

			// This fade-out takes half as long as the 500 ms fade-in.
			var hideEffect = new FadeOutEffect();
			hideEffect.Time = 250;
			this.HideEffect = hideEffect;
		}



		private void OnTransitionInStopped(object sender, EventArgs e)
		{
			AddButtonActions();
		}


		// This is done to stop people mashing the next / replay and entering the arena
		// multiple times
		private void AddButtonActions()
		{
			// Each call adds one more subscription per button, and it takes one
			// RemoveButtonActions call to undo each call made here.
			this.ReplayButton.ButtonAction += this.replayButtonPressed;
			this.MenuButton.ButtonAction += this.menuButtonPressed;
		}

		private void RemoveButtonActions()
		{
			this.ReplayButton.ButtonAction -= this.replayButtonPressed;
			this.MenuButton.ButtonAction -= this.menuButtonPressed;
		}


		/// <summary>
		/// Must be called before the dialog is shown again. Otherwise m_nDone still holds the
		/// previous choice and reads as already decided.
		/// </summary>
		public void Reset()
		{
			// Start off not done.
			m_nDone = 0;
		}
		/// <summary>
		/// The handlers are detached before the code is stored, so later taps on either button do
		/// nothing until the next fade-in re-attaches them. For example, a double tap on Replay
		/// stores 2 only once.
		/// </summary>
		private void replayButtonPressed(object sender, TouchEventArgs e)
		{
			RemoveButtonActions();
			m_nDone = DONE_REPLAY;
		}

		private void menuButtonPressed(object sender, TouchEventArgs e)
		{
			RemoveButtonActions();
			m_nDone = DONE_MENU;
		}

		private void nextButtonPressed(object sender, TouchEventArgs e)
		{
			RemoveButtonActions();
			m_nDone = DONE_NEXT;
		}
	}
}
