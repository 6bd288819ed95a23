// Stand-in for the PlayStation Mobile device's audio (Sce.PlayStation.Core.Audio).
// Sound and Bgm check that their file exists; their players keep their state and make no sound.
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.Core.Audio
{
	public enum SoundStatus { Stopped, Playing }
	public enum BgmStatus { Stopped, Playing, Paused }

	public class Sound : IDisposable
	{
		public Sound(string fileName) { DeviceFiles.Open(fileName); }
		public SoundPlayer CreatePlayer() { return new SoundPlayer(); }
		public void Dispose() { }
	}

	public class SoundPlayer : IDisposable
	{
		public float Volume = 1.0f;
		public SoundStatus Status { get; private set; }

		/// <summary>
		/// Status stays Playing until Dispose; on PSM a player's Status returns to Stopped when its
		/// sound finishes.
		/// </summary>
		public void Play() { Status = SoundStatus.Playing; }
		public void Dispose() { Status = SoundStatus.Stopped; }
	}

	public class Bgm : IDisposable
	{
		public readonly string FileName;

		public Bgm(string fileName)
		{
			DeviceFiles.Open(fileName);
			FileName = fileName.Replace("/Application/", "");
		}

		public BgmPlayer CreatePlayer() { return new BgmPlayer(FileName); }
		public void Dispose() { }
	}

	public class BgmPlayer : IDisposable
	{
		// The players not yet disposed.
		internal static readonly List<BgmPlayer> Live = new List<BgmPlayer>();

		internal readonly string FileName;
		public bool Loop;
		public BgmStatus Status { get; private set; }

		internal BgmPlayer(string fileName)
		{
			FileName = fileName;
			Live.Add(this);
		}

		public void Play() { Status = BgmStatus.Playing; }
		public void Stop() { Status = BgmStatus.Stopped; }
		public void Pause() { if (Status == BgmStatus.Playing) Status = BgmStatus.Paused; }
		public void Resume() { if (Status == BgmStatus.Paused) Status = BgmStatus.Playing; }

		public void Dispose()
		{
			Stop();
			Live.Remove(this);
		}
	}
}
