/*
 * A level-pack tile: a content picture with a frame image on top, and a translucent locked overlay
 * that holds a shop icon, a description and a price. The constructor builds the widgets, switches
 * both labels to the app's UI font, hides the price until SetPrice supplies one, and starts
 * unlocked with the overlay hidden. Callers then fill the tile with SetContent, SetDescription and
 * SetPrice, toggle it with Lock and Unlock, read the state with IsLocked, and get the frame image
 * box, the topmost child, from GetTapWidget.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	public class FrontendMenuLevelPanel : Sce.PlayStation.HighLevel.UI.Panel
	{
		private Sce.PlayStation.HighLevel.UI.ImageBox ContentImageBox;
		private Sce.PlayStation.HighLevel.UI.ImageBox ShopIconImageBox;
		private Sce.PlayStation.HighLevel.UI.Label DescriptionLabel;
		private Sce.PlayStation.HighLevel.UI.Label PriceLabel;
		private Sce.PlayStation.HighLevel.UI.Panel LockedPanel;
		private Sce.PlayStation.HighLevel.UI.ImageBox FrameImageBox;
		
		private LayoutOrientation _currentLayoutOrientation;
		
		/// <summary>
		/// The logical lock state, kept apart from the overlay's visibility: Unlock clears it at
		/// once while the overlay is still fading out.
		/// </summary>
		protected bool m_bLocked;
		
		private void InitializeWidget(LayoutOrientation orientation = LayoutOrientation.Horizontal)
		{
			this.ContentImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ContentImageBox.Name = "ContentImageBox";
			this.ShopIconImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ShopIconImageBox.Name = "ShopIconImageBox";
			this.DescriptionLabel = new Sce.PlayStation.HighLevel.UI.Label();
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.PriceLabel = new Sce.PlayStation.HighLevel.UI.Label();
			this.PriceLabel.Name = "PriceLabel";
			this.LockedPanel = new Sce.PlayStation.HighLevel.UI.Panel();
			this.LockedPanel.Name = "LockedPanel";
			this.FrameImageBox = new Sce.PlayStation.HighLevel.UI.ImageBox();
			this.FrameImageBox.Name = "FrameImageBox";
			this.ContentImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/LevelPlaceholder.png");
			this.ShopIconImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Panel_FE_Shop_On.png");
			this.ShopIconImageBox.ImageScaleType = Sce.PlayStation.HighLevel.UI.ImageScaleType.AspectInside;
			this.DescriptionLabel.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.0f,1.0f,1.0f,1.0f);
			this.DescriptionLabel.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System,26,Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.DescriptionLabel.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Word;
			this.DescriptionLabel.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			this.PriceLabel.TextColor = new Sce.PlayStation.HighLevel.UI.UIColor(1.0f,1.0f,1.0f,1.0f);
			this.PriceLabel.Font = new Sce.PlayStation.HighLevel.UI.UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System,20,Sce.PlayStation.Core.Imaging.FontStyle.Bold);
			this.PriceLabel.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			this.PriceLabel.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			// Black at 60% alpha dims the content picture beneath the overlay.
			this.LockedPanel.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.0f,0.0f,0.0f,0.6f);
			this.LockedPanel.Clip = true;
			// The icon, description and price are children of the overlay, so their positions are
			// relative to it, and hiding or fading the overlay hides or fades them too.
			this.LockedPanel.AddChildLast(this.ShopIconImageBox);
			this.LockedPanel.AddChildLast(this.DescriptionLabel);
			this.LockedPanel.AddChildLast(this.PriceLabel);
			this.FrameImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/Level_Frame.png");
			this.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.6f,0.6f,0.6f,0.0f);
			this.Clip = true;
			// Draw order is content, overlay, then frame, so the frame image sits on top of
			// everything else.
			this.AddChildLast(this.ContentImageBox);
			this.AddChildLast(this.LockedPanel);
			this.AddChildLast(this.FrameImageBox);
			
			this.SetWidgetLayout(orientation);
			UpdateLanguage();
		}
	
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch(orientation)
			{
			case LayoutOrientation.Vertical:
			{
				this.SetSize(544.0f,960.0f);
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ContentImageBox.SetPosition(20.0f,40.0f);
				this.ContentImageBox.SetSize(200.0f,200.0f);
				this.ContentImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ContentImageBox.Visible = true;
				this.ShopIconImageBox.SetPosition(180.0f,60.0f);
				this.ShopIconImageBox.SetSize(200.0f,200.0f);
				this.ShopIconImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ShopIconImageBox.Visible = true;
				this.DescriptionLabel.SetPosition(480.0f,212.0f);
				this.DescriptionLabel.SetSize(214.0f,36.0f);
				this.DescriptionLabel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.DescriptionLabel.Visible = true;
				this.PriceLabel.SetPosition(380.0f,397.0f);
				this.PriceLabel.SetSize(214.0f,36.0f);
				this.PriceLabel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.PriceLabel.Visible = true;
				this.LockedPanel.SetPosition(100.0f,40.0f);
				this.LockedPanel.SetSize(100.0f,100.0f);
				this.LockedPanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.LockedPanel.Visible = true;
				this.FrameImageBox.SetPosition(153.0f,32.0f);
				this.FrameImageBox.SetSize(200.0f,200.0f);
				this.FrameImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.FrameImageBox.Visible = true;
			}
			break;
			default:
			{
				this.SetSize(960.0f,544.0f);
				this.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				// The content box spans x 163 to 797 and y 92 to 452; the overlay below uses
				// exactly the same rectangle so that it covers the picture.
				this.ContentImageBox.SetPosition(163.0f,92.0f);
				this.ContentImageBox.SetSize(634.0f,360.0f);
				this.ContentImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ContentImageBox.Visible = true;
				// This position is inside the overlay, so on the tile the icon's top-left lands at
				// 163+22, 92+30, which is 185, 122.
				this.ShopIconImageBox.SetPosition(22.0f,30.0f);
				this.ShopIconImageBox.SetSize(300.0f,299.0f);
				this.ShopIconImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.ShopIconImageBox.Visible = true;
				this.DescriptionLabel.SetPosition(311.0f,100.0f);
				this.DescriptionLabel.SetSize(300.0f,160.0f);
				this.DescriptionLabel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.DescriptionLabel.Visible = true;
				this.PriceLabel.SetPosition(354.0f,272.0f);
				this.PriceLabel.SetSize(214.0f,36.0f);
				this.PriceLabel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.PriceLabel.Visible = true;
				this.LockedPanel.SetPosition(163.0f,92.0f);
				this.LockedPanel.SetSize(634.0f,360.0f);
				this.LockedPanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.LockedPanel.Visible = true;
				// The frame spans 132 to 828 by 52 to 492, so it extends 31 units past the content
				// on the left and right and 40 units above and below.
				this.FrameImageBox.SetPosition(132.0f,52.0f);
				this.FrameImageBox.SetSize(696.0f,440.0f);
				this.FrameImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				this.FrameImageBox.Visible = true;
			}
			break;
			}
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			DescriptionLabel.Text = UIStringTable.Get(UIStringID.RESID74);
			// A placeholder that SetPrice replaces; the constructor hides this label in any case.
			PriceLabel.Text = "Price";
		}

		/// <summary>
		/// Both branches hide the overlay, so the orientation does not change the result; this is
		/// the starting state for the fade-in in StartDefaultEffect.
		/// </summary>
		public void InitializeDefaultEffect()
		{
			switch(_currentLayoutOrientation)
			{
			case LayoutOrientation.Vertical:
			{
				this.LockedPanel.Visible = false;
			}
			break;
			default:
			{
				this.LockedPanel.Visible = false;
			}
			break;
			}
		}

		/// <summary>
		/// Fades the overlay in whatever the lock state is; both orientation branches do the same
		/// thing.
		/// </summary>
		public void StartDefaultEffect()
		{
			switch(_currentLayoutOrientation)
			{
			case LayoutOrientation.Vertical:
			{
				var fadeInToDefault1 = new Sce.PlayStation.HighLevel.UI.FadeInEffect();
				fadeInToDefault1.Widget = this.LockedPanel;
				fadeInToDefault1.Start();
			}
			break;
			default:
			{
				var fadeInToDefault1 = new Sce.PlayStation.HighLevel.UI.FadeInEffect();
				fadeInToDefault1.Widget = this.LockedPanel;
				fadeInToDefault1.Start();
			}
			break;
			}
		}
		
		public FrontendMenuLevelPanel()
		{
			InitializeWidget();
			
			// This must come after InitializeWidget, because the labels are created there, and it
			// replaces the fonts set there.
			PriceLabel.Font = AppMain.GetUIFont();
			// The price stays hidden until SetPrice sets a value.
			PriceLabel.Visible = false;
			DescriptionLabel.Font = AppMain.GetUIFont();
			
			m_bLocked = false;
			// A new tile starts unlocked, with the overlay and its icon and text hidden.
			LockedPanel.Visible = false;
		}
		
		public void SetPrice(string price)
		{
			PriceLabel.Text = price;
			// Setting any price, even an empty string, makes the label visible.
			PriceLabel.Visible = true;
		}
		
		public void SetDescription(string description)
		{
			DescriptionLabel.Text = description;
		}
		
		public void Lock()
		{
			m_bLocked = true;
			// The overlay appears immediately, with no fade.
			LockedPanel.Visible = true;
		}
		
		public void Unlock()
		{
			// A fade is started only when the overlay is showing, so unlocking a tile that is
			// already unlocked starts no effect.
			if(LockedPanel.Visible)
			{
				Sce.PlayStation.HighLevel.UI.FadeOutEffect.CreateAndStart(LockedPanel, 250.0f, Sce.PlayStation.HighLevel.UI.FadeOutEffectInterpolator.EaseOutQuad);
			}
			// Cleared without waiting for the fade, so IsLocked returns false right away.
			m_bLocked = false;
		}
		
		public void SetContent(string name)
		{
			// The name is relative to the assets folder: for example, "Pack1.png" loads
			// "/Application/assets/Pack1.png".
			ContentImageBox.Image = new Sce.PlayStation.HighLevel.UI.ImageAsset("/Application/assets/" + name);
		}
		
		public Sce.PlayStation.HighLevel.UI.Widget GetTapWidget()
		{
			// The frame is the topmost child and covers the whole tile area, so it is the widget
			// returned for tap handling.
			return FrameImageBox;
		}
		
		public bool IsLocked()
		{
			return m_bLocked;
		}
	}
}
