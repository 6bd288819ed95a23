/*
 * Draws one texture as a quad: Render works out the screen rectangle from Position, Center and
 * Scale, writes its four corners to the vertex buffer and draws them as a triangle strip with a
 * screen transform and color uniform. The shader program is static, loaded by the first sprite
 * made and shared by all later ones. Each sprite owns its vertex buffer, which Dispose releases,
 * but not its texture.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Tutorial.Utility
{
	// テクスチャ一枚のスプライト。Position に Center（大きさに対する割合）の点を置き、
	// その点を中心に Scale 倍して色をかけて描く
	public class SimpleSprite : System.IDisposable
	{
		static ShaderProgram shaderProgram;

		GraphicsContext graphics;
		Texture2D texture;
		VertexBuffer vertexBuffer;
		Vector4 color = Vector4.One;

		public Vector3 Position;
		public Vector2 Center;
		public Vector2 Scale = new Vector2(1.0f, 1.0f);
		public float Width;
		public float Height;

		// ゲーム側がスプライトに持たせる値
		public int HP;
		public int HP2;
		public bool Half;

		public SimpleSprite(GraphicsContext graphics, Texture2D texture)
		{
			this.graphics = graphics;
			this.texture = texture;
			Width = texture.Width;
			Height = texture.Height;

			if (shaderProgram == null)
			{
				// Sprite.vcg と Sprite.fcg からビルドで作られる
				shaderProgram = new ShaderProgram("/Application/shaders/Sprite.cgx");
				shaderProgram.SetUniformBinding(0, "u_ScreenTransform");
				shaderProgram.SetUniformBinding(1, "u_Color");
			}
			vertexBuffer = new VertexBuffer(4, VertexFormat.Float3, VertexFormat.Float2);
			// Texture coordinates go into stream 1 once, in strip order; Render rewrites only the
			// positions in stream 0.
			vertexBuffer.SetVertices(1, new float[] { 0, 0, 0, 1, 1, 0, 1, 1 });
		}

		public void SetColor(Vector4 color)
		{
			this.color = color;
		}

		public void SetColor(float r, float g, float b, float a)
		{
			SetColor(new Vector4(r, g, b, a));
		}

		public void Render()
		{
			float width = Width * Scale.X;
			float height = Height * Scale.Y;
			// Example: Width 64, Scale.X 2 and Center.X 0.5 give width 128 and left at Position.X
			// minus 64, so the sprite is centred on Position.
			float left = Position.X - Center.X * width;
			float top = Position.Y - Center.Y * height;
			vertexBuffer.SetVertices(0, new float[] {
				left, top, Position.Z,
				left, top + height, Position.Z,
				left + width, top, Position.Z,
				left + width, top + height, Position.Z,
			});

			// 画面の画素座標からクリップ座標へ
			ImageRect screen = graphics.GetViewport();
			// For a 960×544 viewport, applied as scale times pixel plus offset, x 0..960 goes to
			// −1..1 and y 0..544 to 1..−1.
			var screenTransform = new Vector4(2.0f / screen.Width, -2.0f / screen.Height, -1.0f, 1.0f);
			shaderProgram.SetUniformValue(0, ref screenTransform);
			shaderProgram.SetUniformValue(1, ref color);

			graphics.SetShaderProgram(shaderProgram);
			graphics.SetVertexBuffer(0, vertexBuffer);
			graphics.SetTexture(0, texture);
			graphics.DrawArrays(DrawMode.TriangleStrip, 0, 4);
		}

		// テクスチャは持ち主が解放する
		public void Dispose()
		{
			vertexBuffer.Dispose();
		}
	}
}
