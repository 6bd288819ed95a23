// Stand-in for the PlayStation Mobile system events (Sce.PlayStation.Core.Environment).
// A pad line that held PS raises the restore event at the next CheckEvents. When standard
// input has ended, CheckEvents prints what the last frame showed and the BGM that plays,
// then ends the process: the device is switched off.
using System;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Core.Environment
{
	public class RestoredEventArgs : EventArgs { }

	public static class SystemEvents
	{
		public static event EventHandler<RestoredEventArgs> OnRestored;

		public static void CheckEvents()
		{
			if (GamePad.LeftToSystem)
			{
				GamePad.LeftToSystem = false;
				if (OnRestored != null)
					OnRestored(null, new RestoredEventArgs());
			}
			if (!GamePad.InputEnded)
				return;
			Console.WriteLine("--- the last frame ---");
			foreach (Drawn drawn in GraphicsContext.LastFrame)
				Console.WriteLine(drawn);
			foreach (BgmPlayer player in BgmPlayer.Live)
				Console.WriteLine("bgm {0} {1}", player.FileName, player.Status);
			System.Environment.Exit(0);
		}
	}
}
