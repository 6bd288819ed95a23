/*
 * Switches the game's looping background music by replacing the Bgm and player held on
 * GameFrameworkSample. Constructing the object does all the work, and the instance keeps no state.
 * Each case disposes the current player and then its Bgm, loads that track's mp3, creates a new
 * player, turns on looping and starts playback.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace GardeRa
{
	/**
	 * BGMを流すクラス
	 */
	public class SetBgm
	{
		/// <summary>
		/// gs.bgmPlayer and gs.bgm must already be set, since each case disposes them first; an
		/// enum value with no case leaves the current track playing.
		/// </summary>
		public SetBgm(GameFrameworkSample gs, GameFrameworkSample.Bgms bgms)
		{
			switch (bgms)
			{
			case GameFrameworkSample.Bgms.Top:
				gs.bgmPlayer.Dispose ();
				gs.bgm.Dispose ();
				gs.bgm = new Sce.PlayStation.Core.Audio.Bgm ("/Application/sound/Top.mp3");
				gs.bgmPlayer = gs.bgm.CreatePlayer ();
				gs.bgmPlayer.Loop = true;
				gs.bgmPlayer.Play ();
				break;
			case GameFrameworkSample.Bgms.Game:
				gs.bgmPlayer.Dispose ();
				gs.bgm.Dispose ();
				gs.bgm = new Sce.PlayStation.Core.Audio.Bgm ("/Application/sound/Game.mp3");
				gs.bgmPlayer = gs.bgm.CreatePlayer ();
				gs.bgmPlayer.Loop = true;
				gs.bgmPlayer.Play ();
				break;
			case GameFrameworkSample.Bgms.Boss:
				gs.bgmPlayer.Dispose ();
				gs.bgm.Dispose ();
				gs.bgm = new Sce.PlayStation.Core.Audio.Bgm ("/Application/sound/BossBgm.mp3");
				gs.bgmPlayer = gs.bgm.CreatePlayer ();
				gs.bgmPlayer.Loop = true;
				gs.bgmPlayer.Play ();
				break;
			case GameFrameworkSample.Bgms.LastBoss:
				gs.bgmPlayer.Dispose ();
				gs.bgm.Dispose ();
				gs.bgm = new Sce.PlayStation.Core.Audio.Bgm ("/Application/sound/LastBossBgm.mp3");
				gs.bgmPlayer = gs.bgm.CreatePlayer ();
				gs.bgmPlayer.Loop = true;
				gs.bgmPlayer.Play ();
				break;
			case GameFrameworkSample.Bgms.EndRoll:
				gs.bgmPlayer.Dispose ();
				gs.bgm.Dispose ();
				gs.bgm = new Sce.PlayStation.Core.Audio.Bgm ("/Application/sound/EndRoll.mp3");
				gs.bgmPlayer = gs.bgm.CreatePlayer ();
				gs.bgmPlayer.Loop = true;
				gs.bgmPlayer.Play ();
				break;
			}
		}
	}
}
