/*
 * Shows a short pickup effect that rises 2 pixels and grows by 0.02 scale every frame, in every
 * game step.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class ItemGet : GameActor
    {
        private static int idNum = 0;
        private float speed = 2.0f;
        private int cnt = 0;
        public ItemGet(GameFrameworkSample gs,string name,Texture2D textrue, Vector3 position) : base(gs,name)
        {
            Name = name + idNum.ToString();
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            idNum++;

            this.sprite.Position = position;
        }
        public override void Update()
        {
            this.sprite.Position.Y -= speed;
            if ((++cnt) >= 180)
            {
                Status = ActorStatus.Dead;
            }
            // Alpha is (30 - cnt) / 30, so it falls from 29/30 to 0 by the 30th update, but
            // removal waits until cnt reaches 180.
            this.sprite.SetColor(new Vector4(1, 1, 1, (30 - cnt) / 30.0f));
            this.sprite.Scale.X += 0.02f;
            this.sprite.Scale.Y += 0.02f;
            base.Update();
        }
    }
}
