// Stand-in for the console SDK: touch panel and game pad, fed from the input script (InputScript.cs).
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.Core.Input
{
	public enum TouchStatus { None, Down, Up, Move }

	// X and Y are normalised like the console's panel: -0.5 at the left/top edge, 0.5 at the
	// right/bottom edge (X = px/960 - 0.5, Y = py/544 - 0.5).
	public struct TouchData
	{
		public TouchStatus Status;
		public float X;
		public float Y;
	}

	[Flags]
	public enum GamePadButtons
	{
		Left = 1 << 0,
		Up = 1 << 1,
		Right = 1 << 2,
		Down = 1 << 3,
		Square = 1 << 4,
		Cross = 1 << 5,
		Circle = 1 << 6,
		Triangle = 1 << 7,
		L = 1 << 8,
		R = 1 << 9,
		Start = 1 << 10,
		Select = 1 << 11,
	}

	public struct GamePadData
	{
		public GamePadButtons Buttons;
		public float AnalogLeftX;
		public float AnalogLeftY;
	}

	public static class Touch
	{
		// A new list each call, holding this frame's touches.
		public static List<TouchData> GetData(int deviceIndex)
		{
			return InputScript.GetTouches();
		}
	}

	public static class GamePad
	{
		public static GamePadData GetData(int deviceIndex)
		{
			return InputScript.GetGamePad();
		}
	}
}
