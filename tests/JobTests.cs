/*
 * Plays the game through the pad in each test: Play.Start begins a game, and Press, Hold, Frames,
 * Until and Choose feed it frames of held buttons. The assertions then read the game's step, the
 * actors under named managers in the actor tree, the playing BGM and what the last frame showed.
 * To skip long play, some tests set Score, HP or step fields directly and check what the game does
 * from there. The private helpers chain these steps into shared scenes such as shooting down an
 * enemy or a boss, or running out of ships.
 */
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Framework;
using Xunit;
using Step = GardeRa.GameFrameworkSample.StepType;
using Level = GardeRa.GameFrameworkSample.Difficult;

namespace GardeRa.Tests
{
	// One test for each job in shared/jobs.md, played through the pad.
	public class JobTests
	{
		[Fact]
		public void Start()
		{
			var gs = Play.Start();

			Assert.Equal(Step.Opening, gs.Step);
			Assert.Equal("sound/Top.mp3", gs.Bgm());
			Assert.Contains("resources/SimpleShooting.png", gs.Shown());
			Assert.Contains("resources/PressStart.png", gs.Shown());
			Assert.NotNull(gs.Root.Search("collisionCheck3"));
			// The star field starts with 20 stars under starManager.
			Assert.Equal(20, gs.Under("starManager").Length);
		}

		[Fact]
		public void TitleToMenu()
		{
			var gs = Play.Start();
			gs.Press("Start");

			Assert.Equal(Step.Menu, gs.Step);
			Assert.Contains("resources/Menu.png", gs.Shown());
			Assert.Contains("resources/Finger.png", gs.Shown());
			Assert.Equal(SoundStatus.Playing, gs.soundPlayerButton.Status);
		}

		[Fact]
		public void Menu()
		{
			var gs = Play.Start();
			gs.Press("Enter");
			float top = gs.Drawn("resources/Finger.png").Y;
			// The three menu rows share the menu image's height plus 12, so the finger moves by a
			// third of that per row.
			float row = (gs.textureMenu.Height + 12) / 3;

			gs.Choose("Down");
			Assert.Equal(top + row, gs.Drawn("resources/Finger.png").Y);
			gs.Choose("Down");
			gs.Choose("Down");	// 3 items: the finger stays on the last
			Assert.Equal(top + 2 * row, gs.Drawn("resources/Finger.png").Y);
			gs.Choose("Up");
			Assert.Equal(top + row, gs.Drawn("resources/Finger.png").Y);

			gs.Press("Back");
			Assert.Equal(Step.Opening, gs.Step);
		}

		[Fact]
		public void Difficulty()
		{
			var gs = Play.Start();
			gs.Press("Enter");
			// The second Enter opens the first menu item, the difficulty choice.
			gs.Press("Enter");
			Assert.Equal(Step.Difficulty, gs.Step);
			Assert.Contains("resources/Difficulty.png", gs.Shown());
			gs.Press("Back");
			Assert.Equal(Step.Menu, gs.Step);

			gs.Press("Enter");
			gs.Choose("Down");
			gs.Choose("Down");
			gs.Choose("Down");	// 5 levels: Hell is the last
			gs.Press("Enter");

			Assert.Equal(Step.GamePlay, gs.Step);
			Assert.Equal(Level.Hell, gs.difficult);
			var d = gs.dif;
			// Each index-4 entry of the per-level tables must equal its F field once Hell has
			// started.
			Assert.Equal(new[] { d.enemyComm[4], d.enemy3Comm[4], d.enemyB[4], d.enemy2B[4], d.enemyHP[4],
				d.boss1HP[4], d.boss2HP[4], d.boss3HP[4], d.boss4HP[4], d.boss1Comm[4], d.ball2Comm[4],
				d.boss3Comm[4], d.ball1Comm[4], d.ball2Comm[4], d.bulletComm[4] },
				new[] { d.enemyCommF, d.enemy3CommF, d.enemyBF, d.enemy2BF, d.enemyHPF,
				d.boss1HPF, d.boss2HPF, d.boss3HPF, d.boss4HPF, d.boss1CommF, d.boss2CommF,
				d.boss3CommF, d.ball1CommF, d.ball2CommF, d.bulletCommF });
			Assert.Equal(d.enemyComm[4], Global.enemyCommander);
			Assert.Equal("sound/Game.mp3", gs.Bgm());
			// A new game has 10 ships, 5 finish beams (Bullets) and score 0.
			Assert.Equal((10, 5, 0), (gs.NumShips, gs.Bullets, gs.Score));
			Assert.Equal(Player.PlayerStatus.Invincible, gs.Player().playerStatus);
			Assert.Equal(Actor.ActorStatus.Action, gs.Player().Status);
		}

		[Fact]
		public void Move()
		{
			var gs = Play.Start();
			gs.StartPlay();
			var ship = gs.Player().Sprite;
			float x = ship.Position.X;

			// Plain movement is 4 px a frame: 10 frames of Right add 40.
			gs.Hold("Right", 10);
			Assert.Equal(x + 40, ship.Position.X);
			// R raises it to 6 px a frame, so 10 frames add 60, reaching x + 100.
			gs.Hold("Right R", 10);
			Assert.Equal(x + 100, ship.Position.X);
			// L lowers it to 2 px a frame, so 10 frames add 20, reaching x + 120.
			gs.Hold("Right L", 10);
			Assert.Equal(x + 120, ship.Position.X);
			// 40 frames of Down reach the bottom, where the ship's centre stops half its height
			// above the edge.
			gs.Hold("Down", 40);
			Assert.Equal(gs.rectScreen.Height - ship.Height / 2, ship.Position.Y);
		}

		[Fact]
		public void Shot()
		{
			var gs = Play.Start();
			gs.StartPlay();

			int before = gs.Under("bulletManager").Length;	// Enter, which started play, shoots too
			// Twenty held frames add only two bullets, so held fire does not shoot every frame.
			gs.Hold("Square", 20);
			Assert.Equal(before + 2, gs.Under("bulletManager").Length);
			Assert.Equal(SoundStatus.Playing, gs.soundPlayerBullet.Status);

			gs.Score = gs.dif.bulletCommF;	// reached in play by shooting enemies down
			gs.Hold("Square", 10);
			// Skipping before + 2 leaves the bullets fired at the new score; this relies on
			// bulletManager keeping children in the order they were added.
			var three = gs.Under("bulletManager").Skip(before + 2).Select(b => ((GameActor)b).Sprite.Position.Y);
			float y = gs.Player().Sprite.Position.Y;
			// From bulletCommF one shot is three bullets, 30 px below, 30 px above and level with
			// the ship, in that order.
			Assert.Equal(new[] { y + 30, y - 30, y }, three);
		}

		[Fact]
		public void HyperShot()
		{
			var gs = Play.Start();
			gs.StartPlay(Level.Heaven);
			Assert.Single(gs.Under("waitHighBullet"));	// charged from the start

			gs.Press("Triangle");
			// One Triangle press fires a ring of 32 high bullets.
			Assert.Equal(32, gs.Under("highBulletManager").Length);
			// After 200 idle frames the ring has left, and a second Triangle must do nothing while
			// the charge is spent.
			gs.Hold("", 200);
			gs.Press("Triangle");
			Assert.Empty(gs.Under("highBulletManager"));	// the first ring has left, no new one
			Assert.Empty(gs.Under("waitHighBullet"));

			// recharged after 3600 frames: dodging meanwhile at the left edge, clear of boss 1
			for (int i = 0; i < 3600 && gs.Under("waitHighBullet").Length == 0; i++)
				gs.Frames(i / 120 % 2 == 0 ? "Square Up Left" : "Square Down Left");
			// The loop above stops as soon as the charge returns, so this holds only if it came
			// back within 3600 frames; firing and switching between Up and Down every 120 frames
			// kept the ship alive meanwhile.
			Assert.Single(gs.Under("waitHighBullet"));
			gs.Frames("Triangle");
			Assert.Equal(32, gs.Under("highBulletManager").Length);
		}

		[Fact]
		public void FinishBeam()
		{
			var gs = Play.Start();
			gs.StartPlay();
			// Waits up to 300 frames for at least three enemies, so the beam has targets.
			gs.Until(() => gs.Under("enemyManager").Length >= 3, 300);
			var enemies = gs.Under("enemyManager");
			int score = gs.Score;

			gs.Press("Back");
			Assert.Single(gs.Under("finishBulletManager"));
			// The beam is stretched in Y to the full screen height, rounded to whole pixels.
			Assert.Equal(gs.rectScreen.Height, ((GameActor)gs.Under("finishBulletManager")[0]).Sprite.Scale.Y * gs.textureFinishBullet.Height, 0);
			gs.Press("Back");	// one beam at a time
			Assert.Single(gs.Under("finishBulletManager"));
			// Only one beam was spent, 5 down to 4, though Back was pressed twice.
			Assert.Equal(4, gs.Bullets);

			gs.Until(() => gs.Under("finishBulletManager").Length == 0, 400);
			Assert.All(enemies, e => Assert.Equal(Actor.ActorStatus.Dead, e.Status));
			// Each enemy the beam kills is worth 100; the ≥ allows for other points scored
			// meanwhile.
			Assert.True(gs.Score >= score + 100 * enemies.Length);
		}

		[Fact]
		public void OptionBalls()
		{
			var gs = Play.Start();
			gs.StartPlay();
			gs.Score = gs.dif.ball1CommF;	// reached in play by shooting enemies down
			// Within 12 frames of reaching ball1CommF, one option ball has appeared and fired.
			gs.Hold("", 12);
			var ball = (Ball)Assert.Single(gs.Under("ballManager"));
			Assert.NotEmpty(gs.Under("ballBulletManager"));
			// The ball circles 60 px from the ship, to one decimal place.
			Assert.Equal(60, Distance(ball, gs.Player()), 1);

			// a ball's bullet flies 6 px a frame, outward from the ship
			var shot = (GameActor)gs.Under("ballBulletManager")[0];
			float x = shot.Sprite.Position.X - gs.Player().Sprite.Position.X, y = shot.Sprite.Position.Y - gs.Player().Sprite.Position.Y;
			Vector3 at = shot.Sprite.Position;
			gs.Frames("");
			float dx = shot.Sprite.Position.X - at.X, dy = shot.Sprite.Position.Y - at.Y;
			Assert.Equal(6, System.Math.Sqrt(dx * dx + dy * dy), 3);
			// A zero cross product puts the step on the line from ship to bullet; a positive dot
			// product then means it heads away from the ship.
			Assert.Equal(0, x * dy - y * dx, 0);
			Assert.True(x * dx + y * dy > 0);
			// Holding L for 2 frames pulls the ball in to 30 px.
			gs.Hold("L", 2);
			Assert.Equal(30, Distance(ball, gs.Player()), 1);

			// Reaching ball2CommF adds the second ball within one frame.
			gs.Score = gs.dif.ball2CommF;
			gs.Frames("");
			Assert.Equal(2, gs.Under("ballManager").Length);
		}

		/// <summary>
		/// Straight-line distance in pixels between the two sprites' positions.
		/// </summary>
		static float Distance(GameActor a, GameActor b)
		{
			float dx = a.Sprite.Position.X - b.Sprite.Position.X, dy = a.Sprite.Position.Y - b.Sprite.Position.Y;
			return (float)System.Math.Sqrt(dx * dx + dy * dy);
		}

		// Waits for an enemy, flies to its height and shoots until it is down.
		static void ShootDownAnEnemy(GameFrameworkSample gs)
		{
			gs.Until(() => gs.Under("enemyManager").Length > 0, 300);
			var enemy = (GameActor)gs.Under("enemyManager")[0];
			gs.SteerTo(enemy.Sprite.Position.Y, "Left");
			// Until's third argument names the buttons held while waiting, here Square to keep
			// firing.
			gs.Until(() => enemy.Status == Actor.ActorStatus.Dead, 300, "Square");
		}

		[Fact]
		public void Enemies()
		{
			var gs = Play.Start();
			gs.StartPlay();
			ShootDownAnEnemy(gs);
			// The first kill is worth exactly 100 and leaves one item and an Explosion effect.
			Assert.Equal(100, gs.Score);
			Assert.Single(gs.Under("itemManager"));
			Assert.Contains(gs.Under("effectManager"), a => a is Explosion);

			gs.Until(() => gs.Under("enemyBulletManager").Length > 0, 300);
			// Three enemy3s come within 600 frames, and enemy2s stay away until the score reaches
			// 1000.
			gs.Until(() => gs.Under("enemy3Manager").Length == 3, 600);
			Assert.Empty(gs.Under("enemy2Manager"));
			gs.Score = 1000;	// reached in play by shooting enemies down
			gs.Until(() => gs.Under("enemy2Manager").Length > 0, 200);

			// each arcs on the side it came from: the first from below, the next from above
			var first = (GameActor)gs.Under("enemy2Manager")[0];
			gs.Hold("", 10);
			Assert.True(first.Sprite.Position.Y > gs.rectScreen.Height / 2);
			// Waits for a second enemy2, any one other than the first.
			gs.Until(() => gs.Under("enemy2Manager").Any(e => e != first), 200);
			gs.Hold("", 10);
			Assert.True(((GameActor)gs.Under("enemy2Manager").Last()).Sprite.Position.Y < gs.rectScreen.Height / 2);
		}

		[Fact]
		public void Items()
		{
			var gs = Play.Start();
			gs.StartPlay();
			ShootDownAnEnemy(gs);
			var item = gs.Under("itemManager").Single();
			int score = gs.Score;

			// Holds Right until the ship passes three quarters of the screen width; one more frame
			// lets the pickup register.
			gs.Until(() => gs.Player().Sprite.Position.X > gs.rectScreen.Width / 4 * 3, 300, "Right");
			gs.Frames("");
			Assert.Equal(Actor.ActorStatus.Dead, item.Status);
			Assert.NotEmpty(gs.Under("itemGetManager"));
			// An item is worth at least 10 points.
			Assert.True(gs.Score >= score + 10);
		}

		[Fact]
		public void ShipHit()
		{
			var gs = Play.Start();
			gs.StartPlay();
			// Left alone, the ship is hit within 1000 frames.
			gs.Until(() => gs.NumShips < 10, 1000);

			Assert.Equal(9, gs.NumShips);
			Assert.Equal(Player.PlayerStatus.Explosion, gs.Player().playerStatus);
			Assert.Contains(gs.Under("effectManager"), a => a is Explosion);
			// After 61 more frames the explosion is over and the ship is back, invincible.
			gs.Hold("", 61);
			Assert.Equal(Player.PlayerStatus.Invincible, gs.Player().playerStatus);
			Assert.Contains("resources/Player.png", gs.Shown());
			TwoShotsAtOnce(gs);
		}

		// Two enemy bullets on the ship in one frame cost one ship.
		static void TwoShotsAtOnce(GameFrameworkSample gs)
		{
			gs.Until(() => gs.Player().playerStatus != Player.PlayerStatus.Explosion, 100);
			gs.Player().playerStatus = Player.PlayerStatus.Normal;	// its blinking over
			int ships = gs.NumShips;
			// Both bullets sit on the ship and have zero velocity, so both hit in the same frame.
			for (int i = 0; i < 2; i++)
				gs.Root.Search("enemyBulletManager").AddChild(new EnemyBullet(gs, "enemyBullet", gs.textureEnemyBullet, gs.Player().Sprite.Position, new Vector2(0, 0)));
			gs.Frames("");
			Assert.Equal(ships - 1, gs.NumShips);
		}

		// Flies left of the boss at its height and shoots until it is down; gives what the last
		// frame changed in score, ships and finish bullets.
		static (int, int, int) ShootDown(GameFrameworkSample gs, GameActor boss)
		{
			// Sixty frames of Left park the ship at the left edge before it steers to the boss's
			// height.
			gs.Hold("Left", 60);
			gs.SteerTo(boss.Sprite.Position.Y);
			boss.Sprite.HP = 10;	// reached in play by shooting it
			var before = (gs.Score, gs.NumShips, gs.Bullets);
			// before is refreshed on each frame the boss survives, so at the end it holds the
			// values from just before the killing frame, and the result is what that frame alone
			// changed.
			gs.Until(() => {
				if (boss.Status == Actor.ActorStatus.Dead)
					return true;
				before = (gs.Score, gs.NumShips, gs.Bullets);
				return false;
			}, 600, "Square");
			return (gs.Score - before.Item1, gs.NumShips - before.Item2, gs.Bullets - before.Item3);
		}

		[Fact]
		public void Bosses1And2()
		{
			var gs = Play.Start();
			gs.StartPlay();
			gs.Score = gs.dif.boss1CommF;	// reached in play by shooting enemies down
			gs.Frames("");
			var boss = (Boss)Assert.Single(gs.Under("bossManager"));
			Assert.Single(gs.Under("lifeBarManager"));
			Assert.Equal("sound/BossBgm.mp3", gs.Bgm());
			gs.Until(() => gs.Under("bossBulletManager").Length > 0, 200);

			// Boss 1's killing frame adds 1000 points, one ship and one finish beam, and 10 items
			// drop.
			Assert.Equal((1000, 1, 1), ShootDown(gs, boss));
			Assert.Equal(10, gs.Under("itemManager").Length);
			Assert.Equal("sound/Game.mp3", gs.Bgm());
			Assert.Equal(GameFrameworkSample.BossNum.Second, gs.bossNum);

			gs.Score = gs.dif.boss2CommF;	// reached in play
			gs.Frames("");
			var boss2 = (Boss)Assert.Single(gs.Under("bossManager"));
			Assert.Equal("sound/BossBgm.mp3", gs.Bgm());
			Assert.Contains("resources/Boss2.png", gs.Shown());
			// its aimed shots each stand still for their first second
			gs.Until(() => gs.Under("bossBulletManager").Length >= 2, 300);
			var shots = gs.Under("bossBulletManager").Cast<GameActor>().ToArray();
			var at = shots.Select(s => s.Sprite.Position).ToArray();
			gs.Hold("", 20);
			Assert.Equal(at, shots.Select(s => s.Sprite.Position));
			boss2.Sprite.HP = 1000;	// reached in play by shooting it
			// With HP at 1000, boss 2 fires a burst of eight bossBullet2s; the wait goes on until
			// one of them has HP 1.
			gs.Until(() => gs.Under("bossBullet2Manager").Length == 8, 300);
			gs.Until(() => gs.Under("bossBullet2Manager").Any(b => ((GameActor)b).Sprite.HP == 1), 300);
		}

		// Boss 3 comes at its score once boss 2 is beaten.
		static Boss3 Boss3(GameFrameworkSample gs)
		{
			gs.bossNum = GameFrameworkSample.BossNum.Third;	// boss 2 beaten in play
			gs.Score = gs.dif.boss3CommF;	// reached in play
			gs.Frames("");
			return (Boss3)Assert.Single(gs.Under("boss3Manager"));
		}

		[Fact]
		public void Boss3Job()
		{
			var gs = Play.Start();
			gs.StartPlay(Level.Heaven);
			var boss = Boss3(gs);
			Assert.Equal("sound/BossBgm.mp3", gs.Bgm());
			Assert.Single(gs.Under("lifeBarManager"));

			gs.Until(() => gs.Under("bossBullet3Manager").Length > 0, 300);
			Assert.Equal(4, gs.Under("bossBullet3Manager").Length);	// 4-way
			gs.Until(() => gs.Under("bossLaserManager").Length > 0, 2000, "Up");

			boss.Sprite.HP = 15000;	// reached in play by shooting it
			// Steering to the bottom opens a wide gap, which the boss must then narrow.
			gs.SteerTo(gs.rectScreen.Height);
			float gap = Gap(gs, boss);
			gs.Hold("", 20);
			Assert.True(Gap(gs, boss) < gap - 10);	// follows the ship
			TwoShotsAtOnce(gs);
		}

		/// <summary>
		/// Vertical distance between ship and boss, in pixels.
		/// </summary>
		static float Gap(GameFrameworkSample gs, GameActor boss)
		{
			return System.Math.Abs(gs.Player().Sprite.Position.Y - boss.Sprite.Position.Y);
		}

		[Fact]
		public void LastBoss()
		{
			var gs = Play.Start();
			gs.StartPlay(Level.Hard);
			// On Hard, beating boss 3 leads on to the last boss instead of ending the game.
			ShootDown(gs, Boss3(gs));
			Assert.Equal(GameFrameworkSample.BossNum.Last, gs.bossNum);
			gs.Frames("");
			var boss = (Boss4)Assert.Single(gs.Under("boss4Manager"));
			Assert.Equal("sound/LastBossBgm.mp3", gs.Bgm());
			Assert.Equal(0, Global.enemyCommander);

			// its patterns go by its HP (reached in play by shooting it) and by its frame count
			gs.Hold("", 580);
			Assert.Equal(Boss4.Pattern.First, Boss4.pattern);
			boss.Sprite.HP = 12000;
			gs.Until(() => gs.Under("plasmaManager").Length > 0, 30);	// at its 600th frame
			Assert.Equal(Boss4.Pattern.Fourth, Boss4.pattern);
			gs.Until(() => gs.Under("bossLaserManager").Length > 0, 200);	// at its 800th
			boss.Sprite.HP = 9000;
			gs.Until(() => gs.Player().Sprite.Position.X > gs.rectScreen.Width - 40, 600, "Right");	// behind the boss: its fifth pattern shoots left
			gs.Until(() => gs.Under("boss4ChildManager").Length == 2, 3000);	// at its 3600th
			Assert.Equal(Boss4.Pattern.Fifth, Boss4.pattern);
			TwoShotsAtOnce(gs);
		}

		// The board's labels in the last frame.
		static bool Board(GameFrameworkSample gs, int score)
		{
			// True only while the UI is up and the last frame shows both the title "Score" and the
			// score's digits.
			return gs.OnUI && gs.Shown().Contains("Score") && gs.Shown().Contains(score.ToString());
		}

		static bool Saved(int score)
		{
			// Load mode ignores the score argument and writes nothing; this checks whether any
			// slot holds the score.
			return new SaveScore(0, SaveScore.SaveOrLoad.Load).scores._score.Contains(score);
		}

		[Fact]
		public void GameClear()
		{
			var gs = Play.Start();
			gs.StartPlay();
			ShootDown(gs, Boss3(gs));	// Normal ends with boss 3
			Assert.Equal(Step.GameClear, gs.Step);
			Assert.Equal("sound/EndRoll.mp3", gs.Bgm());
			gs.Frames("");
			float y = gs.Drawn("resources/EndRoll.png").Y;
			gs.Frames("");
			Assert.Equal(y - 2, gs.Drawn("resources/EndRoll.png").Y);	// scrolls up
			gs.Until(() => gs.Shown().Contains("resources/Continued.png") && gs.Drawn("resources/Continued.png").Y < gs.rectScreen.Height, 1200);
			gs.Press("Enter");	// not before the rolls end
			Assert.Equal(Step.GameClear, gs.Step);

			gs.Until(() => gs.Shown().Contains("resources/GameClear.png"), 1000);
			int score = gs.Score;
			gs.Press("Enter");
			Assert.Equal(Step.Menu, gs.Step);
			Assert.Equal(score + 2 * 3000, gs.Score);
			// Clearing marks boss 3 and every remaining enemy Dead.
			Assert.All(gs.Under("boss3Manager").Concat(gs.Under("enemyManager")), a => Assert.Equal(Actor.ActorStatus.Dead, a.Status));
			Assert.True(Saved(gs.Score));
			Assert.True(Board(gs, gs.Score));
		}

		static void RunOutOfShips(GameFrameworkSample gs)
		{
			gs.StartPlay();
			// Left alone, the ship is hit until none are left and the Continue step begins, within
			// 4000 frames.
			gs.Until(() => gs.Step == Step.Continue, 4000);
			gs.Frames("");
			Assert.Equal(BgmStatus.Paused, gs.bgmPlayer.Status);
			Assert.Contains("resources/Continue.png", gs.Shown());
		}

		[Fact]
		public void Continue()
		{
			var gs = Play.Start();
			RunOutOfShips(gs);
			// The finger starts on Yes, at the left; Right moves it over to No.
			float yes = gs.Drawn("resources/Finger.png").X;
			gs.Choose("Right");
			Assert.True(gs.Drawn("resources/Finger.png").X > yes);
			gs.Choose("Left");
			Assert.Equal(yes, gs.Drawn("resources/Finger.png").X);

			gs.Press("Enter");
			Assert.Equal(Step.GamePlay, gs.Step);
			// Continuing gives back 10 ships and resets the score to 0, and the continue count
			// then reads 2.
			Assert.Equal((10, 0, 2), (gs.NumShips, gs.Score, gs.Continue));
			Assert.Equal("sound/Game.mp3", gs.Bgm());
			Assert.Equal(Player.PlayerStatus.Invincible, gs.Player().playerStatus);
		}

		[Fact]
		public void GameOver()
		{
			var gs = Play.Start();
			RunOutOfShips(gs);
			gs.Choose("Right");
			gs.Press("Enter");	// No
			Assert.Equal(Step.GameOver, gs.Step);
			Assert.Contains("resources/GameOver.png", gs.Shown());

			int score = gs.Score;
			// Game over goes back to the menu by itself within 301 frames.
			gs.Until(() => gs.Step == Step.Menu, 301);
			Assert.Equal(score + 2 * 1000, gs.Score);
			Assert.Equal("sound/Top.mp3", gs.Bgm());
			Assert.All(gs.Under("enemyManager"), a => Assert.Equal(Actor.ActorStatus.Dead, a.Status));
			Assert.True(Saved(gs.Score));
			// One more frame is needed before the board shows in the last frame.
			gs.Frames("");
			Assert.True(Board(gs, gs.Score));
		}

		[Fact]
		public void Pause()
		{
			var gs = Play.Start();
			gs.StartPlay();
			gs.Hold("Square", 30);
			gs.Press("Start");
			Assert.Contains("resources/Pause.png", gs.Shown());
			Assert.Contains("Help/Exit.png", gs.Shown());
			// star0 stands for the scrolling stars: while paused, neither it, the ship nor the
			// bullet count may change.
			var still = gs.Root.Search("star0");
			float x = ((GameActor)still).Sprite.Position.X, ship = gs.Player().Sprite.Position.X;
			int bullets = gs.Under("bulletManager").Length;
			gs.Hold("Right Square", 10);
			Assert.Equal((x, ship, bullets), (((GameActor)still).Sprite.Position.X, gs.Player().Sprite.Position.X, gs.Under("bulletManager").Length));

			gs.Press("Start");
			gs.Hold("Right", 10);
			Assert.Equal(ship + 40, gs.Player().Sprite.Position.X);

			// A PS line raises the restore event, and the game comes back paused, so Right moves
			// nothing.
			gs.Frames("PS");	// away to the system and back
			gs.Hold("Right", 10);
			Assert.Equal(ship + 40, gs.Player().Sprite.Position.X);
			Assert.True(gs.m_pause);

			// L and R together while paused quit to the menu, and the remaining bullets die.
			gs.Frames("L R");
			Assert.Equal(Step.Menu, gs.Step);
			Assert.Equal("sound/Top.mp3", gs.Bgm());
			Assert.All(gs.Under("bulletManager"), a => Assert.Equal(Actor.ActorStatus.Dead, a.Status));
			gs.Frames("");
			Assert.Contains("resources/Menu.png", gs.Shown());
		}

		[Fact]
		public void Scoreboard()
		{
			var gs = Play.Start();
			// Menu item 1 opens the scoreboard, which shows the current score, 0 here.
			gs.OpenMenuItem(1);
			Assert.Equal(Step.UI, gs.Step);
			Assert.True(Board(gs, 0));

			gs.Press("Back");
			Assert.Equal(Step.Menu, gs.Step);	// not to the title: the menu swallowed that Back
			Assert.False(gs.OnUI);
			Assert.Contains("resources/Menu.png", gs.Shown());

			gs.Frames("Back Enter", "");	// opened in the same frame, then hidden by the Back release
			Assert.Equal(Step.Menu, gs.Step);
			Assert.False(gs.OnUI);
			Assert.Contains("resources/Menu.png", gs.Shown());
		}

		static string[] Ranks(GameFrameworkSample gs)
		{
			// Rank labels are shown texts of one or two characters starting with a digit; the
			// saved scores in MyScore have three or four digits, so they are not counted.
			return gs.Shown().Where(t => t.Length <= 2 && char.IsDigit(t[0])).ToArray();
		}

		[Fact]
		public void MyScore()
		{
			var gs = Play.Start();
			// Ten saves of 100 to 1000 fill all ten slots.
			for (int i = 1; i <= 10; i++)
				new SaveScore(i * 100, SaveScore.SaveOrLoad.Save);	// ten games played
			gs.OpenMenuItem(2);
			Assert.Equal(Step.UI, gs.Step);
			var shown = gs.Shown();
			// Six rows fit the panel: ranks 1 to 6 are shown, with the highest score before the
			// next.
			Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Ranks(gs));
			Assert.True(System.Array.IndexOf(shown, "1000") < System.Array.IndexOf(shown, "900"));

			gs.Press("Down");
			Assert.DoesNotContain("1", Ranks(gs));
			Assert.Contains("8", Ranks(gs));
			gs.Press("Up");
			Assert.Contains("1", Ranks(gs));

			gs.Press("Back");
			Assert.Equal(Step.Menu, gs.Step);
			Assert.False(gs.OnUI);
		}

		[Fact]
		public void ScoresKept()
		{
			var gs = Play.Start();
			RunOutOfShips(gs);
			gs.Choose("Right");
			gs.Press("Enter");
			gs.Press("Enter");
			int score = gs.Score;

			// keepScores: true keeps the score file, so the score saved by the game above shows in
			// the list of saved scores.
			gs = Play.Start(keepScores: true);	// the program starts again
			gs.OpenMenuItem(2);
			Assert.Contains(score.ToString(), gs.Shown());
		}
	}
}
