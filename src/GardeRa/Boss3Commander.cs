/*
 * Spawns the third boss and its life bar once, when play reaches boss stage three and the score
 * meets the difficulty threshold.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Boss3Commander : GameActor
    {
        /// <summary>
        /// Once this is 1 the spawn condition stays false; nothing here sets it back to 0.
        /// </summary>
        public static int counter = 0 ;
        public Boss3Commander(GameFrameworkSample gs, string name)
            :base(gs,name)
        {
        }
        public override void Update()
        {
            if (gs.Step == GameFrameworkSample.StepType.GamePlay
                && gs.Score >= gs.dif.boss3CommF
                && gs.bossNum == GameFrameworkSample.BossNum.Third && counter == 0)
            {
                new SetBgm(gs, GameFrameworkSample.Bgms.Boss);
                // Sets the shared enemy commander value to twice the difficulty's enemyCommF.
                Global.enemyCommander = gs.dif.enemyCommF * 2;
                Vector3 position;
                // The boss starts 32 pixels past the right edge at mid height, and Boss3 slides it
                // in from there.
                position.X = gs.rectScreen.Width + 32;
                position.Y = gs.rectScreen.Height / 2.0f;
                position.Z = 0.2f;
                gs.Root.Search("boss3Manager").AddChild(new Boss3(gs, "boss3", gs.textureBoss3,
                    position, gs.dif.boss3HPF));
                gs.Root.Search("lifeBarManager").AddChild(new LifeBar(gs, "lifeBar", gs.textureLifeBar, new Vector3(0, gs.rectScreen.Height - 5, 0.2f),
                    gs.dif.boss3HPF));
                counter++;
            }

            base.Update();
        }
    }
}
