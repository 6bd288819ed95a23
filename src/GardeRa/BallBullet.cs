/*
 * A projectile that moves in a straight line by a fixed step every frame and marks itself dead
 * once it is well outside the screen.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Tutorial.Utility;

namespace GardeRa
{
    public class BallBullet : GameActor
    {
        Vector3 direction;
        float speed = 6f;
        public BallBullet(GameFrameworkSample gs,string name, Texture2D textrue, Vector3 position, Vector2 direction)
            : base(gs, name)
        {
            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;

            // The direction is scaled by speed once here, so Update only has to add it. For
            // example, (1,0) moves 6 pixels right per frame; a longer direction vector moves
            // faster in proportion.
            this.direction.X = speed * direction.X;
            this.direction.Y = speed * direction.Y;
            // Z is zeroed so adding the step never changes the sprite's depth.
            this.direction.Z = 0; 

            sprite.Position = position;
        }

        public override void Update()
        {
            sprite.Position += direction;

            //画面外にいったら削除
            if (sprite.Position.X < -sprite.Width || sprite.Position.Y < -sprite.Height || gs.rectScreen.Width + sprite.Width < sprite.Position.X || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
            {
                Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
            }

            base.Update();
        }
    }
}
