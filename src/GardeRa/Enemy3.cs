/*
 * Runs one third-type enemy. It glides in from the right, slowing until it stops at three quarters
 * of the screen width, then waits, starts firing aimed shots and flies back out to the right.
 * Sprite.Half marks the switch to retreat: the constructor clears it and the first shot sets it.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Enemy3 : GameActor
    {
        private static int idNum = 0;
        private int cnt = 0;
        /// <summary>
        /// Deceleration per frame; going from 8 down to below 1 takes about 234 frames.
        /// </summary>
        private const double acc = 0.03;
        private double speed = 8;
        public Enemy3(GameFrameworkSample gs, string name,
            Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            this.Name = name + idNum.ToString();
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            Sprite.HP = HP;
            Sprite.Half = false;
            idNum++;

            this.sprite.Position = position;
        }
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay
                || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                if (Sprite.Half)
                {
                    this.sprite.Position.X += 8;
                }
                else if (this.sprite.Position.X >= gs.rectScreen.Width / 4.0f * 3)
                {                    
                    // Speed only drops while it is at least 1, so it ends just under 1. Once X is
                    // left of three quarters of the width, the enemy holds still.
                    if (speed >= 1)
                    {
                        speed -= acc;
                    }
                    this.sprite.Position.X -= (float)speed;
                }

                if (this.sprite.Position.X > gs.rectScreen.Width + this.sprite.Width)
                {
                    Status = ActorStatus.Dead;
                }

                // The first 300 active frames are silent. After that the enemy fires one bullet on
                // every 10th frame, aimed along the normalized vector from the enemy to the
                // player.
                if (cnt < 300)
                {
                }
                else if (cnt % 10 == 0)
                {
                    GameActor player = (GameActor)gs.Root.Search("Player");
                    Vector2 direction;
                    direction.X = player.Sprite.Position.X - this.sprite.Position.X;
                    direction.Y = player.Sprite.Position.Y - this.sprite.Position.Y;
                    direction = direction.Normalize();

                    gs.Root.Search("enemy3BulletManager").AddChild(new Enemy3Bullet(gs, "enemy3Bullet", gs.textureEnemy3Bullet,
                        new Vector3(this.sprite.Position.X, this.sprite.Position.Y, 0.5f), direction));
                    Sprite.Half = true;
                    // cnt goes back to 0 at 600, which restarts the 300-frame wait if the enemy is
                    // still on screen.
                    if (cnt == 600)
                    {
                        cnt = 0;
                    }
                }
                cnt++;
            }
            base.Update();
        }
    }
}
