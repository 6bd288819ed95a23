/*
 * Moves an aimed enemy bullet in a straight line at a fixed 12 pixels per frame and removes it
 * once it is off screen.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Enemy3Bullet : GameActor
    {
        private static int idNum = 0;
        private Vector3 direction;
        private float speed = 12;
        public Enemy3Bullet(GameFrameworkSample gs, string name,
            Texture2D textrue, Vector3 position, Vector2 direction)
            : base(gs, name)
        {
            this.Name = name + idNum.ToString();
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            // Doubles only the width, which stretches the bullet horizontally.
            this.sprite.Scale.X *= 2;
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            idNum++;
            // Velocity is computed once as the caller's unit direction times 12. Its Z is 0, so
            // adding it each frame keeps the bullet at its spawn depth.
            this.direction.X = direction.X * speed;
            this.direction.Y = direction.Y * speed;
            this.direction.Z = 0;
            this.sprite.Position = position;
        }
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                this.sprite.Position += this.direction;
                // A bullet counts as off screen when it is past an edge by more than its own width
                // or height.
                if (this.sprite.Position.X < (0 - this.sprite.Width)
                    || this.sprite.Position.Y < (0 - this.sprite.Height)
                    || gs.rectScreen.Width + this.sprite.Width < this.sprite.Position.X
                    || gs.rectScreen.Height + this.sprite.Height < this.sprite.Position.Y)
                {
                    Status = ActorStatus.Dead;
                }
            }

            base.Update();
        }
    }
}
