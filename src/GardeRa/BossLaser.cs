/*
 * Draws a screen-wide horizontal beam that thickens after a short delay. It removes itself when
 * its HP, used as a frame countdown, runs out.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class BossLaser : GameActor
    {
        private int cnt = 0;
        public BossLaser(GameFrameworkSample gs,string name,Texture2D textrue,Vector3 position,int HP):base(gs,name)
        {
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            // Scale.X is set to the screen width, and Scale.Y starts at 0.2, so the beam begins as
            // a thin line.
            this.sprite.Scale.X = gs.rectScreen.Width;
            this.sprite.Scale.Y = 0.2f;
            this.sprite.Center.Y = 0.5f;
            this.sprite.Center.X = 0.5f;
            this.sprite.Position = position;
            this.Sprite.HP = HP;

            cnt = 0;
        }
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                // HP is tested before it is decremented, so HP 300 reaches 0 after 300 updates and
                // the laser is marked dead on the 301st; that update also sets
                // Boss4Bullet.laserDead.
                if (this.Sprite.HP <= 0)
                {
                    Boss4Bullet.laserDead = true;
                    Status = ActorStatus.Dead;
                }
                // Once cnt passes 5, the height grows by 0.05 per frame until it exceeds 5.0,
                // about 97 steps from 0.2.
                if (Sprite.Scale.Y <= 5.0f && (cnt > 5) )
                {                  
                    Sprite.Scale.Y += 0.05f;
                }
                Sprite.HP--;
                cnt++;
            }
            base.Update();
        }
    }
}
