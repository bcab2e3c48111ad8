/*
 * Builds the widget tree of the controls scene and places it for either screen orientation.
 * InitializeWidget creates every widget, sets images, label styles and the back button's look, and
 * adds them to RootWidget; it then calls SetWidgetLayout for positions and UpdateLanguage for the
 * label text. The constructor in ControlsScene.cs runs this first, then inserts the snow particle
 * widget next to BottomPanelImageBox and swaps the label fonts, so every widget must exist before
 * that code runs. SetWidgetLayout stores the chosen orientation in _currentLayoutOrientation,
 * which is the field onShowing and onShown switch on.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
    public partial class ControlsScene : Scene
    {
        /// <summary>
        /// Initializes the widget.
        /// </summary>
        private void InitializeWidget()
        {
            // The parameterless overload always builds the landscape layout, because Horizontal
            // falls to the default branch of SetWidgetLayout (960 by 544).
            InitializeWidget(LayoutOrientation.Horizontal);
        }

        /// <summary>
        /// Widget fields are filled only by InitializeWidget(LayoutOrientation), so they are null
        /// until it runs, and SetFrontend, the slide effects and the font setup in ControlsScene.cs
        /// all depend on it having run.
        /// </summary>
        private Panel sceneBackgroundPanel;
        private ImageBox BackgroundImageBox;
        private ImageBox BottomPanelImageBox;
        private ImageBox ImageBox_4;
        private ImageBox ImageBox_1;
        private ImageBox ImageBox_3;
        private Label Label_1;
        private ImageBox ImageBox_2;
        private ImageBox ImageBox_5;
        private Label Label_2;
        private Label Label_3;
        private ImageBox ImageBox_6;
        private Label Label_4;
        private Panel Panel_1;
        private Button BackButton;

        /// <summary>
        /// Initializes the widget.
        /// </summary>
        /// <param name='orientation'>
        /// Orientation.
        /// </param>
        private void InitializeWidget(LayoutOrientation orientation)
        {
            // Each widget is created and named before any of them is styled, so the property block
            // below can refer to any widget.
            sceneBackgroundPanel = new Panel();
            sceneBackgroundPanel.Name = "sceneBackgroundPanel";
            BackgroundImageBox = new ImageBox();
            BackgroundImageBox.Name = "BackgroundImageBox";
            BottomPanelImageBox = new ImageBox();
            BottomPanelImageBox.Name = "BottomPanelImageBox";
            ImageBox_4 = new ImageBox();
            ImageBox_4.Name = "ImageBox_4";
            ImageBox_1 = new ImageBox();
            ImageBox_1.Name = "ImageBox_1";
            ImageBox_3 = new ImageBox();
            ImageBox_3.Name = "ImageBox_3";
            Label_1 = new Label();
            Label_1.Name = "Label_1";
            ImageBox_2 = new ImageBox();
            ImageBox_2.Name = "ImageBox_2";
            ImageBox_5 = new ImageBox();
            ImageBox_5.Name = "ImageBox_5";
            Label_2 = new Label();
            Label_2.Name = "Label_2";
            Label_3 = new Label();
            Label_3.Name = "Label_3";
            ImageBox_6 = new ImageBox();
            ImageBox_6.Name = "ImageBox_6";
            Label_4 = new Label();
            Label_4.Name = "Label_4";
            Panel_1 = new Panel();
            Panel_1.Name = "Panel_1";
            BackButton = new Button();
            BackButton.Name = "BackButton";
            // White at about half opacity (alpha 0.498), stretched over the whole scene by its
            // anchors, lightening whatever is drawn beneath the scene.
            this.sceneBackgroundPanel.BackgroundColor = new UIColor(1.00f, 1.00f, 1.00f, 0.49803922f);
            // BackgroundImageBox and BottomPanelImageBox are the two widgets that SetFrontend
            // shows or hides, so they appear only when the scene is opened from the front end.
            this.BackgroundImageBox.Image = new ImageAsset(@"/Application/assets/Gui_Title_FE_Background.png");
            // AspectOutside scales the background to cover the whole box, keeping its aspect ratio
            // and cropping what overflows, so the 960 by 544 box is always filled.
            this.BackgroundImageBox.ImageScaleType = ImageScaleType.AspectOutside;
            this.BottomPanelImageBox.Image = new ImageAsset(@"/Application/assets/Gui_Title_FE_OptionBar.png");
            this.ImageBox_4.Image = new ImageAsset(@"/Application/assets/Concept_Background.png");
            // AspectInside fits each image entirely within its box with its aspect ratio kept,
            // which can leave empty margins when the box and the image have different shapes.
            this.ImageBox_4.ImageScaleType = ImageScaleType.AspectInside;
            this.ImageBox_1.Image = new ImageAsset(@"/Application/assets/PSP_Controlls_AnalogueStick.png");
            this.ImageBox_1.ImageScaleType = ImageScaleType.AspectInside;
            this.ImageBox_3.Image = new ImageAsset(@"/Application/assets/PSP_Controlls_DPad.png");
            this.ImageBox_3.ImageScaleType = ImageScaleType.AspectInside;
            this.Label_1.TextColor = new UIColor(1.00f, 1.00f, 1.00f, 1.00f);
            // This 20 point system font is replaced by AppMain.GetUIFont20() in the ControlsScene
            // constructor, so changing the font here has no lasting effect.
            this.Label_1.Font = new UIFont(FontAlias.System, 20, FontStyle.Regular);
            this.Label_1.TextTrimming = TextTrimming.None;
            this.Label_1.LineBreak = LineBreak.Word;
            this.Label_1.HorizontalAlignment = HorizontalAlignment.Center;
            // The same half-transparent black shadow, shifted 2 pixels right and 2 down, is given
            // to all four labels so the white text stays readable over the artwork.
            this.Label_1.TextShadow = new TextShadowSettings(){ Color = new UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f };
            this.ImageBox_2.Image = new ImageAsset(@"/Application/assets/PSP_Controlls_Button_O.png");
            this.ImageBox_2.ImageScaleType = ImageScaleType.AspectInside;
            this.ImageBox_5.Image = new ImageAsset(@"/Application/assets/PSP_Controlls_Button_X.png");
            this.ImageBox_5.ImageScaleType = ImageScaleType.AspectInside;
            this.Label_2.TextColor = new UIColor(1.00f, 1.00f, 1.00f, 1.00f);
            this.Label_2.Font = new UIFont(FontAlias.System, 20, FontStyle.Regular);
            this.Label_2.LineBreak = LineBreak.Word;
            this.Label_2.HorizontalAlignment = HorizontalAlignment.Center;
            this.Label_2.TextShadow = new TextShadowSettings(){ Color = new UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f };
            this.Label_3.TextColor = new UIColor(1.00f, 1.00f, 1.00f, 1.00f);
            this.Label_3.Font = new UIFont(FontAlias.System, 20, FontStyle.Regular);
            this.Label_3.TextTrimming = TextTrimming.None;
            this.Label_3.LineBreak = LineBreak.Word;
            this.Label_3.HorizontalAlignment = HorizontalAlignment.Center;
            this.Label_3.TextShadow = new TextShadowSettings(){ Color = new UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f };
            this.ImageBox_6.Image = new ImageAsset(@"/Application/assets/PSP_Controlls_Button_Tri.png");
            this.ImageBox_6.ImageScaleType = ImageScaleType.AspectInside;
            this.Label_4.TextColor = new UIColor(1.00f, 1.00f, 1.00f, 1.00f);
            this.Label_4.Font = new UIFont(FontAlias.System, 20, FontStyle.Regular);
            // Label_4 breaks lines at any character, while Label_1 to Label_3 break only at word
            // boundaries.
            this.Label_4.LineBreak = LineBreak.Character;
            this.Label_4.HorizontalAlignment = HorizontalAlignment.Center;
            this.Label_4.TextShadow = new TextShadowSettings(){ Color = new UIColor(0.00f, 0.00f, 0.00f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f };
            // Alpha is 0, so the panel draws no background of its own and only its children are
            // visible.
            this.Panel_1.BackgroundColor = new UIColor(0.60f, 0.60f, 0.60f, 0.00f);
            // Clip cuts children off at the panel's edges, which matters because ImageBox_4 is
            // placed partly outside it (see the landscape layout) and because the panel slides on
            // and off screen.
            this.Panel_1.Clip = true;
            // Children are added in this order, and later children are drawn over earlier ones, so
            // ImageBox_4 is the backdrop under the button pictures and labels.
            this.Panel_1.AddChildLast(ImageBox_4);
            this.Panel_1.AddChildLast(ImageBox_1);
            this.Panel_1.AddChildLast(ImageBox_3);
            this.Panel_1.AddChildLast(Label_1);
            this.Panel_1.AddChildLast(ImageBox_2);
            this.Panel_1.AddChildLast(ImageBox_5);
            this.Panel_1.AddChildLast(Label_2);
            this.Panel_1.AddChildLast(Label_3);
            this.Panel_1.AddChildLast(ImageBox_6);
            this.Panel_1.AddChildLast(Label_4);
            // The arrow icon is drawn over the custom background images set on the next line.
            this.BackButton.IconImage = new ImageAsset(@"/Application/assets/HUD_Arrow.png");
            this.BackButton.Style = ButtonStyle.Custom;
            // Normal and pressed states use separate images. With all nine-patch margins at 0, no
            // border is kept fixed, so each image is scaled as a whole to the button size.
            this.BackButton.CustomImage = new CustomButtonImageSettings(){ BackgroundNormalImage = new ImageAsset(@"/Application/assets/PSP_FE_Panel_On_Small.png"), BackgroundPressedImage = new ImageAsset(@"/Application/assets/PSP_FE_Panel_Off_Small.png"), BackgroundDisabledImage = null, BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0) };
            // Root order sets drawing order from back to front: tint panel, background, bottom
            // bar, content panel, back button. The constructor later inserts the snow widget
            // relative to the bottom bar.
            this.RootWidget.AddChildLast(sceneBackgroundPanel);
            this.RootWidget.AddChildLast(BackgroundImageBox);
            this.RootWidget.AddChildLast(BottomPanelImageBox);
            this.RootWidget.AddChildLast(Panel_1);
            // BackButton and Panel_1 are the widgets that SceneOnShown slides in and TransitionOut
            // slides out. The positions set by SetWidgetLayout are where those slides begin and
            // end.
            this.RootWidget.AddChildLast(BackButton);
            // Positions are set only after every widget is in the tree, and SetWidgetLayout also
            // records the orientation for later handlers.
            this.SetWidgetLayout(orientation);
            // Label text is loaded last, after fonts and line-break modes are set.
            this.UpdateLanguage();
        }

        /// <summary>
        /// Layout Orientation.
        /// </summary>
        private LayoutOrientation _currentLayoutOrientation;

        /// <summary>
        /// Sets the widget layout.
        /// </summary>
        /// <param name='orientation'>
        /// Orientation.
        /// </param>
        public void SetWidgetLayout(LayoutOrientation orientation)
        {
            // Only Vertical has its own branch. Every other orientation value uses the landscape
            // layout in the default branch.
            switch (orientation)
            {
                
                // PORTRAIT:
                case LayoutOrientation.Vertical:
                    // Portrait swaps the design size to 544 by 960. Most widgets here keep
                    // placeholder 200 by 200 sizes, and several x positions (for example 580 for
                    // ImageBox_2) lie past the 544 width.
                    this.DesignWidth = 544f;
                    this.DesignHeight = 960f;
                    this.sceneBackgroundPanel.SetPosition(0f, 0f);
                    this.sceneBackgroundPanel.SetSize(544f, 960f);
                    // Anchored on all four sides, the tint panel stretches with the scene, unlike
                    // every other widget here, which uses Anchors.None and keeps a fixed position
                    // and size.
                    this.sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Left | Anchors.Bottom | Anchors.Right;
                    this.sceneBackgroundPanel.Visible = true;
                    this.BackgroundImageBox.SetPosition(0f, 0f);
                    this.BackgroundImageBox.SetSize(200f, 200f);
                    this.BackgroundImageBox.Anchors = Anchors.None;
                    this.BackgroundImageBox.Visible = true;
                    this.BottomPanelImageBox.SetPosition(200f, 271f);
                    this.BottomPanelImageBox.SetSize(200f, 200f);
                    this.BottomPanelImageBox.Anchors = Anchors.None;
                    this.BottomPanelImageBox.Visible = true;
                    this.ImageBox_4.SetPosition(366.0f, 220.0f);
                    this.ImageBox_4.SetSize(200f, 200f);
                    this.ImageBox_4.Anchors = Anchors.None;
                    this.ImageBox_4.Visible = true;
                    this.ImageBox_1.SetPosition(340.0f, 67.0f);
                    this.ImageBox_1.SetSize(200f, 200f);
                    this.ImageBox_1.Anchors = Anchors.None;
                    this.ImageBox_1.Visible = true;
                    this.ImageBox_3.SetPosition(490.0f, 126.0f);
                    this.ImageBox_3.SetSize(200f, 200f);
                    this.ImageBox_3.Anchors = Anchors.None;
                    this.ImageBox_3.Visible = true;
                    this.Label_1.SetPosition(106.0f, 180.0f);
                    this.Label_1.SetSize(214f, 36f);
                    this.Label_1.Anchors = Anchors.None;
                    this.Label_1.Visible = true;
                    this.ImageBox_2.SetPosition(580.0f, 132.0f);
                    this.ImageBox_2.SetSize(200f, 200f);
                    this.ImageBox_2.Anchors = Anchors.None;
                    this.ImageBox_2.Visible = true;
                    this.ImageBox_5.SetPosition(530.0f, 100.0f);
                    this.ImageBox_5.SetSize(200f, 200f);
                    this.ImageBox_5.Anchors = Anchors.None;
                    this.ImageBox_5.Visible = true;
                    this.Label_2.SetPosition(620.0f, 304.0f);
                    this.Label_2.SetSize(214f, 36f);
                    this.Label_2.Anchors = Anchors.None;
                    this.Label_2.Visible = true;
                    this.Label_3.SetPosition(546.0f, 200.0f);
                    this.Label_3.SetSize(214f, 36f);
                    this.Label_3.Anchors = Anchors.None;
                    this.Label_3.Visible = true;
                    this.ImageBox_6.SetPosition(471.0f, 284.0f);
                    this.ImageBox_6.SetSize(200f, 200f);
                    this.ImageBox_6.Anchors = Anchors.None;
                    this.ImageBox_6.Visible = true;
                    this.Label_4.SetPosition(488.0f, 255.0f);
                    this.Label_4.SetSize(214f, 36f);
                    this.Label_4.Anchors = Anchors.None;
                    this.Label_4.Visible = true;
                    // In portrait, Panel_1 is only 100 by 100, and because it clips, most of its
                    // children fall outside its bounds and are not drawn.
                    this.Panel_1.SetPosition(520.0f, -7.0f);
                    this.Panel_1.SetSize(100f, 100f);
                    this.Panel_1.Anchors = Anchors.None;
                    this.Panel_1.Visible = true;
                    this.BackButton.SetPosition(46.0f, 52.0f);
                    this.BackButton.SetSize(214f, 56f);
                    this.BackButton.Anchors = Anchors.None;
                    this.BackButton.Visible = true;
                    break;
                default:
                    // Landscape design size is 960 by 544. The background box matches it exactly,
                    // and the tint panel fills it as well.
                    this.DesignWidth = 960f;
                    this.DesignHeight = 544f;
                    this.sceneBackgroundPanel.SetPosition(0f, 0f);
                    this.sceneBackgroundPanel.SetSize(960f, 544f);
                    this.sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Left | Anchors.Bottom | Anchors.Right;
                    this.sceneBackgroundPanel.Visible = true;
                    this.BackgroundImageBox.SetPosition(0f, 0f);
                    this.BackgroundImageBox.SetSize(960f, 544f);
                    this.BackgroundImageBox.Anchors = Anchors.None;
                    this.BackgroundImageBox.Visible = true;
                    // The bottom bar starts at y 420 and is 124 high, so it ends at 544, the
                    // bottom edge of the scene.
                    this.BottomPanelImageBox.SetPosition(0f, 420f);
                    this.BottomPanelImageBox.SetSize(960f, 124f);
                    this.BottomPanelImageBox.Anchors = Anchors.None;
                    this.BottomPanelImageBox.Visible = true;
                    // Coordinates are relative to Panel_1. The image spans -36 to 876 across and
                    // -41 to 466 down, so clipping cuts 36 pixels from its left and 41 from its
                    // top, and the panel's right 36 and bottom 41 pixels are left uncovered.
                    this.ImageBox_4.SetPosition(-36.0f, -41.0f);
                    this.ImageBox_4.SetSize(912f, 507f);
                    this.ImageBox_4.Anchors = Anchors.None;
                    this.ImageBox_4.Visible = true;
                    this.ImageBox_1.SetPosition(303.0f, 214.0f);
                    this.ImageBox_1.SetSize(108f, 111f);
                    this.ImageBox_1.Anchors = Anchors.None;
                    this.ImageBox_1.Visible = true;
                    this.ImageBox_3.SetPosition(286.0f, 100.0f);
                    this.ImageBox_3.SetSize(142f, 114f);
                    this.ImageBox_3.Anchors = Anchors.None;
                    this.ImageBox_3.Visible = true;
                    // Label_1 sits left of the stick and D-pad pictures (x 286 to 428). Each of
                    // the other labels sits right of a button picture at x 428, for example
                    // Label_2 beside ImageBox_2 at the same y 278.
                    this.Label_1.SetPosition(50.0f, 129.0f);
                    this.Label_1.SetSize(243f, 167f);
                    this.Label_1.Anchors = Anchors.None;
                    this.Label_1.Visible = true;
                    this.ImageBox_2.SetPosition(428.0f, 278.0f);
                    this.ImageBox_2.SetSize(80f, 80f);
                    this.ImageBox_2.Anchors = Anchors.None;
                    this.ImageBox_2.Visible = true;
                    this.ImageBox_5.SetPosition(428.0f, 89.0f);
                    this.ImageBox_5.SetSize(80f, 80f);
                    this.ImageBox_5.Anchors = Anchors.None;
                    this.ImageBox_5.Visible = true;
                    this.Label_2.SetPosition(509.0f, 278.0f);
                    this.Label_2.SetSize(258f, 80f);
                    this.Label_2.Anchors = Anchors.None;
                    this.Label_2.Visible = true;
                    this.Label_3.SetPosition(508.0f, 61.0f);
                    this.Label_3.SetSize(259f, 137f);
                    this.Label_3.Anchors = Anchors.None;
                    this.Label_3.Visible = true;
                    this.ImageBox_6.SetPosition(428.0f, 182.0f);
                    this.ImageBox_6.SetSize(80f, 80f);
                    this.ImageBox_6.Anchors = Anchors.None;
                    this.ImageBox_6.Visible = true;
                    this.Label_4.SetPosition(508.0f, 198.0f);
                    this.Label_4.SetSize(259f, 48f);
                    this.Label_4.Anchors = Anchors.None;
                    this.Label_4.Visible = true;
                    // Panel_1 spans x 60 to 972 and y 34 to 541, so its right 12 pixels run past
                    // the 960 wide screen.
                    this.Panel_1.SetPosition(60.0f, 34.0f);
                    this.Panel_1.SetSize(912f, 507f);
                    this.Panel_1.Anchors = Anchors.None;
                    this.Panel_1.Visible = true;
                    // At y 454 with height 90 the button ends at 544, so it sits inside the band
                    // of the bottom bar in its lower left corner.
                    this.BackButton.SetPosition(20.0f, 454.0f);
                    this.BackButton.SetSize(90f, 90f);
                    this.BackButton.Anchors = Anchors.None;
                    this.BackButton.Visible = true;
                    break;
            }
            // The orientation is saved only after the positions are applied. It is read by
            // onShowing and onShown.
            _currentLayoutOrientation = orientation;
        }

        /// <summary>
        /// Updates the language.
        /// </summary>
        public void UpdateLanguage()
        {
            // Text comes from UIStringTable by ID. Because this method is public, it can be called
            // again to refresh the four labels without rebuilding the widgets.
            Label_1.Text = UIStringTable.Get(UIStringID.RESID51);
            Label_2.Text = UIStringTable.Get(UIStringID.RESID49);
            Label_3.Text = UIStringTable.Get(UIStringID.RESID50);
            Label_4.Text = UIStringTable.Get(UIStringID.RESID48);
        }

        /// <summary>
        /// Raises the showing event.
        /// </summary>
        /// <param name='sender'>
        /// Sender.
        /// </param>
        /// <param name='e'>
        /// E.
        /// </param>
        private void onShowing(object sender, System.EventArgs e)
        {
            // Both branches return right away, so this handler changes nothing in either
            // orientation.
            switch (_currentLayoutOrientation)
            {
                
                // PORTRAIT:
                case LayoutOrientation.Vertical:
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Raises the shown event.
        /// </summary>
        /// <param name='sender'>
        /// Sender.
        /// </param>
        /// <param name='e'>
        /// E.
        /// </param>
        private void onShown(object sender, System.EventArgs e)
        {
            // As in onShowing, each orientation simply returns. The slide-in animations are
            // started by SceneOnShown in ControlsScene.cs.
            switch (_currentLayoutOrientation)
            {
                
                // PORTRAIT:
                case LayoutOrientation.Vertical:
                    return;
                default:
                    return;
            }
        }
    }
}
