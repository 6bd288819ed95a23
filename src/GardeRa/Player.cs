/*
 * Controls the player's ship as a small state machine over PlayerStatus. In the play and
 * game-clear steps, a Normal or Invincible ship reads the gamepad each frame to move within the
 * screen and fire normal shots, a 32-way burst or a finish bullet. An Explosion waits 60 frames,
 * then respawns as Invincible or becomes GameOver, depending on gs.NumShips. cnt times both the
 * invincible and explosion phases and is reset on each change, while bulletCnt and highBullet
 * count every update in any state.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;


using Tutorial.Utility;
using Sce.PlayStation.Framework;

namespace GardeRa
{
    public class Player : GameActor
    {
        public enum PlayerStatus
        {
            Normal,         // 通常状態
            Explosion,      // 爆発中
            Invincible,     // 無敵状態
            GameOver,       // ゲームオーバー
        }
        public enum KeyChar
        {
            Up = '0', 
            Down = '1',
            Right = '2',
            Leght = '3', 
            TriggerR = '4',
            TriggerL = '5',
            Triangle = '6', 
            Square = '7',
            Circle = '8', 
            Cross = '9',
        }
        private int cnt;

        private int bulletCnt = 0;
        /// <summary>
        /// Frames since the last burst. It starts at 3600, so the burst is ready at once, and it
        /// recharges after 3600 frames.
        /// </summary>
        private int highBullet = 3600;
        private int speed = 4;
        private bool[] nowKeyStatus = new bool[10];
        private bool[] oldKeyStatus = new bool[10];
        public PlayerStatus playerStatus;
        public Player(GameFrameworkSample gs, string name, Texture2D textrue)
            : base(gs, name)
        {
            this.sprite = new SimpleSprite(gs.Graphics, textrue);
            this.sprite.Center.X = 0.5f;
            this.sprite.Center.Y = 0.5f;
            Initilize();
        }
        /// <summary>
        /// Puts the ship in Normal state at half the screen width and three quarters of the height.
        /// The constructor calls it, and it can be called again to reset the ship.
        /// </summary>
        public void Initilize()
        {
            playerStatus = PlayerStatus.Normal;
            sprite.Position.X = gs.rectScreen.Width / 2;
            sprite.Position.Y = gs.rectScreen.Height * 3 / 4;
            sprite.Position.Z = 0.1f;
            cnt = 0;
        }
        public override void Update()
        {
            // In the menu step a Normal or Invincible ship is set to Rest.
            if ((playerStatus == PlayerStatus.Normal || playerStatus == PlayerStatus.Invincible) && gs.Step == GameFrameworkSample.StepType.Menu)
            {
                Status = ActorStatus.Rest;
            }

            if ((playerStatus == PlayerStatus.Normal || playerStatus == PlayerStatus.Invincible) &&
                (gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear))
            {
                // 無敵モード
                if (playerStatus == PlayerStatus.Invincible)
                {
                    if ((++cnt) > 120)
                    {
                        // Invincibility lasts 120 frames. Full colour has to be restored because
                        // the flicker below leaves alpha at 0.75 or 0.2.
                        playerStatus = PlayerStatus.Normal;
                        Sprite.SetColor(Vector4.One);
                        cnt = 0;
                    }
                }

                // ブレーキ＋ショット状態を取得
                if ((gs.PadData.Buttons & GamePadButtons.R) != 0 && (gs.PadData.Buttons & GamePadButtons.L) != 0) {speed = 4; }
                else if ((gs.PadData.Buttons & GamePadButtons.R) != 0) {speed = 6; }
                else if ((gs.PadData.Buttons & GamePadButtons.L) != 0){ speed = 2;}
                else { speed = 4;}

                // 十字キーで移動
                if ((gs.PadData.Buttons & GamePadButtons.Left) != 0 ||( gs.PadData.AnalogLeftX <  0.0d ))
                {
                    // Speed was just set from the shoulder buttons: 6 for R alone, 2 for L alone,
                    // 4 for both or neither. Any nonzero stick value moves the ship at full speed,
                    // and each axis is clamped so the ship stays half its size inside the screen.
                    sprite.Position.X  -= speed;
                    if (sprite.Position.X  < (sprite.Width / 2)) sprite.Position.X  = (sprite.Width / 2);
                }
                if ((gs.PadData.Buttons & GamePadButtons.Right) != 0 ||  (gs.PadData.AnalogLeftX>0.0d ))
                {
                    sprite.Position.X  += speed;
                    if (sprite.Position.X  > (gs.rectScreen.Width  - (sprite.Width / 2))) sprite.Position.X  = (gs.rectScreen.Width  - (sprite.Width / 2));
                }
                if ((gs.PadData.Buttons & GamePadButtons.Up) != 0 ||  (gs.PadData.AnalogLeftY<0.0d ))
                {
                    sprite.Position.Y  -= speed;
                    if (sprite.Position.Y  < (sprite.Height / 2)) sprite.Position.Y  = (sprite.Height / 2);
                }
                if ((gs.PadData.Buttons & GamePadButtons.Down) != 0 ||  (gs.PadData.AnalogLeftY>0.0d ))
                {
                    sprite.Position.Y  += speed;
                    if (sprite.Position.Y  > (gs.rectScreen.Height  - (sprite.Height / 2))) sprite.Position.Y  = (gs.rectScreen.Height  - (sprite.Height / 2));
                }

                // ○ボタンでビーム発射

                if ((gs.PadData.Buttons & (GamePadButtons.Enter | GamePadButtons.Square)) != 0 && bulletCnt % 10 == 0)
                {
                    // Holding Enter or Square fires only on frames where bulletCnt is a multiple
                    // of 10, so at most one volley per 10 frames. Below dif.bulletCommF score it
                    // fires one bullet; from there it fires three bullets 30 pixels apart
                    // vertically.
                    if (gs.Score < gs.dif.bulletCommF)
                    {
                        gs.soundPlayerBullet.Play();
                        gs.Root.Search("bulletManager").AddChild(new Bullet(gs, "bullet", gs.textureBullet, new Vector3(this.Sprite.Position.X, this.Sprite.Position.Y, 0.4f)));
                    }
                    else
                    {
                        gs.soundPlayerBullet.Play();
                        gs.Root.Search("bulletManager").AddChild(new Bullet(gs, "bullet", gs.textureBullet, new Vector3(this.Sprite.Position.X, this.Sprite.Position.Y + 30.0f, 0.4f)));
                        gs.Root.Search("bulletManager").AddChild(new Bullet(gs, "bullet", gs.textureBullet, new Vector3(this.Sprite.Position.X, this.Sprite.Position.Y - 30.0f, 0.4f)));
                        gs.Root.Search("bulletManager").AddChild(new Bullet(gs, "bullet", gs.textureBullet, new Vector3(this.Sprite.Position.X, this.Sprite.Position.Y, 0.4f)));
                    }
                }
                // ButtonsDown requires a fresh Triangle press. The burst sends 32 HighBullets
                // 11.25 degrees apart, then the charge counter restarts at 0.
                if((gs.PadData.ButtonsDown & GamePadButtons.Triangle) != 0 && highBullet >= 3600)
                {
                    for(int i = 0; i < 32; i++)
                    {
                        gs.Root.Search("highBulletManager").AddChild(new HighBullet(gs, "highBullet", gs.textureHighBullet, new Vector3(this.Sprite.Position.X, this.Sprite.Position.Y, 0.4f), i*360.0f/32));
                    }
                    highBullet = 0;
                }
                // highBullet equals 3600 exactly once per charge, so one WaitHighBullet ready
                // indicator is added then. This also happens on the very first update, unless
                // Triangle fires that frame.
                if (highBullet == 3600)
                {
                    gs.Root.Search("waitHighBullet").AddChild(new WaitHighBullet(gs, "waitHighBullet", gs.textureWaitHighBullet, new Vector3(this.Sprite.Position.X, this.Sprite.Position.Y, 0.4f)));
                }
                // Back fires a FinishBullet from the left edge at mid height and spends one of
                // gs.Bullets, but only while FinishBullet.OnDead is true.
                if ((gs.PadData.ButtonsDown & GamePadButtons.Back) != 0 && gs.Bullets > 0 && FinishBullet.OnDead == true)
                {
                    gs.Root.Search("finishBulletManager").AddChild(new FinishBullet(gs, "finishBullet", gs.textureFinishBullet, new Vector3(0, gs.rectScreen.Height / 2.0f, 0.4f)));
                    gs.Bullets--;
                }
            }
            else if (playerStatus == PlayerStatus.Explosion)
            {
                // The ship is set to UpdateOnly while the explosion plays. After 60 frames it
                // returns to Action as Invincible if gs.NumShips is above 0; otherwise it stays
                // UpdateOnly as GameOver.
                Status = ActorStatus.UpdateOnly;
                if ((++cnt) > 60)
                {
                    if (gs.NumShips > 0)
                    {
                        Status = ActorStatus.Action;
                        playerStatus = PlayerStatus.Invincible;
                        cnt = 0;
                    }
                    else
                    {
                        playerStatus = PlayerStatus.GameOver;
                        Status = ActorStatus.UpdateOnly;
                    }
                }
            }
            if (playerStatus == PlayerStatus.Invincible)
            {
                // The flicker alternates alpha between 0.75 and 0.2 on even and odd appCounter
                // values.
                if (gs.appCounter % 2 == 0)
                {
                    Sprite.SetColor(1.0f, 1.0f, 1.0f, 0.75f);

                }
                else
                {
                    Sprite.SetColor(1.0f, 1.0f, 1.0f, 0.2f);
                }
            }


            ++bulletCnt;
            ++highBullet;
            base.Update();
        }
    }
}
