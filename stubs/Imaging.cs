// Stand-in for the PlayStation Mobile runtime's imaging (Sce.PlayStation.Core.Imaging).
// No glyphs are drawn: an Image keeps the text drawn into it, and the buffer it gives
// carries that text on to a Texture2D, which the graphics stand-in records.
using System;
using System.Runtime.CompilerServices;

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontAlias { System }

	[Flags]
	public enum FontStyle { Regular = 0, Bold = 1, Italic = 2 }

	public enum ImageMode { Rgba }

	public struct ImageRect
	{
		public int X, Y, Width, Height;

		public ImageRect(int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}
	}

	public struct ImageSize
	{
		public int Width, Height;
		public ImageSize(int width, int height) { Width = width; Height = height; }
	}

	public struct ImagePosition
	{
		public int X, Y;
		public ImagePosition(int x, int y) { X = x; Y = y; }
	}

	public struct ImageColor
	{
		public int R, G, B, A;
		public ImageColor(int r, int g, int b, int a) { R = r; G = g; B = b; A = a; }
	}

	// A fixed-pitch font: each character is half the size wide.
	public class Font
	{
		public int Size { get; private set; }

		public Font(FontAlias alias, int size, FontStyle style) { Size = size; }
		public int GetTextWidth(string text) { return text.Length * Size / 2; }
	}

	public class Image : IDisposable
	{
		static readonly ConditionalWeakTable<byte[], string> texts = new ConditionalWeakTable<byte[], string>();
		readonly ImageSize size;
		string text = "";

		public Image(ImageMode mode, ImageSize size, ImageColor color) { this.size = size; }

		public void DrawText(string text, ImageColor color, Font font, ImagePosition position)
		{
			this.text += text;
		}

		public byte[] ToBuffer()
		{
			byte[] buffer = new byte[size.Width * size.Height * 4];
			texts.Add(buffer, text);
			return buffer;
		}

		internal static string TextOf(byte[] buffer)
		{
			string text;
			return texts.TryGetValue(buffer, out text) ? text : null;
		}

		public void Dispose() { }
	}
}
