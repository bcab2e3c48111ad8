// Stand-in for the console SDK: the UI toolkit's enumerations (Sce.PlayStation.HighLevel.UI).
using System;

namespace Sce.PlayStation.HighLevel.UI
{
	[Flags]
	public enum Anchors
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		Height = 4,
		Left = 8,
		Right = 16,
		Width = 32,
	}

	public enum ButtonStyle
	{
		Custom = 1,
	}

	public enum DialogBackgroundStyle
	{
		Custom = 1,
	}

	public enum FadeInEffectInterpolator
	{
		Liner = 0,
		EaseOutQuad = 1,
	}

	public enum FadeOutEffectInterpolator
	{
		Liner = 0,
		EaseOutQuad = 1,
	}

	// The direction a slide moves the widget in. The upper-case names are the same directions,
	// spelt as the title screen spells them.
	public enum FourWayDirection
	{
		Up = 0,
		Down = 1,
		Left = 2,
		Right = 3,
		DOWN = Down,
		LEFT = Left,
		RIGHT = Right,
	}

	public enum HorizontalAlignment
	{
		Center = 1,
		Right = 2,
	}

	public enum VerticalAlignment
	{
		Center = 2,
		Bottom = 3,
	}

	public enum ImageScaleType
	{
		Center = 0,
		Stretch = 1,
		AspectInside = 2,
		AspectOutside = 3,
		NinePatch = 4,
	}

	public enum LayoutOrientation
	{
		Vertical = 0,
		Horizontal = 1,
		Landscape = 2,
		Portrait = 3,
	}

	public enum LineBreak
	{
		Character = 0,
		Word = 1,
	}

	public enum PivotType
	{
		MiddleCenter = 4,
	}

	public enum SlideInEffectInterpolator
	{
		Liner = 0,
		EaseOutQuad = 1,
		Elastic = 2,
		SPRING = 3,
	}

	public enum SlideOutEffectInterpolator
	{
		Liner = 0,
		EaseOutQuad = 1,
		SPRING = 2,
	}

	public enum TextTrimming
	{
		None = 0,
	}
}
