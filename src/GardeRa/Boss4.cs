/*
 * Runs the last boss fight. A commander spawns Boss4 and its life bar once. Each frame Boss4 picks
 * one of five phases from its HP, moves, and adds bullets, child ships, plasma and lasers to
 * managers it finds with gs.Root.Search. Boss4Bullet reads the static Boss4.pattern every frame,
 * so live bullets change behaviour when the phase changes. Static Complete, ChildDead, laserDead
 * and Global.deadCou carry state between boss, bullets and children. Nothing moves, spawns or
 * counts outside the GamePlay and GameClear steps.
 */
using System;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Framework;
using Tutorial.Utility;

namespace GardeRa
{
    /// <summary>
    /// The last boss. Each Update maps HP to a Pattern, moves relative to the player, then runs
    /// that pattern's spawn schedule. Every timer is cnt modulo a frame count, so an interval such
    /// as 60 * 120 is counted in Update calls since the boss was created, not since the phase
    /// began.
    /// </summary>
    public class Boss4 : GameActor
    {
        /// <summary>
        /// Frames counted only during GamePlay or GameClear; every spawn interval below is a
        /// multiple of this.
        /// </summary>
        private int cnt;
        /// <summary>
        /// Star edge being drawn in the First phase, 0 to 4; wraps to 0 after the fifth edge.
        /// </summary>
        private int coorCou;
        /// <summary>
        /// Index into starC of the next star bullet; reaching 10 moves on to the next edge.
        /// </summary>
        private int vor1;
        /// <summary>
        /// Static so every Boss4Bullet can switch on the boss's current phase; rewritten on each
        /// boss Update.
        /// </summary>
        public static Pattern pattern;
        private int speed = 2;
        /// <summary>
        /// Two launch angles in degrees, passed as HP to Boss4Bullet in Third and Fifth; each
        /// sweeps between 130 and 235 in steps of 5.
        /// </summary>
        private int[] vor3 = new int[] { 130, 230 };
        /// <summary>
        /// Lets the bullet purge on entering Second run only once.
        /// </summary>
        private int check = 0;
        /// <summary>
        /// Y of the next horizontal bullet row in Second.
        /// </summary>
        private float vor2 = 0.0f;
        /// <summary>
        /// Sweep direction for each vor3 entry: true adds 5, false subtracts 5.
        /// </summary>
        private bool[] moveDown = new bool[] { true, false };
        /// <summary>
        /// Star vertices fixed in the constructor; visiting 0, 1, 2, 3, 4 and back to 0 traces a
        /// five-pointed star.
        /// </summary>
        private Vector2[] starV = new Vector2[5];
        /// <summary>
        /// Ten evenly spaced points on the current edge, the start vertex included and the end
        /// vertex left out, because it starts the next edge.
        /// </summary>
        private Vector2[] starC = new Vector2[10];

        /// <summary>
        /// Set once all 50 bullets of a star are placed, which stops star spawning; star bullets
        /// clear it again on every fiftieth death.
        /// </summary>
        public static bool Complete = false;
        /// <summary>
        /// True while no child pair is alive. Spawning a pair clears it, and either child reaching
        /// 0 HP sets it again.
        /// </summary>
        public static bool ChildDead = true;
        /// <summary>
        /// RGBA tints. Fourth-phase bullets cycle through all seven entries by their own frame
        /// count; Fifth-phase bullets switch to index 6.
        /// </summary>
        public static Vector4[] bulletColor = new Vector4[]
        {
            new Vector4(0.5f, 0.5f, 1.0f, 1.0f),
            new Vector4(0.0f, 1.0f, 0.0f, 1.0f),
            new Vector4(1.0f, 1.0f, 0.0f, 1.0f),
            new Vector4(1.0f, 0.5f, 0.0f, 1.0f),
            new Vector4(1.0f, 0.0f, 0.0f, 1.0f),
            new Vector4(1.0f, 1.0f, 1.0f, 1.0f),
            new Vector4(0.0f, 0.0f, 0.0f, 0.0f)
        };

        /// <summary>
        /// Chosen in Update by HP bands: above 40000, 30000, 20000 and 10000, with Fifth for
        /// anything lower.
        /// </summary>
        public enum Pattern
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
        }

        /// <summary>
        /// HP goes to Sprite.HP, which Update compares with the phase thresholds. The star is built
        /// here from the spawn position, so it stays put however the boss moves later.
        /// </summary>
        public Boss4(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            // 4ボスの生成

            // 画像
            sprite = new SimpleSprite(gs.Graphics, textrue);
            // 中心座標
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            Sprite.HP = HP;

            // 座標設定
            sprite.Position = position;

            // Top vertex sits at the screen's centre X, 150 pixels above the spawn Y. When the
            // commander spawns the boss at half height, that is H/2 - 150.
            starV[0] = new Vector2(gs.rectScreen.Width / 2.0f, Sprite.Position.Y - 150.0f);
            // Vertices 1 and 4 share the lowest Y and 2 and 3 share the middle Y, mirrored about
            // the top vertex's X.
            starV[1] = new Vector2(starV[0].X - 88.2f, starV[0].Y + 271.35f);
            starV[2] = new Vector2(starV[0].X + 142.65f, starV[0].Y + 103.65f);
            starV[3] = new Vector2(starV[0].X - 142.65f, starV[0].Y + 103.65f);
            starV[4] = new Vector2(starV[0].X + 88.2f, starV[0].Y + 271.35f);
            
        }

        public override void Update()
        {
            // Outside these two steps the boss neither moves, spawns nor advances cnt, but
            // base.Update still runs.
            if (gs.Step == GameFrameworkSample.StepType.GamePlay
            || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                // Publishes the current HP every frame through Global.bossLife.
                Global.bossLife = Sprite.HP;
                // Example: HP 35000 fails > 40000 and passes > 30000, so the phase is Second.
                if (Sprite.HP > 40000)
                    pattern = Pattern.First;
                else if (Sprite.HP > 30000)
                {
                    pattern = Pattern.Second;
                    // On the first Second frame every active Boss4Bullet is killed. Star bullets
                    // carry HP 0, which matches no Second case, so they would otherwise stay in
                    // place. The foreach casts each child to Boss4Bullet, so any other child type
                    // in this manager would throw InvalidCastException.
                    if (check == 0)
                    {
                        Actor bossBullet4Manager = gs.Root.Search("bossBullet4Manager");
                        foreach (Boss4Bullet bullet in bossBullet4Manager.Children)
                        {
                            if (bullet.Status == ActorStatus.Action)
                                bullet.Status = ActorStatus.Dead;
                        }
                        check++;
                    }
                }
                else if (Sprite.HP > 20000)
                    pattern = Pattern.Third;
                else if (Sprite.HP > 10000)
                    pattern = Pattern.Fourth;
                else
                    pattern = Pattern.Fifth;

                // Looked up by name every frame. Its position is read without a null check, so a
                // Player actor must exist.
                GameActor player = (GameActor)gs.Root.Search("Player");
                // Second: chase the player on both axes with a 2-pixel dead band. The boss stays
                // above the bottom, below half a sprite from the top, a sprite width from the
                // right edge, and right of 3/7 of the screen width.
                if (pattern == Pattern.Second)
                {
                    if (Math.Abs(player.Sprite.Position.Y - Sprite.Position.Y) > 2.0f)
                    {
                        if (player.Sprite.Position.Y >= Sprite.Position.Y && Sprite.Position.Y + speed < (gs.rectScreen.Height - (Sprite.Height / 2.0f)))
                            Sprite.Position.Y += speed;
                        else if (player.Sprite.Position.Y < Sprite.Position.Y && Sprite.Position.Y >= (sprite.Height) / 2.0f)
                            Sprite.Position.Y -= speed;
                    }
                    if (Math.Abs(player.Sprite.Position.X - Sprite.Position.X) > 2.0f)
                    {
                        if (player.Sprite.Position.X >= Sprite.Position.X && Sprite.Position.X + speed < (gs.rectScreen.Width - (Sprite.Width)))
                            Sprite.Position.X += speed;
                        else if (player.Sprite.Position.X < Sprite.Position.X && Sprite.Position.X >= gs.rectScreen.Width / 7.0f * 3)
                            Sprite.Position.X -= speed;
                    }
                        
                }
                else if (pattern == Pattern.First && Sprite.Position.X >= gs.rectScreen.Width / 2.0f)
                    Sprite.Position.X -= speed;
                else if (pattern != Pattern.First)
                {
                    if (Math.Abs(player.Sprite.Position.Y - Sprite.Position.Y) > 2.0f)
                    {
                        if (player.Sprite.Position.Y >= Sprite.Position.Y && Sprite.Position.Y + speed < (gs.rectScreen.Height - (Sprite.Height / 2.0f)))
                            Sprite.Position.Y += speed;
                        else if (player.Sprite.Position.Y < Sprite.Position.Y && Sprite.Position.Y >= (sprite.Height) / 2.0f)
                            Sprite.Position.Y -= speed;
                    }
                    if (Math.Abs(player.Sprite.Position.X - Sprite.Position.X) > 2.0f)
                    {
                        if (player.Sprite.Position.X >= Sprite.Position.X && Sprite.Position.X + speed < (gs.rectScreen.Width - (Sprite.Width)))
                            Sprite.Position.X += speed;
                        else if (player.Sprite.Position.X < Sprite.Position.X && Sprite.Position.X >= gs.rectScreen.Width / 7.0f * 5)
                            Sprite.Position.X -= speed;
                        else if (Sprite.Position.X + speed < gs.rectScreen.Width / 7.0f * 5)
                            Sprite.Position.X += speed;
                    }

                }
                

                switch (pattern)
                {
                    case Pattern.First:

                        // Star drawing and child spawning in First wait until the boss has reached
                        // the centre line.
                        if (Sprite.Position.X <= gs.rectScreen.Width / 2.0f)
                        {
                            // Fills starC with the ten points of edge coorCou. Math.Abs drops the
                            // sign, so each case sets its own direction. Example for edge 0 at i =
                            // 5: X = starV[0].X - 44.1 and Y = starV[0].Y + 135.675, halfway to
                            // vertex 1.
                            switch (coorCou)
                            {
                                case 0: // 1点目
                                    for (int i = 0; i < 10; i++)
                                    {
                                        starC[i].X = starV[0].X - Math.Abs(((starV[0].X - starV[1].X) / 10.0f) * i);
                                        starC[i].Y = starV[0].Y + Math.Abs(((starV[0].Y - starV[1].Y) / 10.0f) * i);
                                    }
                                    break;
                                case 1: // 2点目
                                    for (int i = 0; i < 10; i++)
                                    {
                                        starC[i].X = starV[1].X + Math.Abs(((starV[1].X - starV[2].X) / 10.0f) * i);
                                        starC[i].Y = starV[1].Y - Math.Abs(((starV[1].Y - starV[2].Y) / 10.0f) * i);
                                    }
                                    break;
                                case 2: // 3点目
                                    for (int i = 0; i < 10; i++)
                                    {
                                        starC[i].X = starV[2].X - Math.Abs(((starV[2].X - starV[3].X) / 10.0f) * i);
                                        // Edge 2 is horizontal because vertices 2 and 3 share the
                                        // same Y.
                                        starC[i].Y = starV[2].Y;
                                    }
                                    break;
                                case 3: // 4点目
                                    for (int i = 0; i < 10; i++)
                                    {
                                        starC[i].X = starV[3].X + Math.Abs(((starV[3].X - starV[4].X) / 10.0f) * i);
                                        starC[i].Y = starV[3].Y + Math.Abs(((starV[3].Y - starV[4].Y) / 10.0f) * i);
                                    }
                                    break;
                                case 4: // 5点目
                                    for (int i = 0; i < 10; i++)
                                    {
                                        starC[i].X = starV[4].X - Math.Abs(((starV[4].X - starV[0].X) / 10.0f) * i);
                                        starC[i].Y = starV[4].Y - Math.Abs(((starV[4].Y - starV[0].Y) / 10.0f) * i);
                                    }
                                    break;
                            }
                            // One bullet every 3 frames, so an edge takes 30 frames and a star
                            // 150. The bullets get HP 0 and sit still until Complete releases
                            // them.
                            if (cnt % 3 == 0 && !Complete)
                            {
                                gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBossBullet, new Vector3(starC[vor1].X, starC[vor1].Y, 0.5f), 0));
                                vor1++;
                            }
                            // A child pair appears only on a multiple of 7200 frames, while no
                            // pair is alive and HP is below 45000. Both enter from beyond the
                            // right edge, at a quarter and three quarters of the screen height,
                            // each with 900 HP.
                            if (cnt % (60 * 120) == 0 && ChildDead && Sprite.HP < 45000)
                            {
                                gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f, 0.2f), 900));
                                gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f * 3, 0.2f), 900));
                                ChildDead = false;
                            }
                                
                        }
                        // Runs outside the position test, but vor1 only grows while bullets are
                        // being placed.
                        if (vor1 == 10)
                        { // １０個飛ばしたら
                            coorCou++; // 座標変換
                            vor1 = 0; // 個数初期化
                        }
                        // Five edges finish the star. Complete then halts placement until the
                        // bullets reset it.
                        if (coorCou == 5)
                        { // ５つの点をクリアしたら
                            coorCou = 0;
                            Complete = true;
                        }
                        break;

                    case Pattern.Second:
                        // Every 6 frames a row bullet starts at the left edge with HP 1, which
                        // Boss4Bullet reads as "move right".
                        if (cnt % 6 == 0)
                        {
                            gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBoss4Bullet, new Vector3(0, vor2, 0.5f), 1));
                            // Rows step down by a tenth of the height H. Landing exactly on H
                            // restarts at half a step, H/20, so the next sweep falls between the
                            // previous rows. Overshooting H restarts at 0.
                            vor2 += gs.rectScreen.Height / 10.0f;

                            if (vor2 == gs.rectScreen.Height)
                                vor2 = gs.rectScreen.Height / 20.0f;
                            else if (vor2 >= gs.rectScreen.Height)
                                vor2 = 0;
                        }

                        // Every 20 frames a normal bullet is aimed at the player's position at
                        // that moment.
                        if (cnt % 20 == 0)
                        {
                            Vector2 direction;

                            direction.X = player.Sprite.Position.X - sprite.Position.X;
                            direction.Y = player.Sprite.Position.Y - sprite.Position.Y;

                            direction = direction.Normalize();
                            gs.Root.Search("enemyBulletManager").AddChild(new EnemyBullet(gs, "enemyBullet", gs.textureEnemyBullet, new Vector3(sprite.Position.X, sprite.Position.Y, 0.5f), direction));
                        }
                        break;

                    case Pattern.Third:
                        // Every 6 frames two bouncing bullets leave the boss at angles vor3[0] and
                        // vor3[1]. Their cosine is negative between 130 and 235 degrees, so they
                        // start out moving left.
                        if (cnt % 6 == 0)
                        {
                            gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBoss4Bullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor3[0]));
                            gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBoss4Bullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor3[1]));
                            if (moveDown[0])
                                vor3[0] += 5;
                            else
                                vor3[0] -= 5;
                            if (moveDown[1])
                                vor3[1] += 5;
                            else
                                vor3[1] -= 5;

                            // Trace for vor3[0]: 130, 135, ... 235 turns it down, and back at 130
                            // it turns up. vor3[1] starts at 230 going down, so the two angles
                            // sweep in opposite directions.
                            if (vor3[0] == 235)
                                moveDown[0] = false;
                            else if (vor3[0] == 130)
                                moveDown[0] = true;

                            if (vor3[1] == 235)
                                moveDown[1] = false;
                            else if (vor3[1] == 130)
                                moveDown[1] = true;
                        }
                        // Same child pair as in First, without the HP condition.
                        if (cnt % (60 * 120) == 0 && ChildDead)
                        {
                            gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f, 0.2f), 900));
                            gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f * 3, 0.2f), 900));
                            ChildDead = false;
                        }
                        break;

                    case Pattern.Fourth:
                        // Every 600 frames a plasma appears at the player's current position.
                        if (cnt % 600 == 0)
                        {
                            gs.Root.Search("plasmaManager").AddChild(new BossPlasma(gs, "bossPlasma", gs.texturePlasma, new Vector3(player.Sprite.Position.X, player.Sprite.Position.Y, 0.7f), 150));
                        }
                        // Homing bullet with HP 200, which Boss4Bullet spends one per frame as its
                        // lifetime.
                        if (cnt % 20 == 0)
                                gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBoss4Bullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), 200));

                        // From Fourth on, the child pair interval halves to 3600 frames.
                        if (cnt % (60 * 60) == 0 && ChildDead)
                        {
                            gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f, 0.2f), 900));
                            gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f * 3, 0.2f), 900));
                            ChildDead = false;
                        }

                        // Every 800 frames a laser at the player's Y, but only once HP is below
                        // 13000.
                        if (cnt % 800 == 0 && Sprite.HP < 13000)
                        {
                            gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser, new Vector3(0, player.Sprite.Position.Y, 0.7f), 150));
                        }
                        break;

                    case Pattern.Fifth:
                        if (cnt % (60 * 60) == 0 && ChildDead)
                        {
                            gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f, 0.2f), 900));
                            gs.Root.Search("boss4ChildManager").AddChild(new Boss4Child(gs, "boss4Child", gs.textureBoss4Child, new Vector3(gs.rectScreen.Width + (gs.textureBoss4Child.Width / 2.0f), gs.rectScreen.Height / 4.0f * 3, 0.2f), 900));
                            ChildDead = false;
                        }


                        // Same angle sweep as Third but every 20 frames; the Fifth bullet case
                        // flies them straight, without bouncing.
                        if (cnt % 20 == 0)
                        {
                            gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBoss4Bullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor3[0]));
                            gs.Root.Search("bossBullet4Manager").AddChild(new Boss4Bullet(gs, "bossBullet4", gs.textureBoss4Bullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor3[1]));
                            if (moveDown[0])
                                vor3[0] += 5;
                            else
                                vor3[0] -= 5;
                            if (moveDown[1])
                                vor3[1] += 5;
                            else
                                vor3[1] -= 5;

                            if (vor3[0] == 235)
                                moveDown[0] = false;
                            else if (vor3[0] == 130)
                                moveDown[0] = true;

                            if (vor3[1] == 235)
                                moveDown[1] = false;
                            else if (vor3[1] == 130)
                                moveDown[1] = true;
                        }
                        break;
                }

                // ボスの動き終わり!!
                cnt++;
            }
            base.Update();
        }
    }

    /// <summary>
    /// Bullet whose movement rule is picked each frame from Boss4.pattern, not from the phase it
    /// was spawned in. Its HP acts as a kind in Second, a lifetime in Fourth, and a launch angle
    /// turned into trans by the constructor.
    /// </summary>
    public class Boss4Bullet : GameActor
    {
        /// <summary>
        /// Shared by all instances to give each bullet its own Name suffix.
        /// </summary>
        private static int idNum = 0;
        /// <summary>
        /// Frames this bullet has updated; drives the Fourth-phase colour cycle.
        /// </summary>
        private int cnt;
        private Vector2 direction;
        private int bornCou = 0;
        /// <summary>
        /// Unit direction from the HP angle; bounces in Third flip its components.
        /// </summary>
        private Vector2 trans;

        /// <summary>
        /// Allows only one Fifth-phase laser at a time; cleared here when one is fired.
        /// </summary>
        public static bool laserDead = true;

        public Boss4Bullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            // 弾の生成

            // 識別名をつける
            Name = name + idNum.ToString();

            // 画像
            sprite = new SimpleSprite(gs.Graphics, textrue);
            // 中心座標
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

            sprite.HP = HP;
            idNum++;

            // 座標設定
            sprite.Position = position;
            // Bounces left in Third: each margin crossing uses one, and reaching 0 kills the
            // bullet.
            Sprite.HP2 = 2;
            bornCou++;

            // HP read as degrees; HP 130 gives about (-0.643, 0.766). Computed for every bullet,
            // though only Third and Fifth move along it.
            trans.X = FMath.Cos(Sprite.HP / 180.0f * (float)Math.PI);
            trans.Y = FMath.Sin(Sprite.HP / 180.0f * (float)Math.PI);
        }

        public override void Update()
        {

            if (gs.Step == GameFrameworkSample.StepType.GamePlay
            || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                GameActor player = (GameActor)gs.Root.Search("Player");
                switch (Boss4.pattern)
                {
                    case Boss4.Pattern.First:
                        if (bornCou >= 50)
                        {
                            Boss4.Complete = true;
                            bornCou = 0;
                        }
                        // Once a star is complete, each star bullet fires one EnemyBullet toward
                        // the screen centre and dies. Deaths add to Global.deadCou: every 50th
                        // clears Complete so the boss starts the next star. Every 150th, three
                        // stars' worth, fires a laser at the player's Y and restarts the count.
                        if (Boss4.Complete == true)
                        {
                            direction.X = gs.rectScreen.Width / 2.0f - sprite.Position.X;
                            direction.Y = gs.rectScreen.Height / 2.0f - sprite.Position.Y;
                            direction = direction.Normalize();
                            gs.Root.Search("enemyBulletManager").AddChild(new EnemyBullet(gs, "enemyBullet", gs.textureEnemyBullet, new Vector3(sprite.Position.X, sprite.Position.Y, 0.5f), direction));
                            Status = ActorStatus.Dead;
                            Global.deadCou++;
                            if (Global.deadCou % 50 == 0)
                                Boss4.Complete = false;
                            if (Global.deadCou % 150 == 0)
                            {
                                Global.deadCou = 0;
                                gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser, new Vector3(0, player.Sprite.Position.Y, 0.7f), 150));
                            }
                        }
                        break;

                    case Boss4.Pattern.Second:

                        #region 横弾

                        // HP 1 marks row bullets from Second. They move 4 pixels right and die
                        // after leaving the right edge, counting in deadCou.
                        switch (Sprite.HP)
                        {
                            case 1:
                                Sprite.Position.X += 4.0f;
                                if (Sprite.Position.X > gs.rectScreen.Width + (Sprite.Width / 2.0f))
                                {
                                    Status = ActorStatus.Dead;
                                    Global.deadCou++;
                                }
                                break;
                            case 2:
                                break;
                        }
                        // Every live bullet checks the shared count, so the first to see 100 exits
                        // fires one laser and resets it.
                        if (Global.deadCou >= 100)
                        {
                            gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser, new Vector3(0, player.Sprite.Position.Y, 0.7f), 150));
                            Global.deadCou = 0;
                        }
                        #endregion
                        break;

                    case Boss4.Pattern.Third:
                        // Third: 6 pixels per frame along trans. Passing more than a sprite size
                        // beyond an edge reverses that axis.
                        sprite.Position.X += trans.X * 6.0f;
                        sprite.Position.Y += trans.Y * 6.0f;

                        if (sprite.Position.X < 0 - sprite.Width || gs.rectScreen.Width + sprite.Width < sprite.Position.X)
                        {
                            trans.X *= -1;
                            // HP2 starts at 2, so a bullet survives one bounce and dies on the
                            // second; crossing at a corner can spend both in one frame.
                            sprite.HP2 -= 1;
                        }
                        if (sprite.Position.Y < 0 - sprite.Height || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
                        {
                            trans.Y *= -1;
                            sprite.HP2 -= 1;
                        }
                        if (sprite.HP2 <= 0)
                            Status = ActorStatus.Dead;
                        break;

                    case Boss4.Pattern.Fourth:
                        // Direction to the player is recomputed every frame, so the bullet homes.
                        // Z 0.2 is included before normalizing, so the 3.5 step is shared with Z.
                        Vector3 vor1;

                        vor1.X = player.Sprite.Position.X - sprite.Position.X;
                        vor1.Y = player.Sprite.Position.Y - sprite.Position.Y;
                        vor1.Z = 0.2f;

                        vor1 = vor1.Normalize();

                        Sprite.SetColor(Boss4.bulletColor[cnt % 7]);
                        // Counts down one per frame; HP 200 from the boss gives 200 frames.
                        Sprite.HP--;

                        Sprite.Position += vor1 * 3.5f;
                        if (Sprite.HP <= 0)
                            Status = ActorStatus.Dead;

                        break;

                    case Boss4.Pattern.Fifth:
                        // Fifth: straight flight at 4 pixels per frame along the launch angle.
                        sprite.Position.X += trans.X * 4.0f;
                        sprite.Position.Y += trans.Y * 4.0f;


                        // Left of 2.5/7 of the screen width, the tint switches to bulletColor[6]
                        // and stays there.
                        if (Sprite.Position.X < (gs.rectScreen.Width / 7.0f) * 2.5f)
                        {
                            Sprite.SetColor(Boss4.bulletColor[6]);

                        }

                        // Going more than a sprite size past any edge kills the bullet and counts
                        // toward the laser.
                        if (sprite.Position.X < 0 - sprite.Width || sprite.Position.Y < 0 - sprite.Height || gs.rectScreen.Width + sprite.Width < sprite.Position.X || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
                        {
                            Global.deadCou++;
                            Status = ActorStatus.Dead;
                        }

                        // After 1000 exits, one laser with HP 200, but only while laserDead allows
                        // it.
                        if (Global.deadCou >= 1000 && laserDead)
                        {
                            Global.deadCou = 0;
                            gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser, new Vector3(0, player.Sprite.Position.Y, 0.7f), 200));
                            laserDead = false;
                        }

                        break;
                }
                cnt++;
            }
            base.Update();
        }
    }

    /// <summary>
    /// Spawns the last boss once: on the first GamePlay frame with bossNum Last it starts the boss
    /// music and zeroes Global.enemyCommander. It then adds Boss4 plus its life bar, both using
    /// gs.dif.boss4HPF.
    /// </summary>
    public class Boss4Commander : GameActor
    {
        /// <summary>
        /// Static, so it is shared by all commanders; once it leaves 0, no further boss is spawned
        /// here.
        /// </summary>
        public static int counter = 0;
        public Boss4Commander(GameFrameworkSample gs, string name) : base(gs, name)
        {

        }
        public override void Update()
        {

            // LastBossの作成
            if (gs.Step == GameFrameworkSample.StepType.GamePlay
                && gs.bossNum == GameFrameworkSample.BossNum.Last
                && counter == 0)
            {
                new SetBgm(gs, GameFrameworkSample.Bgms.LastBoss);
                Global.enemyCommander = 0;

                Vector3 position;
                // Spawns 32 pixels past the right edge at half height; the First phase then walks
                // the boss left to the centre line.
                position.X = gs.rectScreen.Width + 32;
                position.Y = gs.rectScreen.Height / 2.0f;
                position.Z = 0.2f;

                gs.Root.Search("boss4Manager").AddChild(
                    new Boss4(gs, "boss4", gs.textureBoss4, position, gs.dif.boss4HPF));

                //体力ゲージ
                gs.Root.Search("lifeBarManager").AddChild(
                    new LifeBar(gs, "lifeBar", gs.textureLifeBar, new Vector3(0, gs.rectScreen.Height - 5, 0.2f), gs.dif.boss4HPF));
                counter++;
            }
            base.Update();
        }
    }

    /// <summary>
    /// Escort that enters from the right at 3 pixels per frame until it reaches 4/5 of the screen
    /// width, then fires at the player. At 0 HP it dies and sets Boss4.ChildDead so the boss may
    /// spawn a new pair.
    /// </summary>
    public class Boss4Child : GameActor
    {
        private Vector2 direction;
        private int speed = 3;

        private int cnt = 0;
        public Boss4Child(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            // 4ボスの生成

            // 画像
            sprite = new SimpleSprite(gs.Graphics, textrue);
            // 中心座標
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            Sprite.HP = HP;

            // 座標設定
            sprite.Position = position;
        }

        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay
            || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                GameActor player = (GameActor)gs.Root.Search("Player");
                // Aim is recomputed every frame, also while entering.
                direction.X = player.Sprite.Position.X - sprite.Position.X;
                direction.Y = player.Sprite.Position.Y - sprite.Position.Y;

                direction = direction.Normalize();

                // No shots while entering, but cnt still counts, so the first volley comes on the
                // first multiple of 20 after arrival.
                if (Sprite.Position.X > gs.rectScreen.Width / 5.0f * 4)
                    Sprite.Position.X -= speed;
                else if (cnt % 20 == 0)
                {
                    // Two shots from its left edge, one fifth and four fifths down its height;
                    // Center 0.5 makes Position the sprite's middle.
                    gs.Root.Search("enemyBulletManager").AddChild(new EnemyBullet(gs, "boss4ChildrenBullet", gs.textureBoss4ChildBullet, new Vector3(Sprite.Position.X - (sprite.Width / 2.0f), Sprite.Position.Y - (Sprite.Height/2.0f) + Sprite.Height/5.0f, 0.5f), direction));
                    gs.Root.Search("enemyBulletManager").AddChild(new EnemyBullet(gs, "boss4ChildrenBullet", gs.textureBoss4ChildBullet, new Vector3(Sprite.Position.X - (sprite.Width / 2.0f), Sprite.Position.Y - (Sprite.Height/2.0f) + Sprite.Height/5.0f * 4.0f, 0.5f), direction));
                }

                // Below 300 HP it adds a missile from the middle of its left edge every 300
                // frames, in the same enemy bullet manager.
                if (sprite.HP <= 300 && cnt % 300 == 0)
                    gs.Root.Search("enemyBulletManager").AddChild(new EnemyBullet(gs, "boss4ChildrenBullet", gs.textureBossMissile, new Vector3(Sprite.Position.X - (sprite.Width / 2.0f), Sprite.Position.Y, 0.5f), direction));           
                
                // Either child dying allows a new pair, even while its twin is still alive.
                if (sprite.HP <= 0)
                {
                    Status = ActorStatus.Dead;
                    Boss4.ChildDead = true;
                }

                cnt++;
            }
            base.Update();
        }
    }
}
