/*
 * Runs the game's screen flow as a state machine on gs.Step: Opening, Menu, Difficulty, GamePlay,
 * then Continue, GameOver or GameClear, and back to Menu. UI is a waiting state while a dialog is
 * open. Update rebuilds the HUD text, reads the pad, and changes state and shared game values in
 * gs. Render then draws the sprites for whatever step Update left. The fields menu, difficulty and
 * conti hold cursor positions across frames. menuCheck spaces cursor moves apart, and cnt times
 * the GameOver screen.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Tutorial.Utility;
using Sce.PlayStation.Core.Environment;

using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Framework;

namespace GardeRa
{
	public class GameManager : GameActor
	{
        SimpleSprite spriteTitle;
        SimpleSprite spritePressStart;
        SimpleSprite spriteGameOver;
        SimpleSprite spriteGameClear;
        SimpleSprite spriteContinue;
        SimpleSprite spriteFinger;
        SimpleSprite spriteYes;
        SimpleSprite spriteNo;
        SimpleSprite spriteMenu;
        SimpleSprite spriteDifficulty;
        SimpleSprite spriteEndRoll;
        SimpleSprite spriteContinued;

        /// <summary>
        /// cnt is a frame counter for the GameOver screen. GamePlay sets it to 0 when ships run
        /// out.
        /// </summary>
        int cnt;
        /// <summary>
        /// conti is the Continue cursor: 0 selects Yes, 1 selects No.
        /// </summary>
        int conti;
        /// <summary>
        /// menu is the Menu cursor: 0 opens difficulty select, 1 opens the scoreboard, 2 opens my
        /// score.
        /// </summary>
        int menu;
        /// <summary>
        /// menuCheck counts frames since the last cursor move. Moves need it above 10, so they
        /// happen at least 11 frames apart, even while a stick is held.
        /// </summary>
        int menuCheck=0;
        /// <summary>
        /// difficulty is the Difficulty cursor, 0 to 4, and maps to Heaven through Hell when
        /// confirmed. It keeps its value between visits.
        /// </summary>
        int difficulty=2;     //0=天国　1=簡単 2=普通 3=難しい

        /// <summary>
        /// allFinish is set once the GameClear credits have finished scrolling. It enables Enter
        /// and shows the clear text.
        /// </summary>
        bool allFinish=false;

        public GameManager(GameFrameworkSample gs, string name) : base(gs, name)
		{
            // Most sprites are centred horizontally by subtracting half the texture width from
            // half the screen width. For example, a 400-wide texture on a 960-wide screen gets X =
            // 280.
            spriteTitle = new SimpleSprite(gs.Graphics, gs.textureTitle);
            spriteTitle.Position.X = (gs.rectScreen.Width / 2) - (gs.textureTitle.Width / 2);
            // Title, game over, clear and continue images sit one texture height above the centre
            // line; the press-start prompt sits one height below it.
            spriteTitle.Position.Y = (gs.rectScreen.Height / 2) - (gs.textureTitle.Height);

            spritePressStart = new SimpleSprite(gs.Graphics, gs.texturePressStart);
            spritePressStart.Position.X = (gs.rectScreen.Width / 2) - (gs.texturePressStart.Width / 2);
            spritePressStart.Position.Y = (gs.rectScreen.Height / 2) + (gs.texturePressStart.Height);

            spriteGameOver = new SimpleSprite(gs.Graphics, gs.textureGameOver);
            spriteGameOver.Position.X = (gs.rectScreen.Width / 2) - (gs.textureGameOver.Width / 2);
            spriteGameOver.Position.Y = (gs.rectScreen.Height / 2) - (gs.textureGameOver.Height);

            spriteGameClear = new SimpleSprite(gs.Graphics, gs.textureGameClear);
            spriteGameClear.Position.X = (gs.rectScreen.Width / 2) - (gs.textureGameClear.Width / 2);
            spriteGameClear.Position.Y = (gs.rectScreen.Height / 2) - (gs.textureGameClear.Height);

            spriteContinue = new SimpleSprite(gs.Graphics, gs.textureContinue);
            spriteContinue.Position.X = (gs.rectScreen.Width / 2) - (gs.textureContinue.Width / 2);
            spriteContinue.Position.Y = (gs.rectScreen.Height / 2) - (gs.textureContinue.Height);

            spriteFinger = new SimpleSprite(gs.Graphics, gs.textureFinger);
            // The finger starts left of the Yes option, matching conti = 0 on the Continue screen.
            spriteFinger.Position.X = (gs.rectScreen.Width / 2) - (gs.textureYes.Width) -(gs.textureFinger.Width)-100;
            spriteFinger.Position.Y = (gs.rectScreen.Height / 2) + 30;

            spriteYes = new SimpleSprite(gs.Graphics, gs.textureYes);
            spriteYes.Position.X = (gs.rectScreen.Width / 2) - (gs.textureYes.Width)-50;
            spriteYes.Position.Y = (gs.rectScreen.Height / 2) + 30;

            spriteNo = new SimpleSprite(gs.Graphics, gs.textureNo);
            spriteNo.Position.X = (gs.rectScreen.Width / 2) + (gs.textureNo.Width)+50;
            spriteNo.Position.Y = (gs.rectScreen.Height / 2) + 30;

            spriteMenu = new SimpleSprite(gs.Graphics, gs.textureMenu);
            // The menu image's left edge sits at screen centre, and the finger is placed just left
            // of that edge in the Menu step.
            spriteMenu.Position.X = (gs.rectScreen.Width / 2);
            spriteMenu.Position.Y = (gs.rectScreen.Height / 2) - (gs.textureMenu.Height/2);

            spriteDifficulty = new SimpleSprite(gs.Graphics, gs.textureDifficulty);
            spriteDifficulty.Position.X = (gs.rectScreen.Width / 2) - (gs.textureDifficulty.Width / 2);
            spriteDifficulty.Position.Y = (gs.rectScreen.Height / 2) - (gs.textureDifficulty.Height / 2);

            spriteEndRoll = new SimpleSprite(gs.Graphics, gs.textureEndRoll);
            spriteEndRoll.Position.X = (gs.rectScreen.Width / 2) - (gs.textureEndRoll.Width / 2);
            // The end roll and "continued" images start one texture height below the bottom edge,
            // so the GameClear step can scroll them up into view.
            spriteEndRoll.Position.Y = (gs.rectScreen.Height) + (gs.textureEndRoll.Height);

            spriteContinued = new SimpleSprite(gs.Graphics, gs.textureContinued);
            spriteContinued.Position.X = (gs.rectScreen.Width / 2) - (gs.textureContinued.Width / 2);
            spriteContinued.Position.Y = (gs.rectScreen.Height) + (gs.textureContinued.Height);

        }

		public override void Update()
		{
            // The three HUD strings are cleared every frame before being rewritten, so text does
            // not pile up.
            gs.debugStringScore.Clear();
            gs.debugStringShip.Clear();
            gs.debugStringBullet.Clear();

            string text = string.Format("Score: {0:d8}", gs.Score);
            // The text is centred assuming about 10 pixels per character. For example, "Score:
            // 00001234" is 15 characters, so X = width/2 - 75.
            gs.debugStringScore.SetPosition(new Vector3((gs.rectScreen.Width / 2 - text.Length * 10 / 2), 2, 0));
            gs.debugStringScore.WriteLine(text);

            text = string.Format("Ships:{0}", gs.NumShips);
            // The ship count is right-aligned with the same 10-pixels-per-character estimate.
            gs.debugStringShip.SetPosition(new Vector3((gs.rectScreen.Width - text.Length * 10), 2, 0));
            gs.debugStringShip.WriteLine(text);

            text = string.Format("Bullets:{0}", gs.Bullets);
            gs.debugStringBullet.SetPosition(new Vector3((0), 2, 0));
            gs.debugStringBullet.WriteLine(text);

            switch (gs.Step)
            {
                case GameFrameworkSample.StepType.Opening:
                    {
                        // The Opening step waits for Enter or Start, then moves to Menu.
                        gs.debugString.WriteLine("Opening");

                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Enter | GamePadButtons.Start)) != 0)
                        {
                            gs.Step = GameFrameworkSample.StepType.Menu;
                            gs.soundPlayerButton.Play();
                        }
                        break;
                    }

                case GameFrameworkSample.StepType.Difficulty:
                    {
                        //選択
                        spriteFinger.Position.X = (gs.rectScreen.Width / 2) - (gs.textureDifficulty.Width)- 10;
                        // The finger's Y is recomputed every frame from difficulty, with rows
                        // (height+30)/5 apart. Any offset added in the move branches below is
                        // therefore replaced on the next frame.
                        spriteFinger.Position.Y = spriteDifficulty.Position.Y + difficulty * (gs.textureDifficulty.Height + 30) / 5;
                        //下
                        if (((gs.PadData.ButtonsDown & (GamePadButtons.Down)) != 0 || gs.PadData.AnalogLeftY > 0f) && difficulty < 4 && menuCheck > 10)
                        {
                            // A down press or a positive stick Y moves the cursor down, stopping
                            // at 4 and limited by menuCheck.
                            gs.soundPlayerButton.Play();
                            spriteFinger.Position.Y += (gs.textureDifficulty.Height + 30) / 5;
                            difficulty++;
                            menuCheck = 0;
                        }
                        //上
                        if (((gs.PadData.ButtonsDown & (GamePadButtons.Up)) != 0 || gs.PadData.AnalogLeftY < 0f) && difficulty > 0 && menuCheck > 10)
                        {
                            // An up press or a negative stick Y moves the cursor up, stopping at
                            // 0.
                            gs.soundPlayerButton.Play();
                            spriteFinger.Position.Y -= (gs.textureDifficulty.Height-30) / 5;
                            difficulty--;
                            menuCheck = 0;
                        }
         
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Back)) != 0)
                        {
                            // Back returns to Menu without applying a difficulty.
                            gs.soundPlayerButton.Play();
                            gs.Step = GameFrameworkSample.StepType.Menu;
                        }

                        //決定
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Enter | GamePadButtons.Start)) != 0)
                        {
                            gs.soundPlayerButton.Play();
                            // The cursor index picks the enum value. Indexes 0 to 4 map to Heaven,
                            // Easy, Normal, Hard and Hell.
                            switch (difficulty)
                            {
                                case 0:
                                    gs.difficult = GameFrameworkSample.Difficult.Heaven;
                                    break;
                                case 1:
                                    gs.difficult = GameFrameworkSample.Difficult.Easy;
                                    break;
                                case 2:
                                    gs.difficult = GameFrameworkSample.Difficult.Normal;
                                    break;
                                case 3:
                                    gs.difficult = GameFrameworkSample.Difficult.Hard;
                                    break;
                                case 4:
                                    gs.difficult = GameFrameworkSample.Difficult.Hell;
                                    break;

                            }
                            // The arrays in gs.dif are indexed by the enum's integer value, and
                            // the chosen entries are copied into the "F" fields that other actors
                            // read. For example, BallCommander compares the score with ball1CommF
                            // and ball2CommF.
                            gs.dif.enemyCommF = gs.dif.enemyComm[(int)gs.difficult];
                            gs.dif.enemy3CommF = gs.dif.enemy3Comm[(int)gs.difficult];
                            gs.dif.enemyBF = gs.dif.enemyB[(int)gs.difficult];
                            gs.dif.enemy2BF = gs.dif.enemy2B[(int)gs.difficult];
                            gs.dif.boss1HPF = gs.dif.boss1HP[(int)gs.difficult];
                            gs.dif.boss2HPF = gs.dif.boss2HP[(int)gs.difficult];
                            gs.dif.boss3HPF = gs.dif.boss3HP[(int)gs.difficult];
                            gs.dif.boss4HPF = gs.dif.boss4HP[(int)gs.difficult];
                            gs.dif.enemyHPF = gs.dif.enemyHP[(int)gs.difficult];
                            gs.dif.boss1CommF = gs.dif.boss1Comm[(int)gs.difficult];
                            gs.dif.boss2CommF = gs.dif.ball2Comm[(int)gs.difficult];
                            gs.dif.boss3CommF = gs.dif.boss3Comm[(int)gs.difficult];
                            gs.dif.ball1CommF = gs.dif.ball1Comm[(int)gs.difficult];
                            gs.dif.ball2CommF = gs.dif.ball2Comm[(int)gs.difficult];
                            gs.dif.bulletCommF = gs.dif.bulletComm[(int)gs.difficult];

                            // The player is found by its "Player" name, set back to Action and
                            // reinitialised before the new game begins.
                            Player player1 = (Player)gs.Root.Search("Player");
                            player1.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Action;
                            player1.Initilize();

                            // A fresh boss texture is loaded from the application resources at the
                            // start of each game.
                            gs.textureBoss = new Texture2D("/Application/resources/Boss.png", false);
                            gs.GameCounter = 0;
                            // A new game starts with 10 ships, a score of 0 and 5 bullets. The
                            // GameCounter frame count also restarts at 0.
                            gs.NumShips = 10;
                            gs.Score = 0;
                            gs.Bullets = 5;
                            gs.soundPlayerButton.Play();

                            // A SetBgm object is created for the game track and not kept.
                            new SetBgm(gs, GameFrameworkSample.Bgms.Game);

                            gs.m_pause = false;

                            // The player begins the game in the Invincible state.
                            player1.playerStatus = Player.PlayerStatus.Invincible;
                            // The shared Global.enemyCommander value is set from the chosen
                            // difficulty's enemyCommF.
                            Global.enemyCommander = gs.dif.enemyCommF;
                            gs.Step = GameFrameworkSample.StepType.GamePlay;
                        }
                        // menuCheck counts up every frame spent in this step.
                        menuCheck++;
                        break;
                    }
                case GameFrameworkSample.StepType.Menu:
                    {
                        //選択
                        spriteFinger.Position.X = (gs.rectScreen.Width / 2) - (gs.textureFinger.Width)-30;
                        // The finger's Y is recomputed from menu each frame, with rows
                        // (height+12)/3 apart, giving three rows.
                        spriteFinger.Position.Y = spriteMenu.Position.Y + menu * (gs.textureMenu.Height + 12) / 3;
                        //下
                        if (((gs.PadData.ButtonsDown & (GamePadButtons.Down)) != 0 || gs.PadData.AnalogLeftY > 0f) && menu < 2 && menuCheck > 10)
                        {
                            gs.soundPlayerButton.Play();
                            // Down moves to the next of the three entries, stopping at index 2.
                            spriteFinger.Position.Y += (gs.textureMenu.Height + 12) / 3;
                            menu++;
                            menuCheck = 0;
                        }
                        //上
                        if (((gs.PadData.ButtonsDown & (GamePadButtons.Up)) != 0 || gs.PadData.AnalogLeftY < 0f) && menu > 0 && menuCheck > 10)
                        {
                            gs.soundPlayerButton.Play();
                            // Up moves back toward index 0.
                            spriteFinger.Position.Y -= (gs.textureMenu.Height - 12) / 3;
                            menu--;
                            menuCheck = 0;
                        }

                        //戻る
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Back)) != 0 && gs.OnUI == false )
                        {
                            // Back and Enter are ignored while gs.OnUI is set. When gs.UItoMenu is
                            // set, a press only clears that flag, so the first press after
                            // returning from a dialog does not act.
                            if (gs.UItoMenu == false)
                            {
                                Console.WriteLine("push!");
                                gs.soundPlayerButton.Play();
                                // With no pending flag, Back returns to the title.
                                gs.Step = GameFrameworkSample.StepType.Opening;
                            }
                            else
                            {
                                gs.UItoMenu = false;
                            }
                        }

                        //決定
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Enter|GamePadButtons.Start)) != 0 && gs.OnUI == false)
                        {
                            gs.soundPlayerButton.Play();
                            switch (menu)
                            {
                                case 0:
                                    // Entry 0 opens difficulty select. The difficulty cursor keeps
                                    // its last value.
                                    gs.Step = GameFrameworkSample.StepType.Difficulty;                                  
                                    break;

                                //マイスコアボードを開く
                                case 1:
                                    {
                                        if (gs.UItoMenu == false)
                                        {
                                            // OnUI is set before the dialog is shown, so this step
                                            // ignores input until OnUI is cleared.
                                            gs.OnUI = true;
                                            gs.scoreboardDialog.SetTimer();
                                            gs.scoreboardDialog.Show();
                                            // The UI step does nothing in Update, so the game
                                            // stays there until Step is changed from outside this
                                            // class.
                                            gs.Step = GameFrameworkSample.StepType.UI;
                                        }
                                        else
                                        {
                                            gs.UItoMenu = false;
                                        }
                                        break;
                                    }
                                //マイスコアを開く
                                case 2:
                                    {
                                        if (gs.UItoMenu == false)
                                        {
                                            gs.OnUI = true;
                                            // The saved score is loaded and handed to a new
                                            // MyScore dialog, which replaces any earlier one in
                                            // gs.myScoreDialog.
                                            SaveScore ss = new SaveScore(gs.Score, SaveScore.SaveOrLoad.Load);
                                            gs.myScoreDialog = new MyScore(gs, ss);
                                            gs.myScoreDialog.Show();
                                            gs.Step = GameFrameworkSample.StepType.UI;
                                        }
                                        else
                                        {
                                            gs.UItoMenu = false;
                                        }
                                        break;
                                    }
                            }
                        }
                        menuCheck++;
                        break;
                    }
                case GameFrameworkSample.StepType.GamePlay:
                    {
                        gs.debugString.WriteLine("GamePlay");
                        // Running out of ships offers a continue if any continues remain and the
                        // current boss is not the last one. Otherwise the game goes straight to
                        // GameOver.
                        if (gs.NumShips <= 0)
                        {
                            if (gs.Continue > 0 && gs.bossNum != GameFrameworkSample.BossNum.Last)
                            {
                                // The BGM is paused rather than stopped, so accepting the continue
                                // can resume it.
                                gs.bgmPlayer.Pause();
                                gs.Step = GameFrameworkSample.StepType.Continue;
                            }
                            else
                            {
                                gs.Step = GameFrameworkSample.StepType.GameOver;
                                gs.bgmPlayer.Stop();
                            }
                            // cnt restarts so the GameOver step's 300-frame timeout begins from
                            // zero.
                            cnt = 0;
                        }
                        // GameCounter counts every GamePlay frame since the game started,
                        // including the frame in which ships run out.
                        gs.GameCounter++;
                        break;
                    }
                case GameFrameworkSample.StepType.GameOver:
                    {
                        gs.debugString.WriteLine("GameOver");

                        // The screen ends on Enter or Start, or after 300 frames. Because of
                        // short-circuiting, cnt only advances on frames with no button press.
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Enter | GamePadButtons.Start)) != 0 || ++cnt > 300)
                        {
                            // The bonus is the difficulty enum's integer value times 1000; for
                            // example, a value of 3 adds 3000.
                            gs.Score += (int)gs.difficult*1000;

                            gs.soundPlayerButton.Play();
                            new SetBgm(gs, GameFrameworkSample.Bgms.Top);
                            // AllDead.allDead(gs) is called before returning to Menu, and the boss
                            // sequence is reset to the first boss.
                            AllDead.allDead(gs);
                            gs.Step = GameFrameworkSample.StepType.Menu;

                            gs.bossNum = GameFrameworkSample.BossNum.First;
                            // GC.Collect(2) forces a full collection of all generations between
                            // games.
                            GC.Collect(2);
                            //スコア保存
                            new SaveScore(gs.Score, SaveScore.SaveOrLoad.Save);
                            gs.scoreboardDialog.SetScore(gs.Score.ToString());
                            gs.scoreboardDialog.Show();
                            gs.OnUI = true;
                        }
                        break;
                    }
                case GameFrameworkSample.StepType.GameClear:
                    {
                        gs.debugString.WriteLine("GameClear");

                        // The end roll scrolls up 2 pixels per frame until its Y falls below minus
                        // its own height.
                        if (spriteEndRoll.Position.Y >= -gs.textureEndRoll.Height)
                        {
                            spriteEndRoll.Position.Y -= 2;
                        }
                        else
                        {
                            // On Hard or Hell, the credits finish after the end roll. On other
                            // difficulties, the "continued" image scrolls up the same way first.
                            if (gs.difficult == GameFrameworkSample.Difficult.Hard||gs.difficult==GameFrameworkSample.Difficult.Hell)
                            {
                                allFinish = true;
                            }
                            else if (spriteContinued.Position.Y >= -gs.textureContinued.Height)
                            {
                                spriteContinued.Position.Y -= 2;
                            }
                            else
                            {
                                allFinish = true;
                            }
                        }

                        // Enter or Start only acts once allFinish is set, so the credits cannot be
                        // skipped.
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Enter | GamePadButtons.Start)) != 0 && allFinish)
                        {


                            allFinish = false;
                            // Both scrolling sprites return to their start below the screen, so a
                            // later clear replays the credits.
                            spriteEndRoll.Position.X = (gs.rectScreen.Width / 2) - (gs.textureEndRoll.Width / 2);
                            spriteEndRoll.Position.Y = (gs.rectScreen.Height) + (gs.textureEndRoll.Height);

                            spriteContinued.Position.X = (gs.rectScreen.Width / 2) - (gs.textureContinued.Width / 2);
                            spriteContinued.Position.Y = (gs.rectScreen.Height) + (gs.textureContinued.Height);

                            // The clear bonus is the difficulty enum's value times 3000. The rest
                            // of the exit matches the GameOver path: reset the actors and boss,
                            // collect, save and show the scoreboard.
                            gs.Score += (int)gs.difficult * 3000;
                            gs.soundPlayerButton.Play();
                            AllDead.allDead(gs);
                            gs.Step = GameFrameworkSample.StepType.Menu;

                            gs.bossNum = GameFrameworkSample.BossNum.First;
                            GC.Collect(2);
                            //スコア保存
                            new SaveScore(gs.Score, SaveScore.SaveOrLoad.Save);
                            gs.scoreboardDialog.SetScore(gs.Score.ToString());
                            gs.scoreboardDialog.Show();
                            gs.OnUI = true;
                        }
                        break;
                    }
                case GameFrameworkSample.StepType.Continue:
                    {
                        gs.debugString.WriteLine("Continue");

                        // The finger returns to the Yes position whenever conti is 0, for example
                        // on re-entering this step.
                        if (conti == 0)
                        {
                            spriteFinger.Position.X = (gs.rectScreen.Width / 2) - (gs.textureYes.Width) - (gs.textureFinger.Width) - 100;
                        }

                        // The finger always lines up vertically with the Yes and No row.
                        spriteFinger.Position.Y = spriteYes.Position.Y;

                        //左右選択
                        if (((gs.PadData.ButtonsDown & (GamePadButtons.Right)) != 0 || gs.PadData.AnalogLeftX > 0f) && menuCheck > 10 && conti < 1)
                        {
                            gs.soundPlayerButton.Play();
                            spriteFinger.Position.X = (gs.rectScreen.Width / 2) + (gs.textureFinger.Width);
                            conti++;
                            menuCheck = 0;
                        }

                        if (((gs.PadData.ButtonsDown & (GamePadButtons.Left)) != 0 || gs.PadData.AnalogLeftX < 0f) && menuCheck > 10 && conti > 0)
                        {
                            gs.soundPlayerButton.Play();
                            spriteFinger.Position.X = (gs.rectScreen.Width / 2) - (gs.textureYes.Width) - (gs.textureFinger.Width) - 100;
                            conti--;
                            menuCheck = 0;
                        }

                        //決定
                        if ((gs.PadData.ButtonsDown & (GamePadButtons.Enter | GamePadButtons.Start)) != 0)
                        {
                            // Choosing Yes revives the player as invincible and resets ships,
                            // score and bullets as for a new game. It also uses up one continue
                            // and resumes the paused BGM.
                            if (conti == 0)
                            {
                                Player player = (Player)gs.Root.Search("Player");
                                player.Status = Sce.PlayStation.Framework.Actor.ActorStatus.Action;
                                player.playerStatus = Player.PlayerStatus.Invincible;
                                gs.NumShips = 10;
                                gs.Score = 0;
                                gs.Bullets = 5;
                                gs.soundPlayerButton.Play();
                                gs.Continue--;
                                gs.bgmPlayer.Resume();
                                gs.Step = GameFrameworkSample.StepType.GamePlay;
                            }
                            else
                            {
                                // Choosing No restores Continue to 3 for the next game, then
                                // enters GameOver. Setting conti to 0 makes the next continue
                                // prompt start on Yes.
                                gs.Continue = 3;
                                gs.soundPlayerButton.Play();
                                gs.Step = GameFrameworkSample.StepType.GameOver;
                                conti = 0;
                            }

                        }
                        // menuCheck advances here too, so left and right moves obey the same
                        // spacing.
                        menuCheck++;
                        break;
                    }
                case GameFrameworkSample.StepType.UI:
                    {
                        break;
                    }
                default:
                    {
                        // Any step without a case here throws.
                        throw new Exception("default in StepType.");
                    }
            }
			base.Update();
		}

		public override void Render()
		{
			// Each step draws only its own sprites. The HUD text is rebuilt every frame but drawn
			// only during GamePlay.
			switch (gs.Step)
			{
                case GameFrameworkSample.StepType.Opening:
                    {                        
                        spriteTitle.Render();
                        spritePressStart.Render();
                        break;
                    }
                case GameFrameworkSample.StepType.GamePlay:
                    {

                        gs.debugStringScore.Render();
                        gs.debugStringShip.Render();
                        gs.debugStringBullet.Render();

                        break;
                    }
                case GameFrameworkSample.StepType.GameOver:
                    {
                        spriteGameOver.Render();
                        break;
                    }
                case GameFrameworkSample.StepType.GameClear:
                    {
                        spriteEndRoll.Render();
                        spriteContinued.Render();
                        // The clear text and press-start prompt appear only after the credits have
                        // finished.
                        if (allFinish)
                        {
                            spriteGameClear.Render();
                            spritePressStart.Render();
                        }
                        break;
                    }
                case GameFrameworkSample.StepType.Continue:
                    {
                        spriteContinue.Render();
                        spriteFinger.Render();
                        spriteYes.Render();
                        spriteNo.Render();
                        break;
                    }
                case GameFrameworkSample.StepType.Menu:
                    {
                        spriteFinger.Render();
                        spriteMenu.Render();
                        break;
                    }
                case GameFrameworkSample.StepType.Difficulty:
                    {
                        spriteFinger.Render();
                        spriteDifficulty.Render();
                        break;
                    }
                default:
                    {
                        // Any step without a case here throws.
                        throw new Exception("default in StepType.");
                    }
			}

			base.Render();
		}
	}
}
