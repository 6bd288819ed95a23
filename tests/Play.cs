using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GardeRa;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Framework;
using Xunit;

// The game and the stand-in keep static state: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GardeRa.Tests
{
	// Plays GardeRa as AppMain does: Initialize, then per frame CheckEvents, Update and Render,
	// each frame one line of pad input through the stand-in's standard input.
	public static class Play
	{
		/// <summary>
		/// Resets the static state that outlives a game, so each test starts as a fresh launch.
		/// Pass keepScores to play against a score file the test wrote itself.
		/// </summary>
		public static GameFrameworkSample Start(bool keepScores = false)
		{
			BossCommander.counter = 0;
			Boss3Commander.counter = 0;
			Boss4Commander.counter = 0;
			BallCommander.counter = 0;
			FinishBullet.OnDead = true;
			CollisionCheck.OnHit = CollisionCheck2.OnHit = CollisionCheck3.OnHit = false;
			Global.enemyCommander = Global.bossLife = Global.Laser = Global.deadCou = 0;
			Boss4.Complete = false;
			Boss4.ChildDead = true;
			Boss4Bullet.laserDead = true;
			Enemy2Commander.FromTop = false;
			// Every type with a private static field named "cnt" is set back to zero. Types
			// without one give null and are skipped.
			foreach (Type type in typeof(GameFrameworkSample).Assembly.GetTypes())
				type.GetField("cnt", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, 0);
			if (!keepScores)
				NoScores();

			var gs = new GameFrameworkSample();
			gs.Initialize();
			gs.Frames("");	// the pad starts released
			return gs;
		}

		public static void NoScores()
		{
			if (File.Exists(SaveScore.FileName))
				File.Delete(SaveScore.FileName);
		}

		public static void Frames(this GameFrameworkSample gs, params string[] lines)
		{
			// The whole input is queued before the first frame, one line per frame. The closing
			// newline ends the last line too. An empty array queues a lone newline and plays no
			// frame.
			Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
			foreach (string line in lines)
			{
				// Same order as AppMain, so events are handled before the frame's update reads the
				// pad.
				SystemEvents.CheckEvents();
				gs.Update();
				gs.Render();
			}
		}

		public static void Hold(this GameFrameworkSample gs, string buttons, int frames)
		{
			gs.Frames(Enumerable.Repeat(buttons, frames).ToArray());
		}

		// Pressed for one frame, then released.
		public static void Press(this GameFrameworkSample gs, string buttons)
		{
			gs.Frames(buttons, "");
		}

		// Waits until the menu takes Up and Down again, then presses.
		public static void Choose(this GameFrameworkSample gs, string direction)
		{
			gs.Hold("", 11);
			gs.Press(direction);
		}

		// Title, then the menu item given (0 play, 1 scoreboard, 2 my score).
		public static void OpenMenuItem(this GameFrameworkSample gs, int item)
		{
			gs.Press("Enter");
			for (int i = 0; i < item; i++)
				gs.Choose("Down");
			gs.Press("Enter");
		}

		// Menu item 0, then the level (Normal is where the finger starts).
		public static void StartPlay(this GameFrameworkSample gs, GameFrameworkSample.Difficult level = GameFrameworkSample.Difficult.Normal)
		{
			gs.OpenMenuItem(0);
			// Levels after Normal are reached with Down, levels before it with Up. The enum
			// distance gives the number of moves.
			for (int i = (int)GameFrameworkSample.Difficult.Normal; i < (int)level; i++)
				gs.Choose("Down");
			for (int i = (int)GameFrameworkSample.Difficult.Normal; i > (int)level; i--)
				gs.Choose("Up");
			gs.Press("Enter");
		}

		// Plays empty frames until the condition holds; fails past the frames given.
		public static void Until(this GameFrameworkSample gs, Func<bool> condition, int frames, string buttons = "")
		{
			// The condition is checked before each frame, so a condition already true plays no
			// frame. With frames 0 it fails unless already true.
			for (int i = 0; !condition(); i++)
			{
				Assert.True(i < frames, "not reached within " + frames + " frames");
				gs.Frames(buttons);
			}
		}

		// Moves the ship up or down to the height given.
		public static void SteerTo(this GameFrameworkSample gs, float y, string buttons = "")
		{
			float dy = y - gs.Player().Sprite.Position.Y;
			// Takes 4 pixels a frame and truncates. For example, dy = -10 holds "Up " for 2 frames
			// and stops 2 short. Extra buttons follow after a space.
			gs.Hold((dy < 0 ? "Up " : "Down ") + buttons, (int)(Math.Abs(dy) / 4));
		}

		public static Actor[] Under(this GameFrameworkSample gs, string manager)
		{
			return gs.Root.Search(manager).Children.ToArray();
		}

		public static Player Player(this GameFrameworkSample gs)
		{
			return (Player)gs.Root.Search("Player");
		}

		// The files and texts the last frame showed.
		public static string[] Shown(this GameFrameworkSample gs)
		{
			// A drawing with neither a file nor a text shows as null.
			return GraphicsContext.LastFrame.Select(d => d.File ?? d.Text).ToArray();
		}

		public static Drawn Drawn(this GameFrameworkSample gs, string file)
		{
			// Throws unless exactly one drawing of the last frame used this file.
			return GraphicsContext.LastFrame.Single(d => d.File == file);
		}

		public static string Bgm(this GameFrameworkSample gs)
		{
			// Null whenever the player is not playing, even if a track is loaded.
			return gs.bgmPlayer.Status == Sce.PlayStation.Core.Audio.BgmStatus.Playing ? gs.bgm.FileName : null;
		}
	}
}
