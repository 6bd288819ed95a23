/*
 * Advances the boss sequence when constructed. The object holds no state and is created only for
 * these side effects.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class BossDead
    {
        public BossDead(GameFrameworkSample gs, GameFrameworkSample.BossNum bossNum)
        {
            // First leads to Second with a new boss texture and bullet texture, and Second leads
            // to Third with a new bullet texture; both switch back to the game music.
            switch (bossNum)
            {
                case GameFrameworkSample.BossNum.First:
                    gs.bossNum = GameFrameworkSample.BossNum.Second;
                    gs.textureBoss = new Texture2D("/Application/resources/Boss2.png", false);
                    gs.textureBossBullet = new Texture2D("/Application/resources/BossBulletCircle.png", false);
                    new SetBgm(gs, GameFrameworkSample.Bgms.Game);
                    break;
                case GameFrameworkSample.BossNum.Second:
                    gs.bossNum = GameFrameworkSample.BossNum.Third;
                    gs.textureBossBullet = new Texture2D("/Application/resources/BossBullet.png", false);
                    new SetBgm(gs, GameFrameworkSample.Bgms.Game);
                    break;
                case GameFrameworkSample.BossNum.Third:
                    // Only Hard and Hell go on to the Last boss. Other difficulties end the game
                    // here with GameClear and the end-roll music.
                    if(gs.difficult == GameFrameworkSample.Difficult.Hard
                        || gs.difficult == GameFrameworkSample.Difficult.Hell)
                    {
                        gs.bossNum = GameFrameworkSample.BossNum.Last;
                        new SetBgm(gs, GameFrameworkSample.Bgms.Game);
                    }
                    else
                    {
                        gs.Step = GameFrameworkSample.StepType.GameClear;
                        new SetBgm(gs, GameFrameworkSample.Bgms.EndRoll);
                    }
                    break;
                case GameFrameworkSample.BossNum.Last:
                    // After the Last boss the run always ends, whatever the difficulty.
                    gs.Step = GameFrameworkSample.StepType.GameClear;
                    new SetBgm(gs, GameFrameworkSample.Bgms.EndRoll);
                    break;
            }
            
        }

    }
}
