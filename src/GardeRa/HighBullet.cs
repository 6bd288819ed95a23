/*
 * A shot fired at an angle given in degrees. It moves 6 pixels per frame along that angle and
 * marks itself dead once it is more than one sprite size outside the screen.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Tutorial.Utility;

namespace GardeRa
{
    public class HighBullet : GameActor
    {
        static int idNum = 0;
        Vector2 trans;
        float speed = 6f;
        public HighBullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position,float direction)
            : base(gs, name)
        {
            Name = name + idNum.ToString();
            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            Sprite.Position = position;
            // The angle is converted from degrees to radians. For example, 180 gives trans = (-1,
            // 0), moving left, and 90 gives (0, 1), moving toward larger Y.
            trans.X = FMath.Cos(direction/180*(float)System.Math.PI);
            trans.Y = FMath.Sin(direction / 180 * (float)System.Math.PI);
            idNum++;
        }

        public override void Update()
        {
            // trans has length 1 because it is built from cos and sin, so the shot covers 6 pixels
            // per frame in any direction.
            sprite.Position.X += trans.X * speed;
            sprite.Position.Y += trans.Y * speed;



            //画面外にいったら削除
            if (sprite.Position.X < -sprite.Width || sprite.Position.Y < -sprite.Height || gs.rectScreen.Width + sprite.Width < sprite.Position.X || gs.rectScreen.Height + sprite.Height < sprite.Position.Y)
            {
                Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
            }

            base.Update();
        }
    }
}
