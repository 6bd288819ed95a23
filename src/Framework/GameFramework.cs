/*
 * Runs a fixed game loop: Initialize once, then each frame pumps system events, calls Update, then
 * calls Render. Update clears the debug text and reads pad 0 into PadData, and Render draws that
 * text before swapping buffers. A restore event sets g_pause. Dispose calls Terminate, which
 * unhooks the handler and disposes the graphics context.
 */
using System;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Framework
{
	// プログラムのループ：Initialize のあと毎フレーム CheckEvents, Update, Render
	public class GameFramework : IDisposable
	{
		protected GraphicsContext graphics;
		public GraphicsContext Graphics
		{
			get { return graphics; }
		}

		// このフレームのパッド入力（Update で読む）
		public GamePadData PadData;

		// フレームごとの文字列表示
		public DebugString debugString;

		// システムから復帰したとき立つ
		public bool g_pause = false;

		public void Run(string[] args)
		{
			Initialize();
			while (true)
			{
				SystemEvents.CheckEvents();
				// CheckEvents runs first so that a flag set by OnRestored is visible to Update in
				// the same frame.
				Update();
				Render();
			}
		}

		public virtual void Initialize()
		{
			graphics = new GraphicsContext();
			debugString = new DebugString(graphics);
			SystemEvents.OnRestored += OnRestored;
		}

		void OnRestored(object sender, RestoredEventArgs e)
		{
			g_pause = true;
		}

		public virtual void Update()
		{
			// Clearing comes first, so only text added after this point in the frame is shown by
			// Render.
			debugString.Clear();
			PadData = GamePad.GetData(0);
		}

		public virtual void Render()
		{
			debugString.Render();
			// Debug text is drawn before the swap so it lands in this frame's image.
			graphics.SwapBuffers();
		}

		public virtual void Terminate()
		{
			SystemEvents.OnRestored -= OnRestored;
			graphics.Dispose();
		}

		public void Dispose()
		{
			Terminate();
		}
	}
}
