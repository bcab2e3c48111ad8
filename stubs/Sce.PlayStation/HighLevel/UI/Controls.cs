// Stand-in for the console SDK: the UI toolkit's plain widgets (Label, Button, ImageBox, CheckBox, Slider).
using System;
using System.Globalization;

namespace Sce.PlayStation.HighLevel.UI
{
	public class Label : Widget
	{
		public string Text { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		public TextShadowSettings TextShadow { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; }
		public LineBreak LineBreak { get; set; }
		public TextTrimming TextTrimming { get; set; }

		internal override string ShotText
		{
			get { return Text; }
		}
	}

	public class ImageBox : Widget
	{
		public ImageAsset Image { get; set; }
		public ImageScaleType ImageScaleType { get; set; }
	}

	public class Button : Widget
	{
		public event EventHandler<TouchEventArgs> ButtonAction;

		public Button()
		{
			Focusable = true;
		}

		public string Text { get; set; }
		public UIFont TextFont { get; set; }
		public UIColor TextColor { get; set; }
		public TextShadowSettings TextShadow { get; set; }
		public float TextHorizontalOffset { get; set; }
		public float TextVerticalOffset { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; }
		public ImageAsset IconImage { get; set; }
		public ButtonStyle Style { get; set; }
		public CustomButtonImageSettings CustomImage { get; set; }
		public UIColor BackgroundFilterColor { get; set; }

		internal override bool TakesTouch
		{
			get { return true; }
		}

		internal override string ShotText
		{
			get { return Text; }
		}

		internal override void OnTap()
		{
			base.OnTap();
			if (ButtonAction != null)
			{
				ButtonAction(this, new TouchEventArgs());
			}
		}
	}

	// A tap toggles it. Its dump text is "checked" or "unchecked".
	public class CheckBox : Widget
	{
		public event EventHandler<TouchEventArgs> CheckedChanged;

		public CheckBox()
		{
			Focusable = true;
		}

		public bool Checked { get; set; }

		internal override bool TakesTouch
		{
			get { return true; }
		}

		internal override string ShotText
		{
			get { return Checked ? "checked" : "unchecked"; }
		}

		internal override void OnTap()
		{
			base.OnTap();
			Checked = !Checked;
			if (CheckedChanged != null)
			{
				CheckedChanged(this, new TouchEventArgs());
			}
		}
	}

	// A finger on it sets the value from its x position across the slider's width, as it goes
	// down and as it moves; Left and Right on the pad move it by one Step (a tenth of its range
	// when Step is 0). Its dump text is the value.
	public class Slider : Widget
	{
		public event EventHandler<SliderValueChangeEventArgs> ValueChanging;

		public Slider()
		{
			MaxValue = 1.0f;
			Focusable = true;
		}

		public float MinValue { get; set; }
		public float MaxValue { get; set; }
		public float Step { get; set; }
		public float Value { get; set; }

		internal override bool TakesTouch
		{
			get { return true; }
		}

		internal override string ShotText
		{
			get { return Value.ToString("0.##", CultureInfo.InvariantCulture); }
		}

		internal void OnDrag(float fScreenX)
		{
			float fRatio = Width > 0.0f ? (fScreenX - ScreenX) / Width : 0.0f;
			fRatio = Math.Max(0.0f, Math.Min(1.0f, fRatio));
			float fValue = MinValue + fRatio * (MaxValue - MinValue);
			if (Step > 0.0f)
			{
				fValue = MinValue + (float)Math.Round((fValue - MinValue) / Step, MidpointRounding.AwayFromZero) * Step;
				fValue = Math.Max(MinValue, Math.Min(MaxValue, fValue));
			}
			Change(fValue);
		}

		// nSign -1 for Left, 1 for Right.
		internal void OnPadStep(int nSign)
		{
			float fStep = Step > 0.0f ? Step : (MaxValue - MinValue) / 10.0f;
			Change(Math.Max(MinValue, Math.Min(MaxValue, Value + nSign * fStep)));
		}

		void Change(float fValue)
		{
			if (fValue != Value)
			{
				Value = fValue;
				if (ValueChanging != null)
				{
					ValueChanging(this, new SliderValueChangeEventArgs(fValue));
				}
			}
		}
	}
}
