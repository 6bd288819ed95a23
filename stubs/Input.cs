// Stand-in for the PlayStation Mobile device's game pad and touch screen
// (Sce.PlayStation.Core.Input). GamePad.GetData(0) takes one frame from each line of
// standard input: the names of the buttons held in that frame, separated by spaces, an
// empty line for none. The word PS stands for the player leaving to the system and
// coming back (see SystemEvents). The touch screen is never touched.
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.Core.Input
{
	[Flags]
	public enum GamePadButtons
	{
		Left = 1 << 0,
		Up = 1 << 1,
		Right = 1 << 2,
		Down = 1 << 3,
		Square = 1 << 4,
		Triangle = 1 << 5,
		Circle = 1 << 6,
		Cross = 1 << 7,
		Start = 1 << 8,
		Select = 1 << 9,
		L = 1 << 10,
		R = 1 << 11,
		Enter = 1 << 16,
		Back = 1 << 17,
	}

	public struct GamePadData
	{
		public GamePadButtons Buttons;
		public GamePadButtons ButtonsDown;
		public GamePadButtons ButtonsUp;
		public float AnalogLeftX;
		public float AnalogLeftY;
	}

	public static class GamePad
	{
		static GamePadButtons held;

		// Set when standard input has ended, or when a line held PS (until the system takes it).
		internal static bool InputEnded;
		internal static bool LeftToSystem;

		public static GamePadData GetData(int deviceIndex)
		{
			string line = Console.In.ReadLine();
			GamePadButtons now = 0;
			if (line == null)
				InputEnded = true;
			else
			{
				foreach (string word in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
				{
					GamePadButtons button;
					if (word == "PS")
						LeftToSystem = true;
					else if (Enum.TryParse(word, out button) && Enum.IsDefined(button))
						now |= button;
					else
						Console.Error.WriteLine("unknown button: " + word);
				}
			}
			var data = new GamePadData { Buttons = now, ButtonsDown = now & ~held, ButtonsUp = held & ~now };
			held = now;
			return data;
		}
	}

	public struct TouchData { }

	public static class Touch
	{
		public static List<TouchData> GetData(int deviceIndex) { return new List<TouchData>(); }
	}
}
