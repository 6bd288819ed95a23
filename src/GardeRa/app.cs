/*
 * Actors for a side-scrolling shooter that run inside a GameFrameworkSample actor tree. Main
 * creates and runs the framework. Each GameActor keeps a reference to that shared object and an
 * optional sprite. The commander actors spawn enemies and bosses each frame into manager nodes
 * they find by name under gs.Root. Enemies and the boss look up the actor named "Player", aim
 * bullets at it and add them to bullet manager nodes. Moving actors advance only while gs.Step is
 * GamePlay or GameClear, and they mark themselves Dead when they leave the screen or run out of
 * HP. Static state links them: BossCommander.counter selects the boss phase and the bullet
 * behaviour, Global.enemyCommander sets spawn intervals, and Global.bossLife mirrors the boss's
 * HP.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.UI;
using Tutorial.Utility;

namespace GardeRa
{
	public class AppMain
	{
		/// <summary>
		/// The using block disposes the framework once Run returns, including when it returns by an
		/// exception.
		/// </summary>
		public static void Main(string[] args)
		{
			using (GameFrameworkSample f = new GameFrameworkSample())
			{
				f.Run(args);
			}
		}
	}
	/// <summary>
	/// Base class for every actor in the file, holding the shared game object and the sprite that
	/// subclasses create in their constructors.
	/// </summary>
	public class GameActor : Sce.PlayStation.Framework.Actor
	{
		/// <summary>
		/// Shared game object that gives access to the current step, the screen rectangle, the
		/// textures and the Root actor tree used for every Search and AddChild.
		/// </summary>
		protected GameFrameworkSample gs;
        /// <summary>
        /// Stays null unless a subclass constructor assigns it, so the commander actors draw
        /// nothing.
        /// </summary>
        protected SimpleSprite sprite;
        public SimpleSprite Sprite
        {
            get { return sprite; }
        }

		public GameActor(GameFrameworkSample gs, string name)
			: base(name)
		{
			this.gs = gs;
		}

		/// <summary>
		/// Draws the sprite only while the actor is in Action status, then hands off to the base
		/// Actor.Render.
		/// </summary>
		public override void Render()
		{
            if (sprite != null && this.Status == ActorStatus.Action) sprite.Render();
            base.Render();
		}
	}

    /// <summary>
    /// ボス本体
    /// </summary>
    public class Boss : GameActor
    {
        /// <summary>
        /// Pixels per frame, used for both the horizontal and the vertical bounce.
        /// </summary>
        private float speed = 2.0f;
        private bool moveLeft = true;
        private bool moveTop = true;
        /// <summary>
        /// Frames of gameplay since the boss appeared; firing starts after 100 and vertical
        /// movement after 1000.
        /// </summary>
        private int cnt;
        /// <summary>
        /// Frames counted since the last volley; it is compared with num to pace the volleys.
        /// </summary>
        private int bulletCnt;
        /// <summary>
        /// Toggles between 0 and 1 so that the ring pattern fires only on every other volley.
        /// </summary>
        private int circle;
        /// <summary>
        /// Not the boss's health, which lives on Sprite.HP, but a multiplier for the phase
        /// thresholds that is set from BossCommander.counter.
        /// </summary>
        private int HP = 0;
        /// <summary>
        /// Volley interval: a volley fires when bulletCnt reaches num, so num + 1 frames pass
        /// between volleys.
        /// </summary>
        public int num = 0;

        public Boss(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            // A centre of 0.5 makes Position the middle of the sprite, which the edge checks below
            // rely on.
            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            // Health is stored on the sprite, and Update reads it back for Global.bossLife and the
            // phase thresholds.
            Sprite.HP = HP;
            sprite.Position = position;
        }

        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                // Copied every frame so that code outside the actor tree can read the boss's
                // remaining health.
                Global.bossLife = Sprite.HP;
                //ボスの左右運動
                if (this.moveLeft == true)
                {
                    // The boss slides left until its centre reaches half the screen width, then
                    // right until its right edge meets the screen edge, so it paces across the
                    // right half at 2 px per frame.
                    if (sprite.Position.X > gs.rectScreen.Width / 2)
                    {
                        sprite.Position.X -= this.speed;
                    }
                    else
                    {
                        this.moveLeft = false;
                    }
                }
                else
                {
                    if (sprite.Position.X < gs.rectScreen.Width - sprite.Width/2)
                    {
                        sprite.Position.X += this.speed;
                    }
                    else
                    {
                        this.moveLeft = true;
                    }
                }
                //ボスの上下運動
                if (cnt > 1000)
                {
                    if (this.moveTop == true)
                    {
                        if (sprite.Position.Y > 0 + sprite.Height/2)
                        {
                            sprite.Position.Y -= this.speed;
                        }
                        else
                        {
                            this.moveTop = false;
                        }
                    }
                    else
                    {
                        if (sprite.Position.Y < gs.rectScreen.Height - sprite.Height/2)
                        {
                            sprite.Position.Y += this.speed;
                        }
                        else
                        {
                            this.moveTop = true;
                        }
                    }
                }
                // The boss phase sets the pacing: the first boss fires every 21 frames with
                // threshold multiplier 1, the second every 15 frames with multiplier 3.
                switch (BossCommander.counter)
                {
                    case 1:
                        num = 20;
                        HP = 1;
                        break;
                    case 2:
                        num = 14;
                        HP = 3;
                        break;
                }

                //ボスの弾幕
                if (cnt > 100)
                {
                    // With num = 20, bulletCnt rises 0..19 over 20 frames and fires on the 21st
                    // frame, where it is reset to 0.
                    if (this.bulletCnt == num)
                    {
                        // The aim vector runs from the boss to the player and is normalised, so
                        // BossBullet's speed alone sets the bullet speed.
                        GameActor player = (GameActor)gs.Root.Search("Player");
                        Vector2 direction;
                        direction.X = player.Sprite.Position.X - sprite.Position.X;
                        direction.Y = player.Sprite.Position.Y - sprite.Position.Y;
                        direction = direction.Normalize();
                        // The pattern escalates as health falls; for the second boss (HP
                        // multiplier 3) it fires one shot above 4500 HP, two shots above 1500 HP,
                        // and otherwise the ring.
                        if (Sprite.HP > 1500 * HP)
                        {
						    gs.Root.Search("bossBulletManager")
							    .AddChild(new BossBullet(gs, "bossBullet", gs.textureBossBullet, new Vector3(sprite.Position.X, sprite.Position.Y, 0.5f), direction));
                        }
                        else if (Sprite.HP > 500 * HP)
                        {
                            // The twin shots start a quarter of the sprite height above and below
                            // the centre and share one direction, so they fly in parallel.
                            gs.Root.Search("bossBulletManager")
                            .AddChild(new BossBullet(gs, "bossBullet", gs.textureBossBullet, new Vector3(sprite.Position.X, sprite.Position.Y - sprite.Height/4, 0.5f), direction));
                            gs.Root.Search("bossBulletManager")
                            .AddChild(new BossBullet(gs, "bossBullet", gs.textureBossBullet, new Vector3(sprite.Position.X, sprite.Position.Y + sprite.Height/4, 0.5f), direction));
                        }
                        else
                        {
                            // Because circle alternates, the ring appears on every second volley,
                            // for example every 42 frames when num is 20.
                            if (circle == 0)
                            {
                                circle++;
                                // Eight bullets at 0, 45, ..., 315 degrees form the ring; the
                                // final argument 2 becomes each bullet's HP, that is, how many
                                // edge bounces it survives.
                                for (int i = 0; i < 8; i++)
                                {
                                    gs.Root.Search("bossBullet2Manager")
                                    .AddChild(new BossBullet2(gs, "bossBullet2", gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.4f), i * 360 / 8, 2));
                                }
                            }
                            else { circle--; }                        
                        }
                        this.bulletCnt = 0;
                    }
                    else
                    {
                        bulletCnt++;
                    }
                }
                // Counts only frames in GamePlay or GameClear, so the firing and vertical-motion
                // delays pause whenever the step is different.
                ++cnt;
            }
            base.Update();
        }
    }

    /// <summary>
    /// ボス弾
    /// </summary>
    public class BossBullet : GameActor
    {
        /// <summary>
        /// Shared by all BossBullet instances; it is appended to the name so that each bullet gets
        /// a distinct name such as bossBullet0 or bossBullet1.
        /// </summary>
        private static int idNum = 0;
        /// <summary>
        /// Frame counter for the stop-and-go cycle used in boss phase 2.
        /// </summary>
        private int cnt = 0;
        /// <summary>
        /// Per-frame velocity, the normalised aim vector multiplied by speed, with Z kept at 0 so
        /// that depth never changes.
        /// </summary>
        private Vector3 direction;
        private Vector2 playerPosition;
        private int largeCnt = 1;
        private bool stop = false;
        private float speed = 6.0f;
        
        public BossBullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, Vector2 direction)
			: base(gs, name)
		{
			base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            ++idNum;

            // For example, an aim of (0.6, -0.8) becomes a step of (3.6, -4.8) pixels per frame.
            this.direction.X = direction.X * this.speed;
            this.direction.Y = direction.Y * this.speed;
            this.direction.Z = 0;
        
			sprite.Position = position;
            playerPosition = direction * largeCnt;
        }

        //ボスの弾の移動、描画処理
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                // Phase 1 bullets move every frame. Phase 2 bullets stand still for 61 updates,
                // counting their first one, then move for 239 updates, repeating every 300
                // updates.
                switch (BossCommander.counter)
                {
                    case 1:     //弾が出続ける
                        sprite.Position += direction; 
                    break;
                    case 2:     //弾の発射停止
                        // While stopped, the bullet waits until cnt reaches 60, then clears stop
                        // and resets cnt without moving on that frame.
                        if (stop == true)
                        {
                            if (cnt % 60 == 0)
                            {
                                stop = false;
                                cnt = 0;
                            }
                        }
                        else
                        {
                            // While moving, the bullet steps on every frame until cnt reaches a
                            // multiple of 240; when cnt is 0 on a bullet's first update, it stops
                            // immediately.
                            if (cnt % 240 != 0)
                            {
                                sprite.Position += direction;
                            }
                            else
                            {
                                cnt = 0;
                                stop = true;
                            }
                        }
                        cnt++;
                    break;
                }
                //画面外にでたら削除
                if (sprite.Position.X < -sprite.Width || sprite.Position.Y < -sprite.Height ||
                    gs.rectScreen.Width + sprite.Width < sprite.Position.X || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
                {
                    // A bullet dies only once it is more than one sprite size past an edge, so it
                    // vanishes fully off screen.
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                    largeCnt = 0;
                }
                else
                {
                    largeCnt++;
                }
                ++cirCnt;
            }
            base.Update();
       }
        private static int cirCnt = 0;
    }
    /// <summary>
    /// ボスの円弾
    /// </summary>
    public class BossBullet2 : GameActor
    {
        // ID番号（個別に番号を付ける。何発撃たれても被らないようにする）
        private static int idNum = 0;

        /// <summary>
        /// Unit direction computed from the angle passed in; each axis is negated separately when
        /// the bullet bounces.
        /// </summary>
        private Vector2 trans;

        private float speed = 6.0f;

        /// <summary>
        /// The direction parameter is an angle in degrees, and HP is the number of bounces allowed
        /// before the bullet is removed.
        /// </summary>
        public BossBullet2(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, float direction, int HP)
			: base(gs, name)
		{
			base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

			sprite.Position = position;

            this.Sprite.HP = HP;

            // Converts degrees to radians; for example, 90 degrees gives (0, 1), a step toward
            // larger Y.
            trans.X = FMath.Cos(direction / 180.0f * FMath.PI);
            trans.Y = FMath.Sin(direction / 180.0f * FMath.PI);

			++idNum;
        }

        //最初から決められた弾の移動をする
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                sprite.Position.X += trans.X*speed;
                sprite.Position.Y += trans.Y*speed;

                // Past the left or right limit the X motion reverses and one HP is lost; because a
                // step back undoes the step that crossed, the bullet returns inside on the next
                // frame.
                if (sprite.Position.X < -sprite.Width || gs.rectScreen.Width + sprite.Width < sprite.Position.X)
                {
                    trans.X *= -1;
                    Sprite.HP -= 1;
                }
                // The same rule applies on Y; in a corner both axes flip in one frame and cost 2
                // HP, which ends a ring bullet at once.
                if (sprite.Position.Y < -sprite.Height || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
                {
                    trans.Y *= -1;
                    Sprite.HP -= 1;
                }
                if (Sprite.HP <= 0)
                {
                    //HPが0になったら削除
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                }
            }
            base.Update();
        }
    }

    /// <summary>
    /// 中ボス、ボス出現コマンダー
    /// </summary>
    public class BossCommander : GameActor
    {
        /// <summary>
        /// Boss phase shared through the class: 0 before any boss, 1 after the first spawns and 2
        /// after the second; Boss and BossBullet read it.
        /// </summary>
        public static int counter = 0;

        public BossCommander(GameFrameworkSample gs, string name)
            : base(gs, name)
        {
        }

        /// <summary>
        /// Each branch runs once, because it requires a specific counter value and then increments
        /// counter.
        /// </summary>
        public override void Update()
        {
            // The first boss appears once the score reaches the difficulty's threshold while
            // bossNum is First.
            if (gs.Step == GameFrameworkSample.StepType.GamePlay && gs.Score >= gs.dif.boss1CommF && counter == 0 && gs.bossNum == GameFrameworkSample.BossNum.First)
            {
                new SetBgm(gs, GameFrameworkSample.Bgms.Boss);
                // A larger Global.enemyCommander makes EnemyCommander spawn less often, so regular
                // enemies thin out to half their rate while the boss is active.
                Global.enemyCommander = gs.dif.enemyCommF * 2;
                Vector3 position;
                // The boss starts 32 px past the right edge at mid-height and slides into view
                // through its own leftward motion.
                position.X = gs.rectScreen.Width + 32;
                position.Y = gs.rectScreen.Height/2;
                position.Z = 0.2f;
                gs.Root.Search("bossManager").AddChild(new Boss(gs, "boss", gs.textureBoss, position, gs.dif.boss1HPF));
                // The life bar sits 5 px above the bottom edge and gets the same maximum HP as the
                // boss.
                gs.Root.Search("lifeBarManager").AddChild(new LifeBar(gs, "lifeBar", gs.textureLifeBar, new Vector3(0, (gs.rectScreen.Height - 5), 0.2f), gs.dif.boss1HPF));
                ++counter;
            }
            if (gs.Step == GameFrameworkSample.StepType.GamePlay && gs.Score >= gs.dif.boss2CommF && counter == 1 && gs.bossNum == GameFrameworkSample.BossNum.Second)
            {
                new SetBgm(gs, GameFrameworkSample.Bgms.Boss);
                // For the second boss the spawn interval is four times the base, making regular
                // enemies rarer still.
                Global.enemyCommander = gs.dif.enemyCommF * 4;
                Vector3 position;
                position.X = gs.rectScreen.Width + 32;
                position.Y = gs.rectScreen.Height / 2;
                position.Z = 0.2f;
                gs.Root.Search("bossManager").AddChild(new Boss(gs, "boss", gs.textureBoss, position, gs.dif.boss2HPF));
                gs.Root.Search("lifeBarManager").AddChild(new LifeBar(gs, "lifeBar", gs.textureLifeBar, new Vector3(0, (gs.rectScreen.Height - 5), 0.2f), gs.dif.boss2HPF));
                ++counter;
            }
            base.Update();
        }
    }

    /// <summary>
    /// 敵キャラクター
    /// </summary>
	public class Enemy : GameActor
	{
        /// <summary>
        /// Pixels per frame of leftward drift.
        /// </summary>
        private float speed = 4.0f;

        private int cnt = 0;

        // ID番号（個別に番号を付ける、個別に番号を付ける。何体出ても被らないようにする）
        private static int idNum = 0;

        public Enemy(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
		{
			// A shared static counter makes each enemy's name unique across all Enemy instances.
			base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

            Sprite.HP = HP;

			++idNum;

			sprite.Position = position;
		}

        /// <summary>
        /// 敵キャラクターの移動、描画処理
        /// </summary>
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                sprite.Position.X -= this.speed;

                // The check uses the sprite centre, so the enemy is removed when half of it has
                // left the left edge.
                if (sprite.Position.X < 0)
                {
                    //敵が画面外に出たら削除する（左上が0,0）
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                }

                // Because cnt starts at 0, an enemy fires on its first update and then every
                // enemyBF frames.
                if (cnt % gs.dif.enemyBF == 0)
                {
                    // The player actor is looked up by name on each shot, and the shot is aimed at
                    // its current position.
                    GameActor player = (GameActor)gs.Root.Search("Player");
                    Vector2 direction;
                    direction.X = player.Sprite.Position.X - sprite.Position.X;
                    direction.Y = player.Sprite.Position.Y - sprite.Position.Y;
                    direction = direction.Normalize();
                    gs.Root.Search("enemyBulletManager")
                    .AddChild(new EnemyBullet(gs, "enemyBullet", gs.textureEnemyBullet, new Vector3(sprite.Position.X, sprite.Position.Y, 0.5f), direction));
                }
                ++cnt;
            }
            base.Update();
        }
	}

    /// <summary>
    /// 敵キャラクター2
    /// </summary>
    public class Enemy2 : GameActor
    {

        private int cnt = 0;
        /// <summary>
        /// True when the enemy spawned above the bottom edge; it selects the arc centred on the top
        /// corner, otherwise the one centred on the bottom corner.
        /// </summary>
        private bool fromTop;   // 出てきた側（上か下か）の弧を飛ぶ

        // ID番号（個別に番号を付ける、個別に番号を付ける。何体出ても被らないようにする）
        private static int idNum = 0;

        public Enemy2(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

            Sprite.HP = HP;

            ++idNum;

            sprite.Position = position;
            // Only the side is taken from the spawn Y; the first Update replaces both coordinates
            // with points on the arc.
            fromTop = position.Y < gs.rectScreen.Height;
        }

        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                // The position follows a circle of radius 304 centred on the right screen corner,
                // with cnt taken as degrees; at cnt 0, X is 304 px left of the right edge, and at
                // 90 it reaches the edge.
                sprite.Position.X = gs.rectScreen.Width -
                    (float)(304 * Math.Cos(Math.PI / 180 * cnt % 360));
                if (fromTop == false)
                {
                    // The bottom arc starts at Y = Height and rises to Height - 304 at 90 degrees;
                    // the top arc starts at Y = 0 and descends to 304.
                    sprite.Position.Y = gs.rectScreen.Height -
                        (float)(304 * Math.Sin(Math.PI / 180 * cnt % 360));
                }
                else
                {
                    sprite.Position.Y = 
                        (float)(304 * Math.Sin(Math.PI / 180 * cnt % 360));
                }
                // Once the angle passes 90 degrees the arc carries the enemy right, and it dies
                // after X exceeds the right edge by one sprite width.
                if (sprite.Position.Y < 0 || sprite.Position.Y > gs.rectScreen.Height + sprite.Height ||
                    sprite.Position.X > gs.rectScreen.Width + sprite.Width)
                {
                    //敵が画面外に出たら削除する（左上が0,0）
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                }

                // Like Enemy, this enemy fires on its first update and then every enemy2BF frames,
                // aimed at the player's current position.
                if (cnt % gs.dif.enemy2BF == 0)
                {
                    GameActor player = (GameActor)gs.Root.Search("Player");
                    Vector2 direction;
                    direction.X = player.Sprite.Position.X - sprite.Position.X;
                    direction.Y = player.Sprite.Position.Y - sprite.Position.Y;
                    direction = direction.Normalize();
                    gs.Root.Search("enemy2BulletManager").AddChild
                        (new Enemy2Bullet(gs, "enemy2Bullet", gs.textureEnemy2Bullet, 
                        new Vector3(sprite.Position.X, sprite.Position.Y, 0.5f), direction));
                }
                ++cnt;
            }
            base.Update();
        }
    }

    /// <summary>
    /// 敵２弾
    /// </summary>
    public class Enemy2Bullet : GameActor
    {
        // ID番号（個別に番号を付ける。何発撃たれても被らないようにする）
        private static int idNum = 0;

        /// <summary>
        /// Per-frame velocity, the aim direction multiplied by speed.
        /// </summary>
        private Vector3 direction;

        private float speed = 6.0f;

        public Enemy2Bullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, Vector2 direction)
            : base(gs, name)
        {
            base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

            ++idNum;

            this.direction.X = direction.X * this.speed;
            this.direction.Y = direction.Y * this.speed;
            this.direction.Z = 0;

            sprite.Position = position;
        }

        //敵から発射された弾の移動、描画処理
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                // Moves in a straight line and is removed once it is more than one sprite size
                // beyond any edge.
                sprite.Position += direction;
                //画面外にでたら削除
                if (sprite.Position.X < -sprite.Width || sprite.Position.Y < -sprite.Height ||
                    gs.rectScreen.Width + sprite.Width < sprite.Position.X || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
                {
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                }
            }
            base.Update();
        }
    }

    /// <summary>
    /// 敵２コマンダー
    /// </summary>
    public class Enemy2Commander : GameActor
    {
        /// <summary>
        /// Alternates the spawn side across all Enemy2Commander instances; it is static, so it
        /// persists between spawns.
        /// </summary>
        public static bool FromTop = false;

        public Enemy2Commander(GameFrameworkSample gs, string name)
            : base(gs, name)
        {
        }

        public override void Update()
        {
            // The check that enemyCommander is positive guards the modulo against zero; the factor
            // of 3 makes these enemies spawn a third as often as EnemyCommander's, and only from a
            // score of 1000.
            if (gs.Step == GameFrameworkSample.StepType.GamePlay && gs.GameCounter >= 60 &&
                Global.enemyCommander > 0 && gs.appCounter % (Global.enemyCommander * 3) == 0
                && gs.Score >= 1000)
            {
                Vector3 position;
                position.X = gs.rectScreen.Width + 32;
                if (FromTop == false)
                {
                    // Spawning 32 px below the bottom edge makes Enemy2 take the bottom arc; the
                    // next spawn at Y = 0 takes the top arc.
                    position.Y = gs.rectScreen.Height + 32;
                    FromTop = true;
                }
                else
                {
                    position.Y = 0;
                    FromTop = false;
                }
                position.Z = 0.2f;
                // Every Enemy2 starts with a fixed 30 HP, unlike Enemy, whose HP comes from the
                // difficulty settings.
                gs.Root.Search("enemy2Manager").AddChild(new Enemy2(gs, "enemy2", gs.textureEnemy2, position, 30));
            }
            base.Update();
        }
    }

    /// <summary>
    /// 敵の弾
    /// </summary>
    public class EnemyBullet : GameActor
    {
        // ID番号（個別に番号を付ける。何発撃たれても被らないようにする）
        private static int idNum = 0;
        
        /// <summary>
        /// Per-frame velocity set once from the normalised aim and speed, so the bullet flies
        /// straight.
        /// </summary>
        private Vector3 direction;

        private float speed = 6.0f;

        public EnemyBullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, Vector2 direction)
            : base(gs, name)
		{
			base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

			++idNum;

            this.direction.X = direction.X * this.speed;
            this.direction.Y = direction.Y * this.speed;
            this.direction.Z = 0;

			sprite.Position = position;
        }

        //敵から発射された弾の移動、描画処理
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                sprite.Position += direction;
                //画面外にでたら削除
                if (sprite.Position.X < -sprite.Width || sprite.Position.Y < -sprite.Height ||
                    gs.rectScreen.Width + sprite.Width < sprite.Position.X || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
                {
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                }
            }
            base.Update();
        }
    }

    /// <summary>
    /// 敵コマンダー
    /// </summary>
    public class EnemyCommander : GameActor
    {
        public EnemyCommander(GameFrameworkSample gs, string name)
            : base(gs, name)
        {
        }

        public override void Update()
        {
            // One enemy spawns when appCounter is a multiple of Global.enemyCommander; for
            // example, an interval of 60 gives one per 60 ticks, and 120 after the first boss
            // appears.
            if (gs.Step == GameFrameworkSample.StepType.GamePlay && gs.GameCounter >= 60 &&
                Global.enemyCommander > 0 && gs.appCounter % Global.enemyCommander == 0)
            {
                Vector3 position;
                position.X = gs.rectScreen.Width + 32;
                // Y is random in [0, Height) and truncated to a whole pixel, while X starts 32 px
                // past the right edge.
                position.Y = (int)(gs.rectScreen.Height * gs.rand.NextDouble());
                position.Z = 0.2f;
                gs.Root.Search("enemyManager").AddChild(new Enemy(gs, "enemy", gs.textureEnemy, position, gs.dif.enemyHPF));
            }
            base.Update();
        }
    }

    /// <summary>
    /// アイテム
    /// </summary>
    public class Item : GameActor
    {
        /// <summary>
        /// Items drift left at half an enemy's speed.
        /// </summary>
        private float speed = 2.0f; //アイテムのスピード

        private static int idNum = 0;   //アイテムの数カウント

        //コンストラクタ
        public Item(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position)
            : base(gs, name)
        {
            // The static counter gives each item a distinct name.
            base.Name = name + idNum.ToString();

            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

            ++idNum;

            sprite.Position = position;
        }

        //更新
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                //移動、左方向に移動
                sprite.Position.X -= this.speed;

                //画面外処理
                if (sprite.Position.X < 0)
                {
                    this.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                }
            }
            base.Update();
        }
    }
}
