// Stand-in for the PlayStation Mobile device's graphics (Sce.PlayStation.Core.Graphics).
// Nothing is rasterised: a ShaderProgram runs nothing here (on PSM the build compiles the
// shipped shader sources into the .cgx the code names). The context keeps what each frame
// drew: each texture's file, or the text it carries, and its rectangle on the screen.
using System;
using System.Collections.Generic;
using System.IO;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.Core.Graphics
{
	public enum EnableMode { DepthTest }
	public enum DrawMode { TriangleStrip }
	public enum PixelFormat { Rgba }
	public enum VertexFormat { Float2 = 2, Float3 = 3, Float4 = 4 }

	// One thing drawn in a frame: a texture's file (as under /Application/) or the text it carries.
	public class Drawn
	{
		public string File;
		public string Text;
		public float X, Y, Width, Height;

		public override string ToString()
		{
			string what = File != null ? "sprite " + File : "text \"" + Text + "\"";
			return string.Format("{0} at {1:0},{2:0} size {3:0}x{4:0}", what, X, Y, Width, Height);
		}
	}

	public class GraphicsContext : IDisposable
	{
		// What the last finished frame showed (the frame before the last SwapBuffers).
		public static List<Drawn> LastFrame = new List<Drawn>();

		internal List<Drawn> frame = new List<Drawn>();
		VertexBuffer vertexBuffer;
		Texture2D texture;

		/// <summary>
		/// Always 960 by 544 here; on the device it gives the viewport last set, which starts as
		/// the whole screen.
		/// </summary>
		public ImageRect GetViewport() { return new ImageRect(0, 0, 960, 544); }
		public void Clear() { }
		public void Enable(EnableMode mode) { }
		public void SetShaderProgram(ShaderProgram program) { }
		public void SetVertexBuffer(int index, VertexBuffer buffer) { vertexBuffer = buffer; }
		public void SetTexture(int index, Texture2D texture) { this.texture = texture; }

		// Records the bounds of the drawn vertices (stream 0, in screen pixels) with the bound texture.
		public void DrawArrays(DrawMode mode, int first, int count)
		{
			float[] v = vertexBuffer.streams[0];
			int stride = (int)vertexBuffer.formats[0];
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
			for (int i = first; i < first + count; i++)
			{
				minX = Math.Min(minX, v[i * stride]);
				maxX = Math.Max(maxX, v[i * stride]);
				minY = Math.Min(minY, v[i * stride + 1]);
				maxY = Math.Max(maxY, v[i * stride + 1]);
			}
			frame.Add(new Drawn { File = texture.File, Text = texture.Text, X = minX, Y = minY, Width = maxX - minX, Height = maxY - minY });
		}

		public void SwapBuffers()
		{
			LastFrame = frame;
			frame = new List<Drawn>();
		}

		public void Dispose() { }
	}

	public class Texture2D : IDisposable
	{
		internal string File;
		internal string Text;
		public int Width { get; private set; }
		public int Height { get; private set; }

		// Reads the width and height from the PNG file's IHDR chunk.
		public Texture2D(string fileName, bool mipmap)
		{
			byte[] head = new byte[24];
			using (var stream = System.IO.File.OpenRead(DeviceFiles.Open(fileName)))
				stream.ReadExactly(head, 0, head.Length);
			if (head[1] != 'P' || head[2] != 'N' || head[3] != 'G')
				throw new InvalidDataException("not a PNG file: " + fileName);
			Width = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
			Height = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
			File = fileName.Replace("/Application/", "");
		}

		public Texture2D(int width, int height, bool mipmap, PixelFormat format)
		{
			Width = width;
			Height = height;
		}

		// Pixels made by an Image carry the text drawn into it.
		public void SetPixels(int level, byte[] pixels)
		{
			if (pixels.Length != Width * Height * 4)
				throw new ArgumentException("pixels do not fit the texture");
			Text = Image.TextOf(pixels);
		}

		public void Dispose() { }
	}

	public class ShaderProgram
	{
		readonly Dictionary<int, string> uniforms = new Dictionary<int, string>();

		public ShaderProgram(string fileName) { }
		public void SetUniformBinding(int index, string name) { uniforms[index] = name; }

		public void SetUniformValue(int index, ref Vector4 value)
		{
			if (!uniforms.ContainsKey(index))
				throw new ArgumentException("no uniform bound at " + index);
		}
	}

	public class VertexBuffer : IDisposable
	{
		internal readonly VertexFormat[] formats;
		internal readonly float[][] streams;
		readonly int vertexCount;

		public VertexBuffer(int vertexCount, params VertexFormat[] formats)
		{
			this.vertexCount = vertexCount;
			this.formats = formats;
			streams = new float[formats.Length][];
		}

		public void SetVertices(int stream, float[] vertices)
		{
			if (vertices.Length != vertexCount * (int)formats[stream])
				throw new ArgumentException("vertices do not fit stream " + stream);
			streams[stream] = vertices;
		}

		public void Dispose() { }
	}
}
