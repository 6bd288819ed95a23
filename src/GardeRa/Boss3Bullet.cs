/*
 * Moves one boss-three bullet in a straight line and, through the shared Global.Laser counter,
 * decides when a full-width BossLaser fires at the player's height. Each bullet that leaves the
 * screen adds one to Global.Laser. The next bullet that sees the count above the current phase's
 * threshold spawns the laser and resets the count. Speed and phase come from Global.bossLife,
 * which Boss3 writes each frame.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Boss3Bullet : GameActor
    {
        /// <summary>
        /// Shared by all instances, so each bullet gets a distinct name suffix.
        /// </summary>
        private static int idNum = 0;
        private enum Pattern
        {
            First,
            Second,
            Finish
        }

        /// <summary>
        /// Unit vector from the firing angle, multiplied by speed each frame.
        /// </summary>
        private Vector2 trans;
        private int speed = 0;
        private Pattern pattern = Pattern.First;
        public Boss3Bullet(GameFrameworkSample gs, string name,
            Texture2D textrue, Vector3 position, float direction)
            : base(gs, name)
        {
            Name = name + idNum.ToString();
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            idNum++;

            // Converts degrees to radians. Y grows downward on screen, so 90 degrees gives (0, 1)
            // and moves the bullet down.
            trans.X = FMath.Cos(direction / 180 * FMath.PI);
            trans.Y = FMath.Sin(direction / 180 * FMath.PI);
            this.sprite.Position = position;
        }
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                GameActor player = (GameActor)gs.Root.Search("Player");
                // Speed is chosen every frame, so bullets already in flight slow from 10 to 6 once
                // the boss drops to 20000 HP or below.
                if (Global.bossLife > 20000)
                {
                    pattern = Pattern.First;
                    speed = 10;
                }
                else
                {
                    if (Global.bossLife > 10000)
                    {
                        pattern = Pattern.Second;
                    }
                    else
                    {
                        pattern = Pattern.Finish;
                    }
                    speed = 6;
                }
                this.sprite.Position.X += trans.X * speed;
                this.sprite.Position.Y += trans.Y * speed;
                // A bullet counts as off screen when it is past an edge by more than its own width
                // or height.
                if (this.sprite.Position.X < (0 - this.sprite.Width)
                    || this.sprite.Position.Y < (0 - this.sprite.Height)
                    || gs.rectScreen.Width + this.sprite.Width < this.sprite.Position.X
                    || gs.rectScreen.Height + this.sprite.Height < this.sprite.Position.Y)
                {
                    Global.Laser++;
                    Status = ActorStatus.Dead;
                }
                // This check runs on every bullet, including one that was just marked dead.
                // Resetting Global.Laser to 0 stops other bullets in the same frame from firing a
                // second laser. The thresholds are 900, 500 and 600 escaped bullets, and the last
                // argument becomes the laser's HP, which BossLaser counts down as its lifetime.
                switch(pattern)
                {
                    case Pattern.First:
                        if (Global.Laser > 900)
                        {
                            gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser,
                                new Vector3(0, player.Sprite.Position.Y, 0.7f), 300));
                            Global.Laser = 0;
                        }
                        break;
                    case Pattern.Second:
                        if (Global.Laser > 500)
                        {
                            gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser,
                                new Vector3(0, player.Sprite.Position.Y, 0.7f), 300));
                            Global.Laser = 0;
                        }
                        break;
                    case Pattern.Finish:
                        if (Global.Laser > 600)
                        {
                            gs.Root.Search("bossLaserManager").AddChild(new BossLaser(gs, "bossLaser", gs.textureBossLaser,
                                new Vector3(0, player.Sprite.Position.Y, 0.7f), 400));
                            Global.Laser = 0;
                        }
                        break;
                }
            }

            base.Update();
        }
    }
}
