/*
 * A shot that moves right 8 pixels per frame and marks itself dead once its position passes the
 * screen width.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Tutorial.Utility;

namespace GardeRa
{
    public class Bullet : GameActor
    {
        static int idNum = 0;
        float speed = 8f;
        public Bullet(GameFrameworkSample gs,string name, Texture2D textrue, Vector3 position)
            : base(gs, name)
        {
            // The static idNum suffix makes each name distinct, for example name+"0", then
            // name+"1".
            Name = name + idNum.ToString();
            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            idNum++;

            sprite.Position = position;
        }

        public override void Update()
        {
            sprite.Position.X += speed;

            //画面外にいったら削除
            if(sprite.Position.X > gs.rectScreen.Width)
            {
                Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
            }

            base.Update();
        }
    }
}
