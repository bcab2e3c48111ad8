/*
 * Declares the title scene's six widgets and builds them. InitializeWidget creates each widget,
 * assigns its image assets, adds the widgets to the root from background to start button and then
 * applies a layout. SetWidgetLayout positions and sizes every widget for a portrait 544×960 design
 * or, for any other orientation, a landscape 960×544 one. It also marks them all visible and
 * records the orientation that onShowing and onShown switch on. Dispose releases the cached
 * textures of four images.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public partial class FrontendTitleScene : global::Sce.PlayStation.HighLevel.UI.Scene
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox Background;
		private Sce.PlayStation.HighLevel.UI.ImageBox OptionsBarImageBox;
		private Sce.PlayStation.HighLevel.UI.ImageBox PolarSnowmanImageBox;
		private Sce.PlayStation.HighLevel.UI.ImageBox BrainImageBox;
		private Sce.PlayStation.HighLevel.UI.ImageBox FreezeImageBox;
		private Sce.PlayStation.HighLevel.UI.Button StartButton;

		private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;

		private void InitializeWidget()
		{
			this.InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
Background = new Sce.PlayStation.HighLevel.UI.ImageBox();
Background.Name = "Background";
OptionsBarImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
OptionsBarImageBox.Name = "OptionsBarImageBox";
PolarSnowmanImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
PolarSnowmanImageBox.Name = "PolarSnowmanImageBox";
BrainImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
BrainImageBox.Name = "BrainImageBox";
FreezeImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
FreezeImageBox.Name = "FreezeImageBox";
StartButton = new Sce.PlayStation.HighLevel.UI.Button();
StartButton.Name = "StartButton";

Background.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
// AspectOutside makes the background fill its box while keeping its aspect ratio, whereas
// AspectInside on the character images fits each whole image inside its box.
Background.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;

OptionsBarImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");

PolarSnowmanImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_Polar_Snowman.png");
PolarSnowmanImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;

BrainImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_Brain.png");
BrainImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;

FreezeImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_Freeze.png");
FreezeImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;

StartButton.IconImage = null;
// With the custom style, the two paw images serve as the normal and pressed backgrounds, and a
// zero nine-patch margin stretches each image as a single piece to the button's size.
StartButton.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
StartButton.CustomImage = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings() {
	BackgroundNormalImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_Paw_Start.png"),
	BackgroundPressedImage = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_Paw_Start_Pressed.png"),
	BackgroundDisabledImage = null,
	BackgroundNinePatchMargin = new Sce.PlayStation.HighLevel.UI.NinePatchMargin(0, 0, 0, 0)
};

			// Children added later are drawn over earlier ones, so the background is at the back
			// and the start button on top. This order is also what lets the constructor slot the
			// snow widget behind OptionsBarImageBox.
			this.RootWidget.AddChildLast(Background);
			this.RootWidget.AddChildLast(OptionsBarImageBox);
			this.RootWidget.AddChildLast(PolarSnowmanImageBox);
			this.RootWidget.AddChildLast(BrainImageBox);
			this.RootWidget.AddChildLast(FreezeImageBox);
			this.RootWidget.AddChildLast(StartButton);
			

			// Layout runs after the children are added and sets every Visible to true. The
			// constructor's hiding of four widgets works only because it comes after this, and any
			// later SetWidgetLayout call would show them again.
			SetWidgetLayout(orientation);

			this.UpdateLanguage();
		}

		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Only Vertical gets the portrait values; Horizontal and every other value fall
			// through to default.
			switch (orientation) {
				case LayoutOrientation.Vertical:
DesignWidth = 544f;
DesignHeight = 960f;
Background.SetPosition(226f, 68f); 
Background.SetSize(200f, 200f);
Background.Anchors = Anchors.None;
Background.Visible = true;
OptionsBarImageBox.SetPosition(200f, 271f); 
OptionsBarImageBox.SetSize(200f, 200f);
OptionsBarImageBox.Anchors = Anchors.None;
OptionsBarImageBox.Visible = true;
PolarSnowmanImageBox.SetPosition(224f, 112f); 
PolarSnowmanImageBox.SetSize(200f, 200f);
PolarSnowmanImageBox.Anchors = Anchors.None;
PolarSnowmanImageBox.Visible = true;
BrainImageBox.SetPosition(402f, 0f); 
BrainImageBox.SetSize(200f, 200f);
BrainImageBox.Anchors = Anchors.None;
BrainImageBox.Visible = true;
FreezeImageBox.SetPosition(391f, 264f); 
FreezeImageBox.SetSize(200f, 200f);
FreezeImageBox.Anchors = Anchors.None;
FreezeImageBox.Visible = true;
StartButton.SetPosition(370f, 421f); 
StartButton.SetSize(214f, 56f);
StartButton.Anchors = Anchors.None;
StartButton.Visible = true;
					break;

				default:
DesignWidth = 960f;
DesignHeight = 544f;
// In landscape the background exactly fills the design area, and the options bar (y 420, height
// 124) ends on the bottom edge at 544.
Background.SetPosition(0f, 0f); 
Background.SetSize(960f, 544f);
Background.Anchors = Anchors.None;
Background.Visible = true;
OptionsBarImageBox.SetPosition(0f, 420f); 
OptionsBarImageBox.SetSize(960f, 124f);
OptionsBarImageBox.Anchors = Anchors.None;
OptionsBarImageBox.Visible = true;
PolarSnowmanImageBox.SetPosition(0f, 0f); 
PolarSnowmanImageBox.SetSize(431f, 501f);
PolarSnowmanImageBox.Anchors = Anchors.None;
PolarSnowmanImageBox.Visible = true;
BrainImageBox.SetPosition(316f, 0f); 
BrainImageBox.SetSize(327f, 200f);
BrainImageBox.Anchors = Anchors.None;
BrainImageBox.Visible = true;
FreezeImageBox.SetPosition(200f, 126f); 
FreezeImageBox.SetSize(559f, 152f);
FreezeImageBox.Anchors = Anchors.None;
FreezeImageBox.Visible = true;
// The button spans x 320 to 639, centred at 479.5 on the 960-wide design, and y 247 to 540.
StartButton.SetPosition(320f, 247f); 
StartButton.SetSize(319f, 293f);
StartButton.Anchors = Anchors.None;
StartButton.Visible = true;
					break;
			}
			// Stored so that onShowing and onShown can branch on the last layout applied.
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
		}

		private void onShowing(object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation) {
				case LayoutOrientation.Vertical:
					break;
			}
		}

		private void onShown(object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation) {
				case LayoutOrientation.Vertical:
					break;
			}
		}

		public void Dispose()
		{
			// Unloads the brain and freeze textures and both start-button backgrounds from the
			// image cache; the background, options bar and snowman images are not unloaded here.
			BrainImageBox.Image.UnloadFromCache();
			FreezeImageBox.Image.UnloadFromCache();
			StartButton.CustomImage.BackgroundNormalImage.UnloadFromCache();
			StartButton.CustomImage.BackgroundPressedImage.UnloadFromCache();
		}
	}
}
