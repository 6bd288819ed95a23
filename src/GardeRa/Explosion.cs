/*
 * A short effect that drifts down 4 pixels per frame while growing and fading out, and dies after
 * 30 updates.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Tutorial.Utility;

namespace GardeRa
{
    public class Explosion : GameActor
    {
        static int idNum = 0;
        float speed = 4f;
        int cnt = 0;
        public Explosion(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position)
            : base(gs, name)
        {
            Name = name + idNum.ToString();
            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            idNum++;

            sprite.Position = position;
        }

        public override void Update()
        {
            sprite.Position.Y += speed;

            //徐々に透過して大きくなる
            if((++cnt)>=30)
            {
                Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
            }
            // cnt is incremented before this, so alpha runs 29/30, 28/30, and so on, down to 0 on
            // the 30th update, the same frame that marks it Dead.
            sprite.SetColor(new Vector4(1f, 1f, 1f, (30-cnt)/30f));
            // The scale grows by 0.02 per axis each frame, which adds 0.6 over the effect's 30
            // frames.
            sprite.Scale.X += 0.02f;
            sprite.Scale.Y += 0.02f;

            base.Update();
        }
    }
}
