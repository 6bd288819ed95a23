/*
 * Spawns a column of three Enemy3 just past the right edge during play, except at the Last boss.
 * It starts once GameCounter reaches 60 and then fires whenever appCounter is a multiple of
 * dif.enemy3CommF.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Enemy3Commander : GameActor
    {
        public Enemy3Commander(GameFrameworkSample gs, string name)
            : base(gs, name)
        {
        }
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay
                && gs.bossNum != GameFrameworkSample.BossNum.Last
                && gs.GameCounter >= 60 && gs.appCounter % gs.dif.enemy3CommF == 0)
            {
                for(int i = 0; i < 3; i++)
                {
                    Vector3 position;
                    position.X = gs.rectScreen.Width + 32;
                    // Y lands at a quarter, a half and three quarters of the height; for a height
                    // of 544 that is 136, 272 and 408.
                    position.Y = (i + 1) *  gs.rectScreen.Height / 4.0f;
                    position.Z = 0.2f;
                    gs.Root.Search("enemy3Manager").AddChild(new Enemy3(gs, "enemy3", gs.textureEnemy3,
                    position, 200));
                 }   
            }

            base.Update();
        }
    }
}
