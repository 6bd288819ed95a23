/*
 * Spawns Ball actors under the "ballManager" node in two stages during GamePlay. Each stage fires
 * once, when the score reaches that stage's threshold from gs.dif. The static counter enforces the
 * order: stage two needs counter == 1, so it can only follow stage one.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Tutorial.Utility;

namespace GardeRa
{
    public class BallCommander : GameActor
    {
        public BallCommander(GameFrameworkSample gs, string name)
            : base(gs, name)
        {
        }

        int check = 0;
        /// <summary>
        /// counter is static, so every instance shares it, and nothing here resets it. Once it
        /// reaches 2, this class spawns no more balls.
        /// </summary>
        public static int counter = 0;
        public override void Update()
        {
            //1段階目
            if (gs.Step == GameFrameworkSample.StepType.GamePlay && gs.Score >= gs.dif.ball1CommF && counter == 0)
            {
                GameActor player = (GameActor)gs.Root.Search("Player");
                Vector3 pos = new Vector3();
                pos.X = player.Sprite.Position.X;
                // The first ball appears 60 below the player at angle 0.
                pos.Y = player.Sprite.Position.Y+60;
                pos.Z = 0.2f;
                gs.Root.Search("ballManager").AddChild(new Ball(gs, "ball", gs.textureBall, pos,0));
                check = 0;
                counter++;
            }

            //2段階目
            if (gs.Step == GameFrameworkSample.StepType.GamePlay && gs.Score >= gs.dif.ball2CommF && counter == 1)
            {
                GameActor player = (GameActor)gs.Root.Search("Player");
                Vector3 pos = new Vector3();
                pos.X = player.Sprite.Position.X;
                pos.Y = player.Sprite.Position.Y-30;
                pos.Z = 0.2f;
                // check counts frames since stage one, so the second ball's angle depends on
                // timing. For example, 20 frames later gives (20*3+180)%360 = 240.
                gs.Root.Search("ballManager").AddChild(new Ball(gs, "ball", gs.textureBall, pos, (check*3+180)%360));
                counter++;
            }

            // check also grows before stage one, but stage one sets it back to 0.
            check++;

            base.Update();
        }
    }
}
