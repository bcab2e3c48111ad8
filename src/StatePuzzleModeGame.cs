/*
 * Builds and drives the puzzle-mode game HUD as a UI scene. InitializeWidget creates the widgets,
 * styles them and nests them in Panel_1 under the root widget, then applies the layout for an
 * orientation and sets the first label texts. The constructor replaces the label fonts with the
 * application's fonts and wires the button and Shown handlers. Each frame, OnUpdate reads the
 * time, the move count and whether a rewind is possible from the game manager and the puzzle-mode
 * state. The two buttons forward to that state's DoRewind and DoPause. After Dispose, every widget
 * field is null, so no other member may be called.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Sce.PlayStation.HighLevel.UI;
using System;

namespace TelviLin
{
	/// <summary>
	/// Scene whose widgets all live in Panel_1, so showing or hiding that panel controls the whole
	/// HUD.
	/// </summary>
	public class StatePuzzleModeGame : Scene
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_1;
		/// <summary>
		/// Shows the elapsed time, rewritten every frame by OnUpdate.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.Label Label_1;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_2;
		/// <summary>
		/// Shows the player's move count, rewritten every frame by OnUpdate.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.Label Label_3;
		private Sce.PlayStation.HighLevel.UI.ImageBox ImageBox_3;
		/// <summary>
		/// Shows the current puzzle number, set each time the scene is shown.
		/// </summary>
		private Sce.PlayStation.HighLevel.UI.Label PuzzleLabel;
		private Sce.PlayStation.HighLevel.UI.Button PawsButton;
		private Sce.PlayStation.HighLevel.UI.Button RewindButton;
		private Sce.PlayStation.HighLevel.UI.Panel Panel_1;

		/// <summary>
		/// Uses the horizontal layout, which SetWidgetLayout handles in its default branch.
		/// </summary>
		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Every widget is created before any property is set, because later steps refer to widgets
		/// across the whole set. Layout and UpdateLanguage run last, once every child is attached.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			ImageBox_1 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			ImageBox_1.Name = "ImageBox_1";
			Label_1 = new Sce.PlayStation.HighLevel.UI.Label();
			Label_1.Name = "Label_1";
			ImageBox_2 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			ImageBox_2.Name = "ImageBox_2";
			Label_3 = new Sce.PlayStation.HighLevel.UI.Label();
			Label_3.Name = "Label_3";
			ImageBox_3 = new Sce.PlayStation.HighLevel.UI.ImageBox();
			ImageBox_3.Name = "ImageBox_3";
			PuzzleLabel = new Sce.PlayStation.HighLevel.UI.Label();
			PuzzleLabel.Name = "PuzzleLabel";
			PawsButton = new Sce.PlayStation.HighLevel.UI.Button();
			PawsButton.Name = "PawsButton";
			RewindButton = new Sce.PlayStation.HighLevel.UI.Button();
			RewindButton.Name = "RewindButton";
			Panel_1 = new Sce.PlayStation.HighLevel.UI.Panel();
			Panel_1.Name = "Panel_1";
			this.ImageBox_1.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_TimePanel_Pause1.png");
			this.Label_1.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			// These fonts are temporary: the constructor replaces the Label_1, Label_3 and
			// PuzzleLabel fonts right after this method returns.
			this.Label_1.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			// The shadow is black at alpha 127/255, about 0.5, offset 2 pixels right and 2 down.
			this.Label_1.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings { Color = new Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 127/255.0f), HorizontalOffset = 2, VerticalOffset = 2 };
			this.ImageBox_2.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_ScorePanel.png");
			this.Label_3.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			this.Label_3.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 20, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.Label_3.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.Label_3.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings { Color = new Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 127/255.0f), HorizontalOffset = 2, VerticalOffset = 2 };
			this.ImageBox_3.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/PSP_FE_BearHead_Happy.png");
			this.ImageBox_3.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			this.PuzzleLabel.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1f, 1f, 1f, 1f);
			this.PuzzleLabel.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.PuzzleLabel.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.PuzzleLabel.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Right;
			this.PuzzleLabel.TextShadow = new Sce.PlayStation.HighLevel.UI.TextShadowSettings { Color = new Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 127/255.0f), HorizontalOffset = 2, VerticalOffset = 2 };
			this.PawsButton.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 1f);
			this.PawsButton.TextFont = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.PawsButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// The pause button has no disabled image, but the rewind button below does, because
			// OnUpdate toggles RewindButton.Enabled every frame.
			this.PawsButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings { BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_Pause_Button.png"), BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_Pause_Button_Pressed.png"), BackgroundDisabledImage = null, BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)};
			this.RewindButton.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(0f, 0f, 0f, 1f);
			this.RewindButton.TextFont = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.RewindButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			this.RewindButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings { BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_Rewind_Button.png"), BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_Rewind_Selected.png"), BackgroundDisabledImage = new Sce.PlayStation.HighLevel.UI.ImageAsset ("/Application/assets/HUD_Rewind_Disabled.png"), BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)};
			// Alpha 0 makes the panel background invisible. Clip crops children to the panel
			// bounds; for example, ImageBox_2 at x = -8 in the landscape layout loses its leftmost
			// 8 pixels.
			this.Panel_1.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(153/255.0f, 153/255.0f, 153/255.0f, 0f);
			this.Panel_1.Clip = true;
			// Children are appended in this order, so later ones are drawn over earlier ones. Each
			// label sits above its panel image, and the buttons sit above both.
			this.Panel_1.AddChildLast(this.ImageBox_1);
			this.Panel_1.AddChildLast(this.Label_1);
			this.Panel_1.AddChildLast(this.ImageBox_2);
			this.Panel_1.AddChildLast(this.Label_3);
			this.Panel_1.AddChildLast(this.ImageBox_3);
			this.Panel_1.AddChildLast(this.PuzzleLabel);
			this.Panel_1.AddChildLast(this.PawsButton);
			this.Panel_1.AddChildLast(this.RewindButton);
			// The panel is attached to the scene root before SetWidgetLayout sizes it.
			base.RootWidget.AddChildLast(Panel_1);
			SetWidgetLayout(orientation);
		UpdateLanguage();
		}

		/// <summary>
		/// Only Vertical gets the portrait branch; every other orientation falls through to the
		/// 960x544 landscape layout. Child positions are relative to Panel_1, not the screen.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch(orientation)
			{
				case LayoutOrientation.Vertical:
					{
						base.DesignWidth = 544f;
						base.DesignHeight = 960f;
						this.ImageBox_1.SetPosition(60f, 20f);
						this.ImageBox_1.SetSize(200f, 200f);
						this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.ImageBox_1.Visible = true;
						this.Label_1.SetPosition(-27f, 40f);
						this.Label_1.SetSize(214f, 36f);
						this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.Label_1.Visible = true;
						this.ImageBox_2.SetPosition(-20f, -47f);
						this.ImageBox_2.SetSize(200f, 200f);
						this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.ImageBox_2.Visible = true;
						this.Label_3.SetPosition(-40f, 38f);
						this.Label_3.SetSize(214f, 36f);
						this.Label_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.Label_3.Visible = true;
						this.ImageBox_3.SetPosition(60f, 120f);
						this.ImageBox_3.SetSize(200f, 200f);
						this.ImageBox_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.ImageBox_3.Visible = true;
						this.PuzzleLabel.SetPosition(726f, 484f);
						this.PuzzleLabel.SetSize(214f, 36f);
						this.PuzzleLabel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.PuzzleLabel.Visible = true;
						
						this.PawsButton.SetPosition(606f, 224f);
						this.PawsButton.SetSize(214f, 56f);
						this.PawsButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.PawsButton.Visible = true;
				
						this.RewindButton.SetPosition(653f, 150f);
						this.RewindButton.SetSize(214f, 56f);
						this.RewindButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.RewindButton.Visible = true;
	
						this.Panel_1.SetPosition(480f, 240f);
						this.Panel_1.SetSize(100f, 100f);
						this.Panel_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.Panel_1.Visible = true;
						break;
					}
				default:
					{
						// In landscape, Panel_1 fills the 960x544 design area. The time panel
						// spans x 669 to 967 at the right, with Label_1 at x 698 inside it. The
						// score panel spans x -8 to 290 at the left, with Label_3 at x 105.
						base.DesignWidth = 960f;
						base.DesignHeight = 544f;
						this.ImageBox_1.SetPosition(669f, 4f);
						this.ImageBox_1.SetSize(298f, 120f);
						this.ImageBox_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.ImageBox_1.Visible = true;
						this.Label_1.SetPosition(698f, 34f);
						this.Label_1.SetSize(160f, 42f);
						this.Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.Label_1.Visible = true;
						this.ImageBox_2.SetPosition(-8f, 4f);
						this.ImageBox_2.SetSize(298f, 120f);
						this.ImageBox_2.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.ImageBox_2.Visible = true;
						this.Label_3.SetPosition(105f, 34f);
						this.Label_3.SetSize(160f, 42f);
						this.Label_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.Label_3.Visible = true;
						this.ImageBox_3.SetPosition(15f, 160f);
						this.ImageBox_3.SetSize(89f, 85f);
						this.ImageBox_3.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						// The image in ImageBox_3 is hidden in landscape, though it is shown in
						// the vertical branch.
						this.ImageBox_3.Visible = false;
						this.PuzzleLabel.SetPosition(708f, 482f);
						this.PuzzleLabel.SetSize(231f, 36f);
						this.PuzzleLabel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.PuzzleLabel.Visible = true;
						// The pause button sits at the right edge, over the time panel. The rewind
						// button mirrors it at the left, over the score panel.
						this.PawsButton.SetPosition(858f, 17f);
						this.PawsButton.SetSize(97f, 90f);
						this.PawsButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.PawsButton.Visible = true;
						this.RewindButton.SetPosition(7f, 17f);
						this.RewindButton.SetSize(97f, 90f);
						this.RewindButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.RewindButton.Visible = true;
						this.Panel_1.SetPosition(0f, 0f);
						this.Panel_1.SetSize(960f, 544f);
						this.Panel_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
						this.Panel_1.Visible = true;
						break;
					}
			}
			// Records the applied orientation so the onShowing and onShown handlers can branch on
			// it.
			_currentLayoutOrientation = orientation;
		}	// SetWidgetLayout

		/// <summary>
		/// Sets only the base captions. Label_1 and Label_3 get ": value" suffixes each frame in
		/// OnUpdate, and SceneOnShown replaces the placeholder puzzle text.
		/// </summary>
		public void UpdateLanguage()
		{
			Label_1.Text = UIStringTable.Get(UIStringID.RESID46);
			Label_3.Text = UIStringTable.Get(UIStringID.RESID45);
			PuzzleLabel.Text = "Puzzle 1";	// will be updated every time this Widget is shown
		}

		void onShowing(object sender, System.EventArgs e)
		{
			switch(_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					break;
				default:
					break;
			}
		}

		void onShown(object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Children are disposed before their parent panel. The fields are then nulled, so later
		/// calls such as OnUpdate or SetVisible would throw NullReferenceException.
		/// </summary>
		public void Dispose()
		{
			this.ImageBox_1.Dispose();
			this.Label_1.Dispose();
			this.ImageBox_2.Dispose();
			this.Label_3.Dispose();
			this.ImageBox_3.Dispose();
			this.PuzzleLabel.Dispose();
			this.PawsButton.Dispose();
			this.RewindButton.Dispose();
			this.Panel_1.Dispose();

			ImageBox_1 = null;
			Label_1 = null;
			ImageBox_2 = null;
			Label_3 = null;
			ImageBox_3 = null;
			PuzzleLabel = null;
			PawsButton = null;
			RewindButton = null;
			Panel_1 = null;
		}

		~StatePuzzleModeGame()
		{
		
		}
		
		/// <summary>
		/// InitializeWidget must come first because it creates the widgets the following lines
		/// configure.
		/// </summary>
		public StatePuzzleModeGame()
		{
			this.InitializeWidget();
			// These override the fonts set in InitializeWidget, so font changes belong in
			// AppMain's font getters rather than in the widget setup.
			this.Label_1.Font = AppMain.GetUIFont();
			this.Label_3.Font = AppMain.GetUIFont();
			this.PuzzleLabel.Font = AppMain.GetUIFont20();

			this.PawsButton.ButtonAction += onPawsButtonPressed;
			// With Focusable false, the buttons do not take key focus and respond to touch through
			// ButtonAction.
			this.PawsButton.Focusable = false;
			
			this.RewindButton.ButtonAction += onRewindButtonPressed;
			this.RewindButton.Focusable = false;

			// The puzzle number depends on the selected pack, so it is recomputed on every Shown
			// event rather than once in the constructor.
			this.Shown += SceneOnShown;
		}

		private void SceneOnShown(object sender, EventArgs e)
		{
			// set the puzzle number
			uint selectedPackIndex = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			// The stage number from the game manager is reduced modulo 50 to an index within the
			// pack. For example, stage 57 gives index 7.
			uint currentPuzzleIndex = CGameManager.g_GameManager.GetCurrentStage(selectedPackIndex) % 50u;
			string puzzle = UIStringTable.Get(UIStringID.RESID52);
			// The index is shown one-based after a space. Index 7 therefore displays as the
			// RESID52 caption followed by " 8".
			PuzzleLabel.Text = puzzle + string.Format(" {0}", currentPuzzleIndex + 1);
		}

		/// <summary>
		/// Toggles only Panel_1; the children follow because they are nested in it. Their own
		/// Visible flags, such as ImageBox_3's, stay as set by the layout.
		/// </summary>
		public void SetVisible(bool bVisible)
		{
			Panel_1.Visible = bVisible;
		}

		/// <summary>
		/// Plays the select sound before asking the puzzle-mode state to rewind. The button is
		/// disabled whenever CanRewind was false on the last update.
		/// </summary>
		protected void onRewindButtonPressed(object sender, TouchEventArgs e)
		{
			CStateFrontEnd.PlaySelectSound();
			CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame.DoRewind();
		}

		/// <summary>
		/// Unlike rewind, pausing plays no sound here.
		/// </summary>
		protected void onPawsButtonPressed(object sender, TouchEventArgs e)
		{
			CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame.DoPause();
		}

		/// <summary>
		/// Runs every frame after the base update, so the labels always show the current values and
		/// never cached ones.
		/// </summary>
		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);

			float time = CGameManager.g_GameManager.GetHUD(false).GetTime();
			// The cast drops the fractional part, so 12.9 seconds displays as "12". With a RESID46
			// caption of "TIME", the label reads "TIME: 12".
			uint timeInt = (uint)time;
			string timeString = UIStringTable.Get(UIStringID.RESID46);	// "TIME"
			Label_1.Text = timeString + string.Format(": {0}", timeInt);

			// Reads the move count of player index 0 only.
			uint moves = (uint)CGameManager.g_GameManager.GetPlayerManager().GetPlayerMoves(0);
			string movesString = UIStringTable.Get(UIStringID.RESID45);	// "Moves"
			Label_3.Text = movesString + string.Format(": {0}", moves);

			// Re-evaluated every frame, so the rewind button switches to its disabled image as
			// soon as CanRewind returns false.
			RewindButton.Enabled = CStatePuzzleModeGame.g_cStateCStatePuzzleModeGame.CanRewind();
		}

		// local storage for stateful members
		private LayoutOrientation _currentLayoutOrientation;
	}	// public class StatePuzzleModeGame : Scene
}	// namespace TelviLin
