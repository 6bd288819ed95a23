/*
 * A beam as tall as the screen that sweeps right in a jerky motion. When it passes the right edge,
 * it dies and reports completion through shared static flags. The constructor clears OnDead, so
 * OnDead stays false from creation until an instance leaves the screen. On exit it also clears the
 * OnHit flags of the three CollisionCheck classes.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Tutorial.Utility;

namespace GardeRa
{
    public class FinishBullet : GameActor
    {
        static int idNum;
        public static bool OnDead = true;
        float speed = 10f;
        static int cnt = 0;
        public FinishBullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position)
            : base(gs, name)
        {
            Name = name + idNum.ToString();
            OnDead = false;
            sprite = new SimpleSprite(gs.Graphics, textrue);
            sprite.Center.X = 0.5f;
            sprite.Center.Y = 0.5f;
            // The Y scale is screen height over sprite height, so the sprite covers the full
            // screen height.
            Sprite.Scale.Y = gs.rectScreen.Height / Sprite.Height;
            Sprite.Position = position;
            idNum++;
        }

        public override void Update()
        {
            //左右に振れながら右に進む
            if (cnt % 2 == 0)
            {
                // cnt is static and shared, so even and odd counts alternate between +10 and -1.
                // That gives a net 9 pixels over two frames, and several live instances interleave
                // the pattern.
                sprite.Position.X += speed;
            }
            else
            {
                sprite.Position.X -= 1;
            }


            //画面外にいったら削除
            if (gs.rectScreen.Width + sprite.Width < sprite.Position.X)
            {
                // Leaving the screen also resets the three collision OnHit flags.
                Status = Sce.PlayStation.Framework.Actor.ActorStatus.Dead;
                OnDead = true;
                CollisionCheck.OnHit = false;
                CollisionCheck2.OnHit = false;
                CollisionCheck3.OnHit = false;
            }

            cnt++;
            base.Update();
        }
    }
}
