/*
 * Scrolls one background star left at its own speed and wraps it to the right edge at a random
 * height once X drops below 0.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Star : GameActor
    {
        private float speed;
        public Star(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, Vector4 color,float speed)
            : base(gs, name)
        {
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Position = position;
            this.sprite.SetColor(color);
            this.speed = speed;
        }
        public override void Update()
        {
            this.sprite.Position.X -= speed;
            if(this.sprite.Position.X < 0.0f)
            {
                this.sprite.Position.X = gs.rectScreen.Width;
                // gs.rand.NextDouble is in [0, 1), so the new Y is truncated to a whole number
                // from 0 up to below the screen height.
                this.sprite.Position.Y = (int)(gs.rectScreen.Height * gs.rand.NextDouble());            }
            base.Update();
        }
    }
}
