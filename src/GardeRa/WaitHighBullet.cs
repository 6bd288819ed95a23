/*
 * Shows the burst-ready indicator on top of the player. Each active frame it copies the player's
 * position and Status and flickers, and it removes itself after 121 updates.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class WaitHighBullet : GameActor
    {
        private static int idNum = 0;
        public WaitHighBullet(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position)
            : base(gs, name)
        {
            Name = name + idNum.ToString();
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            idNum++;
            this.sprite.Position = position;
        }
        private int cnt = 0;
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear)
            {
                GameActor player = (GameActor)gs.Root.Search("Player");
                this.Sprite.Position = player.Sprite.Position;
                // Copying Status keeps the indicator's Status the same as the player's; on the
                // last frame the Dead set below overrides it.
                this.Status = player.Status;
                if (cnt > 120)
                {
                    Status = ActorStatus.Dead;
                    cnt = 0;
                }
                else
                {
                    // Alpha is 0.75 only when appCounter is a multiple of 5, so the indicator
                    // shows brightly one frame in five.
                    if (gs.appCounter % 5 == 0)
                    {
                        Sprite.SetColor(1.0f, 1.0f, 1.0f, 0.75f);

                    }
                    else
                    {
                        Sprite.SetColor(1.0f, 1.0f, 1.0f, 0.2f);
                    }
                    cnt++;
                }
                
            }

            base.Update();
        }
    }
}
