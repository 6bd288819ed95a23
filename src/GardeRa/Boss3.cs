/*
 * Drives the third boss through three HP phases, and each frame writes its HP to Global.bossLife
 * so that Boss3Bullet can choose its own speed and laser pattern from it. Above 20000 HP the boss
 * slides in from the right and then fires a four-way cross. Between 10001 and 20000 it fires two
 * opposite shots on every third frame, and at 10000 or less it goes back to the four-way cross. In
 * both lower phases it also chases the player. All shots go into the node named
 * bossBullet3Manager, and the base angle vor turns one degree per active frame, so the pattern
 * spirals.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Boss3 : GameActor
    {
        /// <summary>
        /// Counts active updates, and the modulo checks on it set the fire rate; nothing here
        /// resets it.
        /// </summary>
        private int cnt = 0;
        /// <summary>
        /// Base firing angle in degrees. It steps by one per frame from 0 up to 360 and then back
        /// to 0; the other shots add 90, 180 or 270 and wrap with % 360.
        /// </summary>
        private int vor = 0 ;
        private int speed = 1;
        public Boss3(GameFrameworkSample gs, string name,
            Texture2D textrue, Vector3 position, int HP)
            : base(gs, name)
        {
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            Sprite.HP = HP;
            this.sprite.Position = position;
        }
        public override void Update()
        {
            // In any other step the boss neither moves nor fires, but base.Update below still
            // runs.
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                Global.bossLife = Sprite.HP;
                GameActor player = (GameActor)gs.Root.Search("Player");
                if (Sprite.HP > 20000)
                {
                    // First phase: the boss only slides left until X is at or left of four fifths
                    // of the screen width, and the else-if keeps it from firing while it enters.
                    if (Sprite.Position.X > gs.rectScreen.Width / 5.0f * 4)
                    {
                        this.Sprite.Position.X -= speed;
                    }
                    else if (cnt % 5 == 0)
                    {
                        // Fires four shots a quarter turn apart on every fifth frame; with vor =
                        // 300 the angles are 300, 30, 120 and 210.
                        gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                            gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor));
                        gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                            gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 90) % 360));
                        gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                            gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 180) % 360));
                        gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                            gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 270) % 360));
                    }
                }
                else
                {
                    if (Sprite.HP > 10000)
                    {
                        // Middle phase: two shots 180 degrees apart on every third frame.
                        if (cnt % 3 == 0)
                        {
                                gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                                    gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor));
                                gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                                    gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 180) % 360));
                         }
                    }
                    else
                    {
                        if (cnt % 5 == 0)
                        {
                           
                            gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                                gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), vor));
                            gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                                gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 90) % 360));
                            gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                                gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 180) % 360));
                            gs.Root.Search("bossBullet3Manager").AddChild(new Boss3Bullet(gs, "bossBullet3",
                                gs.textureBossBullet, new Vector3(Sprite.Position.X, Sprite.Position.Y, 0.5f), (vor + 270) % 360));
                         }
                    }
                    // Chasing runs in both lower phases. A gap of 2 pixels or less is ignored, so
                    // the boss does not jitter around the player's line.
                    if (Math.Abs(player.Sprite.Position.Y - Sprite.Position.Y) > 2)
                    {
                        // Moves down only if the next step stays above the screen height minus
                        // half the sprite height minus 32. The upward branch instead tests the
                        // current Y against half the sprite height plus 32.
                        if (player.Sprite.Position.Y >= Sprite.Position.Y && Sprite.Position.Y + speed < gs.rectScreen.Height - Sprite.Height / 2 - 32)
                        {
                            Sprite.Position.Y += speed;
                        }
                        else if(player.Sprite.Position.Y < Sprite.Position.Y && Sprite.Position.Y >= sprite.Height / 2 + 32)
                        {
                            Sprite.Position.Y -= speed;
                        }
                    }
                    if (Math.Abs(player.Sprite.Position.X - Sprite.Position.X) > 2)
                    {
                        // Horizontal chasing stays between a quarter of the screen width and the
                        // screen width minus the full sprite width.
                        if (player.Sprite.Position.X >= Sprite.Position.X && Sprite.Position.X + speed < gs.rectScreen.Width - Sprite.Width)
                        {
                            Sprite.Position.X += speed;
                        }
                        else if(player.Sprite.Position.X < Sprite.Position.X && Sprite.Position.X >= gs.rectScreen.Width / 4.0f)
                        {
                            Sprite.Position.X -= speed;
                        }
                    }
                }
                // vor reaches 360 before it wraps, so the same direction as 0 comes up twice in
                // each 361-frame cycle.
                if (vor < 360) vor++;
                else
                    vor = 0;
                cnt++;
                
            }
            base.Update();
        }
    }
}
