/*
 * Collects text lines and, on Render, draws each line as its own sprite, stacked downward from one
 * position and tinted with one color. Lines build up until Clear, so a caller writing every frame
 * must also clear every frame. Each Render makes and disposes an image, texture and sprite per
 * line.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Tutorial.Utility;

namespace Sce.PlayStation.Framework
{
	// フレームごとの行を集め、指定の位置と色で描く
	public class DebugString
	{
		GraphicsContext graphics;
		Font font = new Font(FontAlias.System, 20, FontStyle.Regular);
		List<string> lines = new List<string>();
		Vector4 color = Vector4.One;
		Vector3 position;

		public DebugString(GraphicsContext graphics)
		{
			this.graphics = graphics;
		}

		public void SetColor(Vector4 color)
		{
			this.color = color;
		}

		public void SetPosition(Vector3 position)
		{
			this.position = position;
		}

		// 前の行の下に一行足す
		public void WriteLine(string text)
		{
			lines.Add(text);
		}

		public void Clear()
		{
			lines.Clear();
		}

		// 行ごとに文字を画像に描き、テクスチャにしてスプライトで表示する
		public void Render()
		{
			for (int i = 0; i < lines.Count; i++)
			{
				// The Max with 1 keeps an empty line from asking for a zero-width image and
				// texture.
				int width = System.Math.Max(1, font.GetTextWidth(lines[i]));
				using (var image = new Image(ImageMode.Rgba, new ImageSize(width, font.Size), new ImageColor(0, 0, 0, 0)))
				using (var texture = new Texture2D(width, font.Size, false, PixelFormat.Rgba))
				using (var sprite = new SimpleSprite(graphics, texture))
				{
					image.DrawText(lines[i], new ImageColor(255, 255, 255, 255), font, new ImagePosition(0, 0));
					texture.SetPixels(0, image.ToBuffer());
					// Rows sit font.Size apart: with size 20, the third line (index 2) lands 40
					// pixels below Position.
					sprite.Position = new Vector3(position.X, position.Y + i * font.Size, position.Z);
					sprite.SetColor(color);
					sprite.Render();
				}
			}
		}
	}
}
