/*
 * Builds the level scene's widgets in code: a background, an options bar, a dot-strip image, a
 * page panel holding three FrontendMenuLevelPanel pages, and a back button with custom images.
 * InitializeWidget creates them and adds them to the root. It then calls SetWidgetLayout, which
 * places them for the chosen orientation and records that orientation. The constructor in the
 * other part of the class attaches handlers to these fields, so InitializeWidget must run first.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Services;

namespace TelviLin
{
public partial class FrontendMenuLevelScene : Scene
{ 
	private void InitializeWidget()
	{
		// The parameterless form always lays the scene out horizontally.
		this.InitializeWidget(LayoutOrientation.Horizontal); 
	}
	private void InitializeWidget(LayoutOrientation orientation)
	{ 
		this.BackgroundImageBox = new ImageBox();
		this.BackgroundImageBox.Name = "BackgroundImageBox";
		this.OptionsBarImageBox = new ImageBox();
		this.OptionsBarImageBox.Name = "OptionsBarImageBox";
		this.ImageBox_1 = new ImageBox();
		this.ImageBox_1.Name = "ImageBox_1";
		this.LevelPagePanel = new PagePanel();
		this.LevelPagePanel.Name = "LevelPagePanel";
		this.BackButton = new Button();
		this.BackButton.Name = "BackButton";
		this.BackgroundImageBox.Image = new
		Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_Background.png");
		this.BackgroundImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectOutside;
		this.OptionsBarImageBox.Image = new
		Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Gui_Title_FE_OptionBar.png");
		this.ImageBox_1.Image = new
		Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Level_DotPanelH.png");
		this.ImageBox_1.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.Stretch;
		// Adds three pages, indices 0 to 2, which OnSceneShown configures case by case.
		this.LevelPagePanel.AddPage(new FrontendMenuLevelPanel());
		this.LevelPagePanel.AddPage(new FrontendMenuLevelPanel());
		this.LevelPagePanel.AddPage(new FrontendMenuLevelPanel());
		this.BackButton.IconImage = new
		Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/HUD_Arrow.png");
		this.BackButton.Style = ButtonStyle.Custom;
		Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings CustomImageBackButton = new Sce.PlayStation.HighLevel.UI.CustomButtonImageSettings();
		CustomImageBackButton.BackgroundNormalImage = new
		Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_On_Small.png");
		CustomImageBackButton.BackgroundPressedImage = new
		Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/PSP_FE_Panel_Off_Small.png");
		CustomImageBackButton.BackgroundDisabledImage = null;
		// Zero margins mean no border of the button images is kept unscaled.
		CustomImageBackButton.BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0);
		this.BackButton.CustomImage = CustomImageBackButton;
		// Children are added in this order, so the back button comes after the page panel. The
		// constructor can then insert the snow particles before the options bar.
		this.RootWidget.AddChildLast(this.BackgroundImageBox);
		this.RootWidget.AddChildLast(this.OptionsBarImageBox);
		this.RootWidget.AddChildLast(this.ImageBox_1);
		this.RootWidget.AddChildLast(this.LevelPagePanel);
		this.RootWidget.AddChildLast(this.BackButton);
		// The layout is applied only after every widget exists and is attached; UpdateLanguage,
		// called next, has an empty body.
		this.SetWidgetLayout(orientation);
		UpdateLanguage();
	}
	
	/// <summary>
	/// Vertical gets a 544 by 960 design size. Every other orientation goes to the default branch
	/// with 960 by 544, so the horizontal layout is also the fallback.
	/// </summary>
	public void SetWidgetLayout(LayoutOrientation orientation)
	{
		switch (orientation)
		{
		case LayoutOrientation.Vertical:
		{
			this.DesignWidth = 544;
			this.DesignHeight = 960;
			this.BackgroundImageBox.SetPosition(12.000f, -80.000f);
			this.BackgroundImageBox.SetSize(200.000f, 200.000f);
			this.BackgroundImageBox.Anchors = Anchors.None;
			this.BackgroundImageBox.Visible = true;
			this.OptionsBarImageBox.SetPosition(200.000f, 271.000f);
			this.OptionsBarImageBox.SetSize(200.000f, 200.000f);
			this.OptionsBarImageBox.Anchors = Anchors.None;
			this.OptionsBarImageBox.Visible = true;
			this.ImageBox_1.SetPosition(337.000f, 459.000f);
			this.ImageBox_1.SetSize(200.000f, 200.000f);
			this.ImageBox_1.Anchors = Anchors.None;
			this.ImageBox_1.Visible = true;
			this.LevelPagePanel.SetPosition(406.000f, 210.000f);
			this.LevelPagePanel.SetSize(100.000f, 50.000f);
			this.LevelPagePanel.Anchors = Anchors.None;
			this.LevelPagePanel.Visible = true;
			this.BackButton.SetPosition(46.000f, 52.000f);
			this.BackButton.SetSize(214.000f, 56.000f);
			this.BackButton.Anchors = Anchors.None;
			this.BackButton.Visible = true;
		}
			break;
		default:
		{
			this.DesignWidth = 960;
			this.DesignHeight = 544;
			this.BackgroundImageBox.SetPosition(0.000f, 0.000f);
			this.BackgroundImageBox.SetSize(960.000f, 544.000f);
			this.BackgroundImageBox.Anchors = Anchors.None;
			this.BackgroundImageBox.Visible = true;
			this.OptionsBarImageBox.SetPosition(0.000f, 420.000f);
			this.OptionsBarImageBox.SetSize(960.000f, 124.000f);
			this.OptionsBarImageBox.Anchors = Anchors.None;
			this.OptionsBarImageBox.Visible = true;
			// Centres the dot strip: 393 plus half of 173 gives 479.5, close to 480, half of the
			// 960 width.
			this.ImageBox_1.SetPosition(393.000f, 508.000f);
			this.ImageBox_1.SetSize(173.000f, 39.000f);
			this.ImageBox_1.Anchors = Anchors.None;
			this.ImageBox_1.Visible = true;
			// The page panel covers the whole 960 by 544 design area, under the back button in
			// child order.
			this.LevelPagePanel.SetPosition(0.000f, 0.000f);
			this.LevelPagePanel.SetSize(960.000f, 544.000f);
			this.LevelPagePanel.Anchors = Anchors.None;
			this.LevelPagePanel.Visible = true;
			// A 90 by 90 button at y 454 ends at 544, the bottom edge of the design area.
			this.BackButton.SetPosition(20.000f, 454.000f);
			this.BackButton.SetSize(90.000f, 90.000f);
			this.BackButton.Anchors = Anchors.None;
			this.BackButton.Visible = true;
		}
			break;
		}
		
		// Stored so that onShowing and onShown can switch on the current orientation.
		this._currentLayoutOrientation = orientation;
	}
	
	public void UpdateLanguage() 
	{
	}
	
	private void onShowing(object sender, EventArgs e) 
	{
		switch (this._currentLayoutOrientation)
		{
		case LayoutOrientation.Vertical:
		{
		}
			break;
		case LayoutOrientation.Horizontal:
		{
		}
			break;
		}
	}
	
	private void onShown(object sender, EventArgs e) 
	{
		switch (this._currentLayoutOrientation)
		{
		case LayoutOrientation.Vertical:
		{
		}
			break;
		case LayoutOrientation.Horizontal:
		{
		}
			break;
		}
	}
	/// <summary>
	/// These fields are assigned only in InitializeWidget.
	/// </summary>
	private ImageBox BackgroundImageBox;
	private ImageBox OptionsBarImageBox;
	private ImageBox ImageBox_1;
	private PagePanel LevelPagePanel;
	private Button BackButton;
	private LayoutOrientation _currentLayoutOrientation;
}
}
