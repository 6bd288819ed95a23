/*
 * Checks GardeRa's rules at two levels: bare Actor trees built in memory, and whole games driven
 * through the Play helpers, which reset the game's static state and delete the score file unless
 * told to keep it. The actor tests pin down search, removal of dead actors, which statuses update
 * or render, and actors added during an update. The save tests write and read the XML score file,
 * and the difficulty test checks the five-level tables. The collision tests place actors by hand
 * and run one stage's check directly, and the scoreboard test counts the frames of its timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Sce.PlayStation.Core;
using Sce.PlayStation.Framework;
using Xunit;
using Step = GardeRa.GameFrameworkSample.StepType;

namespace GardeRa.Tests
{
	// The rules the jobs rest on.
	public class ActorTests
	{
		/// <summary>
		/// Counts its own Update and Render calls before passing on to Actor, so a test can see
		/// which statuses the tree lets through; OnUpdate lets a test act from inside an update.
		/// </summary>
		class Probe : Actor
		{
			public int Updates, Renders;
			public Action OnUpdate;
			public Probe(string name, ActorStatus status = ActorStatus.Action) : base(name) { Status = status; }
			public override void Update() { Updates++; OnUpdate?.Invoke(); base.Update(); }
			public override void Render() { Renders++; base.Render(); }
		}

		[Fact]
		public void SearchFindsAnyDepthOrNothing()
		{
			var root = new Actor("root");
			var deep = new Actor("deep");
			root.AddChild(new Actor("a"));
			root.Children[0].AddChild(deep);

			// Search looks at the actor itself as well as its descendants, and gives null rather
			// than throwing when no name matches.
			Assert.Same(deep, root.Search("deep"));
			Assert.Same(root, root.Search("root"));
			Assert.Null(root.Search("none"));
		}

		[Fact]
		public void CheckStatusRemovesDeadAtAnyDepth()
		{
			var root = new Actor("root");
			var a = new Actor("a");
			root.AddChild(a);
			root.AddChild(new Actor("dead") { Status = Actor.ActorStatus.Dead });
			a.AddChild(new Actor("deadDeep") { Status = Actor.ActorStatus.Dead });
			a.AddChild(new Actor("kept"));

			// One call on the root reaches grandchildren too: the dead child of a is removed while
			// a itself stays.
			root.CheckStatus();
			Assert.Equal(new[] { "a" }, root.Children.Select(c => c.Name));
			Assert.Equal(new[] { "kept" }, a.Children.Select(c => c.Name));
		}

		[Fact]
		public void StatusDecidesUpdateAndRender()
		{
			var root = new Actor("root");
			var action = new Probe("action", Actor.ActorStatus.Action);
			var updateOnly = new Probe("updateOnly", Actor.ActorStatus.UpdateOnly);
			var renderOnly = new Probe("renderOnly", Actor.ActorStatus.RenderOnly);
			var rest = new Probe("rest", Actor.ActorStatus.Rest);
			foreach (var p in new[] { action, updateOnly, renderOnly, rest })
				root.AddChild(p);

			root.Update();
			root.Render();
			// Each pair is (updates, renders) after one Update and one Render of the root: Action
			// gets both, UpdateOnly and RenderOnly one each, Rest neither.
			Assert.Equal(new[] { (1, 1), (1, 0), (0, 1), (0, 0) },
				new[] { action, updateOnly, renderOnly, rest }.Select(p => (p.Updates, p.Renders)));
		}

		[Fact]
		public void ActorAddedDuringUpdateJoinsTheTree()
		{
			var root = new Actor("root");
			var adder = new Probe("adder");
			// The child is added to root while root is walking its children; the assert shows the
			// add is not lost.
			adder.OnUpdate = () => root.AddChild(new Actor("added"));
			root.AddChild(adder);

			root.Update();
			Assert.NotNull(root.Search("added"));
		}
	}

	public class SaveScoreTests
	{
		/// <summary>
		/// A Load with score 0 only reads; _score is the slot list read from SaveScore.FileName.
		/// </summary>
		static int[] Load() => new SaveScore(0, SaveScore.SaveOrLoad.Load).scores._score;

		[Fact]
		public void EmptyThenFillsSlotsAndKeepsTheHighest()
		{
			Play.NoScores();
			// With the file deleted, every slot loads as zero.
			Assert.All(Load(), s => Assert.Equal(0, s));

			// Each save of i * 100 fills one empty slot, giving 100, 200 and so on up to Slots *
			// 100.
			for (int i = 1; i <= SaveScore.Slots; i++)
				new SaveScore(i * 100, SaveScore.SaveOrLoad.Save);
			var saved = new SaveScore(0, SaveScore.SaveOrLoad.Load).scores;	// read back from the file
			Assert.Equal(Enumerable.Range(1, SaveScore.Slots).Select(i => i * 100), saved._score);
			Assert.All(saved._dateTime, d => Assert.Equal(DateTime.Now.Date, d.Date));

			new SaveScore(50, SaveScore.SaveOrLoad.Save);	// lower than all: not kept
			new SaveScore(5000, SaveScore.SaveOrLoad.Save);	// over the lowest
			// The 50 changed nothing; 5000 replaced the lowest score, 100, in the first slot, and
			// the other slots kept their order.
			Assert.Equal(new[] { 5000 }.Concat(Enumerable.Range(2, SaveScore.Slots - 1).Select(i => i * 100)), Load());
		}
	}

	public class MyScoreTests
	{
		[Fact]
		public void RanksHighestFirstWithTheirDates()
		{
			// Writes the score file directly in SaveScore's XML format, with three slots filled
			// out of order, so the screen's sorting is what gets tested.
			var scores = new SaveScore.Scores();
			scores._score[0] = 300; scores._dateTime[0] = new DateTime(2026, 1, 3);
			scores._score[1] = 900; scores._dateTime[1] = new DateTime(2026, 1, 1);
			scores._score[4] = 600; scores._dateTime[4] = new DateTime(2026, 1, 2);
			Directory.CreateDirectory(Path.GetDirectoryName(SaveScore.FileName));
			using (var stream = File.Create(SaveScore.FileName))
				new XmlSerializer(typeof(SaveScore.Scores)).Serialize(stream, scores);

			// keepScores stops Start from deleting the file just written.
			var gs = Play.Start(keepScores: true);
			gs.OpenMenuItem(2);
			string Day(int d) => new DateTime(2026, 1, d).ToShortDateString();
			// After the first four drawn items come rank, date and score for each filled slot,
			// highest first: 900 from slot 1, then 600, then 300; the empty slots add nothing.
			Assert.Equal(new[] { "1", Day(1), "900", "2", Day(2), "600", "3", Day(3), "300" }, gs.Shown().Skip(4));
		}
	}

	public class DifficultyTests
	{
		// The tables fit the code at every level.
		[Fact]
		public void TablesFitTheCode()
		{
			// Five levels, indexes 0 to 4.
			var d = new Difficulty();
			for (int i = 0; i < 5; i++)
			{
				Assert.All(new[] { d.enemyComm[i], d.enemy3Comm[i], d.enemyB[i], d.enemy2B[i] }, n => Assert.True(n > 0));
				Assert.True(d.boss1HP[i] > 1500 && d.boss2HP[i] > 4500 && d.boss3HP[i] > 20000 && d.boss4HP[i] > 45000);
				Assert.True(d.ball1Comm[i] < d.ball2Comm[i] && d.boss1Comm[i] < d.ball2Comm[i] && d.ball2Comm[i] < d.boss3Comm[i]);
				// From each index to the next, enemyComm falls and boss1HP rises, so index 0 is
				// the easiest level.
				if (i > 0)
					Assert.True(d.enemyComm[i] < d.enemyComm[i - 1] && d.boss1HP[i] > d.boss1HP[i - 1]);	// Heaven to Hell
			}
		}
	}

	// The collision checks of each stage, each run as play runs it, once a frame.
	public class CollisionTests
	{
		/// <summary>
		/// Starts a game at the chosen level, then jumps to the given stage by setting bossNum,
		/// without playing the stages before it.
		/// </summary>
		static GameFrameworkSample Play(GameFrameworkSample.BossNum stage, GameFrameworkSample.Difficult level = GameFrameworkSample.Difficult.Normal)
		{
			var gs = Tests.Play.Start();
			gs.StartPlay(level);
			gs.bossNum = stage;
			return gs;
		}

		/// <summary>
		/// Adds the actor under the named manager, where that stage's check looks for it, and hands
		/// it back typed for later asserts.
		/// </summary>
		static T Add<T>(GameFrameworkSample gs, string manager, T actor) where T : Actor
		{
			gs.Root.Search(manager).AddChild(actor);
			return actor;
		}

		static Vector3 At(float x, float y) => new Vector3(x, y, 0.2f);

		/// <summary>
		/// Runs one update of the named collision check alone, standing in for one frame without
		/// moving anything else.
		/// </summary>
		static void Check(GameFrameworkSample gs, string name) => gs.Root.Search(name).Update();

		// A bullet on the target at (700, 100) and a finish beam on the boss at (800, 300): the hit
		// scores 100 and removes both, and the beam hits the boss once in two frames.
		static void HitAndBeam(GameFrameworkSample gs, string check, Actor target, GameActor boss, int hpAfterBeam)
		{
			// The bullet sits just off the target at (700, 100), the beam just above the boss at
			// (800, 300).
			var bullet = Add(gs, "bulletManager", new Bullet(gs, "bullet", gs.textureBullet, At(690, 110)));
			Add(gs, "finishBulletManager", new FinishBullet(gs, "finishBullet", gs.textureFinishBullet, At(800, 272)));
			int score = gs.Score;

			Check(gs, check);
			Assert.Equal((Actor.ActorStatus.Dead, Actor.ActorStatus.Dead), (target.Status, bullet.Status));
			Assert.Equal(score + 100, gs.Score);
			Assert.Equal(hpAfterBeam, boss.Sprite.HP);
			Check(gs, check);
			Assert.Equal(hpAfterBeam, boss.Sprite.HP);
		}

		[Fact]
		public void Stages1And2()
		{
			var gs = Play(GameFrameworkSample.BossNum.First);
			var enemy = Add(gs, "enemyManager", new Enemy(gs, "enemy", gs.textureEnemy, At(700, 100), 10));
			var boss = Add(gs, "bossManager", new Boss(gs, "boss", gs.textureBoss, At(800, 300), 1000));
			// The beam takes 200 off a boss that started at 1000.
			HitAndBeam(gs, "collisionCheck", enemy, boss, 800);
			// Killing the plain enemy drops one item.
			Assert.Single(gs.Under("itemManager"));

			// With HP at 5, a high bullet finishes the first boss: it dies, the stage moves to
			// Second, and ten more items join the first, eleven in all.
			boss.Sprite.HP = 5;
			Add(gs, "highBulletManager", new HighBullet(gs, "highBullet", gs.textureHighBullet, At(800, 300), 0));
			Check(gs, "collisionCheck");
			Assert.Equal(Actor.ActorStatus.Dead, boss.Status);
			Assert.Equal(GameFrameworkSample.BossNum.Second, gs.bossNum);
			Assert.Equal(11, gs.Under("itemManager").Length);
		}

		[Fact]
		public void Stage3()
		{
			var gs = Play(GameFrameworkSample.BossNum.Third, GameFrameworkSample.Difficult.Hard);
			var enemy = Add(gs, "enemy3Manager", new Enemy3(gs, "enemy3", gs.textureEnemy3, At(700, 100), 10));
			var boss = Add(gs, "boss3Manager", new Boss3(gs, "boss3", gs.textureBoss3, At(800, 300), 3000));
			// Boss3 starts at 3000, so after the beam it has 2000.
			HitAndBeam(gs, "collisionCheck2", enemy, boss, 2000);

			boss.Sprite.HP = 5;
			Add(gs, "bulletManager", new Bullet(gs, "bullet", gs.textureBullet, At(790, 300)));
			Check(gs, "collisionCheck2");
			Assert.Equal(GameFrameworkSample.BossNum.Last, gs.bossNum);	// on Hard the last boss follows
		}

		[Fact]
		public void LastStage()
		{
			var gs = Play(GameFrameworkSample.BossNum.Last);
			var child = Add(gs, "boss4ChildManager", new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, At(700, 100), 10));
			var boss = Add(gs, "boss4Manager", new Boss4(gs, "boss4", gs.textureBoss4, At(800, 300), 3000));
			// Set false so the assert after the hit shows the check sets it back to true.
			Boss4.ChildDead = false;
			HitAndBeam(gs, "collisionCheck3", child, boss, 2000);
			Assert.True(Boss4.ChildDead);

			boss.Sprite.HP = 5;
			Add(gs, "bulletManager", new Bullet(gs, "bullet", gs.textureBullet, At(790, 300)));
			Check(gs, "collisionCheck3");
			// Killing the last boss ends the game: the step is GameClear and the ending music
			// plays.
			Assert.Equal(Step.GameClear, gs.Step);
			Assert.Equal("sound/EndRoll.mp3", gs.Bgm());
		}
	}

	public class ScoreboardTests
	{
		[Fact]
		public void TimerClosesToTheMenuWhichSwallowsOnePress()
		{
			var gs = Play.Start();
			// Item 1 opens the scoreboard; 299 more empty frames leave it up, and the next one
			// closes it back to Menu with UItoMenu set.
			gs.OpenMenuItem(1);
			gs.Hold("", 299);
			Assert.True(gs.OnUI);
			gs.Frames("");
			Assert.Equal((Step.Menu, false, true), (gs.Step, gs.OnUI, gs.UItoMenu));

			// The first Back only clears UItoMenu and the step stays Menu; only the second Back
			// returns to the opening.
			gs.Press("Back");
			Assert.Equal((Step.Menu, false), (gs.Step, gs.UItoMenu));
			gs.Press("Back");
			Assert.Equal(Step.Opening, gs.Step);
		}
	}
}
