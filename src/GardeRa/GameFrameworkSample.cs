/*
 * Runs the whole game. Initialize loads the textures, sounds and background music, then builds a
 * tree under Root: the game manager, the player, named container actors, commanders, collision
 * checkers and 20 stars. Update and Render then drive that tree once per frame. Actors find each
 * other through Root.Search by name, so the names given here must match the ones they search for.
 * Shared state lives in public fields that actors reach through their gs reference: current step,
 * difficulty, boss number, score and textures. While OnUI is true the UI system is drawn instead
 * of the tree and the tree does not update; m_pause freezes the tree the same way.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;


using Sce.PlayStation.Framework;

using Tutorial.Utility;

namespace GardeRa
{
	// メインのゲーム部分
	public class GameFrameworkSample : Sce.PlayStation.Framework.GameFramework
	{
        // 各種クラス・ファイル
        public Random rand = new Random(123);
        /// <summary>
        /// Advances only on updates where the tree actually ran, so it stops while paused or while
        /// the UI is showing.
        /// </summary>
        public int appCounter = 0;

        /// <summary>
        /// A platform pause request in g_pause becomes an in-game pause only when this is nonzero;
        /// this class never changes it.
        /// </summary>
        public uint GameCounter = 0;
		
        // メインの背景サイズ(画像のサイズはこれより大きくしないといけない
		public ImageRect rectScreen;
		
		// スプライトで使う画像の準備
		public Texture2D texturePlayer;
		public Texture2D textureStar;
		public Texture2D textureBullet;
		public Texture2D textureExplosion;
		public Texture2D textureEnemy;
		public Texture2D textureEnemyBullet;
		public Texture2D textureTitle;
		public Texture2D texturePressStart;
		public Texture2D textureGameOver;
		public Texture2D textureGameClear;
		public Texture2D textureBoss;
		public Texture2D textureBossBullet;
		public Texture2D textureBall;
		public Texture2D textureBallBullet;

		public Texture2D textureEnemy2;
		public Texture2D textureEnemy2Bullet;

		public Texture2D textureItem;
		public Texture2D textureItem2;

		public Texture2D textureItemGet;

		public Texture2D textureHighBullet;

		public Texture2D textureFinishBullet;

		public Texture2D textureWaitHighBullet;

		public Texture2D textureLifeBar;

		public Texture2D texturePause;
		public Texture2D textureContinue;
		public Texture2D textureFinger;
		public Texture2D textureYes;
		public Texture2D textureNo;

		public Texture2D textureMenu;

		public Texture2D textureDifficulty;

		public Texture2D textureExit;

		public Texture2D textureEnemy3;
		public Texture2D textureEnemy3Bullet;

		public Texture2D textureBoss3;

		public Texture2D textureBossLaser;

		public Texture2D textureBoss4;
		public Texture2D textureBoss4Bullet;
		public Texture2D textureBoss4Child;
		public Texture2D textureBoss4ChildBullet;
		public Texture2D textureBossMissile;
		public Texture2D texturePlasma;

		public Texture2D textureEndRoll;

		public Texture2D textureContinued;

		/// <summary>
		/// At startup Score is 0, and that value is what SaveScore receives when the my-score
		/// record is loaded.
		/// </summary>
		public int Score = 0;
		public int Bullets = 0;
		public int Continue = 3;

		// UIを視界にいれているかどうか
		public bool OnUI = false;

		/// <summary>
		/// Both sprites are placed once in Initialize and drawn only while m_pause is true.
		/// </summary>
		public SimpleSprite spritePause;
		public SimpleSprite spriteExit;
		/// <summary>
		/// Start toggles this during GamePlay. While it is true and forwardFrame is 0, Root is
		/// neither updated nor status-checked. Holding L and R together in this state leaves for
		/// the menu.
		/// </summary>
		public bool m_pause = false;

		/// <summary>
		/// While positive, lets Root run even when paused, one update per frame, counting down by
		/// one each time.
		/// </summary>
		private int forwardFrame = 0;

		private Sound             soundBullet;
        public SoundPlayer        soundPlayerBullet;
		private Sound             soundExplosion;
        public SoundPlayer        soundPlayerExplosion;
		private Sound             soundButton;
        public SoundPlayer        soundPlayerButton;
		
		public Bgm bgm;
		public BgmPlayer bgmPlayer;

		// 得点とかを表示するもの？（DEBUG）
		public int        NumShips;
		public DebugString debugStringScore;
		public DebugString debugStringShip;
		public DebugString debugStringBullet;

		/// <summary>
		/// Ball and other actors read this to decide whether to act.
		/// </summary>
		public StepType Step;

		// ステップの種類
		public enum StepType
		{
			Opening,	// オープニング
			GamePlay,	// 実際のゲームプレイ
			GameOver,	// ゲームオーバー
			GameClear,	// ゲームクリア
			Continue,	// コンティニュー画面
			Menu,		// ポーズやモード影響の画面
			Difficulty,	// 難易度選択
			UI,			// 画面に現在ステップ表示画面
		}

		// ボスの場所
		public BossNum bossNum;

		public enum BossNum
		{
			First,
			Second,
			Third,
			Last,
		}

		public Difficult difficult;

		public enum Difficult
		{
			Heaven,
			Easy,
			Normal,
			Hard,
			Hell,
		}

		// BGMの種類
		public Bgms bgms;

		public enum Bgms
		{
			Top,		// オープニング前	
			Game,		// ゲームプレイ時（1、2ステージ）
			Boss,		// ボス戦闘時
			LastBoss,	// ラスボス戦闘時
			EndRoll,	// エンドロール
		}

		public bool UItoMenu = false;

		public Difficulty dif;

		public MyScore myScoreDialog;

		// ルート情報
		public Actor Root
		{ 
			get { return root; }
			set { root = value; }
		}
		private Actor root;

		public ScoreboardDialog scoreboardDialog
		{
			get { return scoreboard; }
			private set { scoreboard = value; }
		}
		private ScoreboardDialog scoreboard;

		// コンストラクタ
        public GameFrameworkSample()
        {
        }

		// 初期化
		public override void Initialize()
		{
			// Keep this first, since every later step uses graphics.
			base.Initialize();

			// UI実装
			UISystem.Initialize(this.graphics);

			// ランキングとマイスコア画面作成
			scoreboardDialog = new ScoreboardDialog(this);

			// マイスコア読み込み
			var s = new SaveScore(Score, SaveScore.SaveOrLoad.Load);
			// The record loaded by SaveScore in Load mode is handed to the my-score dialog.
			myScoreDialog = new MyScore(this, s);

			// 難易度処理
			dif = new Difficulty();
			// Starts from the first entry of the difficulty's enemyB table and publishes
			// enemyCommF through Global.enemyCommander.
			dif.enemyBF = dif.enemyB[0];
			Global.enemyCommander = dif.enemyCommF;
			bossNum = BossNum.First;

			// ゲーム画面追加
			rectScreen = graphics.GetViewport();

            // 得点とかを表示するのよ（DEGUB）
			this.debugStringScore = new DebugString(this.graphics);
			// Colors are RGBA: score yellow, ship count blue, bullet count red.
			debugStringScore.SetColor(new Vector4(1.0f, 1.0f, 0.0f, 1.0f));

			this.debugStringShip = new DebugString(this.graphics);
			debugStringShip.SetColor(new Vector4(0.0f, 0.0f, 1.0f, 1.0f));

			this.debugStringBullet = new DebugString(this.graphics);
			debugStringBullet.SetColor(new Vector4(1.0f, 0.0f, 0.0f, 1.0f));

            // ルートの作成
            Root = new Actor("root");

            // 画像の読み込み
			textureTitle = new Texture2D("/Application/resources/SimpleShooting.png", false);
			texturePressStart = new Texture2D("/Application/resources/PressStart.png", false);
			textureGameOver = new Texture2D("/Application/resources/GameOver.png", false);
			textureGameClear = new Texture2D("/Application/resources/GameClear.png", false);
			
			// ポーズ
			texturePause = new Texture2D("/Application/resources/Pause.png", false);
			textureContinue = new Texture2D("/Application/resources/Continue.png", false);
			textureFinger = new Texture2D("/Application/resources/Finger.png", false);
			textureYes = new Texture2D("/Application/resources/Yes.png", false);
			textureNo = new Texture2D("/Application/resources/No.png", false);

			// メイン
			textureMenu = new Texture2D("/Application/resources/Menu.png", false);
			textureDifficulty = new Texture2D("/Application/resources/Difficulty.png", false);

			// 終わり
			textureExit = new Texture2D("/Application/Help/Exit.png", false);
			
			// エンドロール
			textureEndRoll = new Texture2D("/Application/resources/EndRoll.png", false);

			// 継続した時のみ
			textureContinued = new Texture2D("/Application/resources/Continued.png", false);

			// ゲームマネージャーのアクターを作る
			Actor gameManager = new GameManager(this, "gameManager");

			// ルートに加える
			Root.AddChild(gameManager);

            // プレイヤーのタグを作る
			this.texturePlayer = new Texture2D("/Application/resources/Player.png", false);
			// Registered as "Player", the name Ball.Update looks up every frame. It starts in Rest
			// status.
			Player player = new Player(this, "Player",this.texturePlayer);
            
			// 初期状態
			player.Status = Actor.ActorStatus.Rest;
            
			// ルートに加える
			Root.AddChild(player);

            // 弾のマネージャー？
			textureBullet = new Texture2D("/Application/resources/Bullet.png", false);
			// Each manager is an empty Actor used only as a named container. Spawners look it up
			// by this exact name and AddChild into it, as Ball does with "ballBulletManager".
			Actor bulletManager = new Actor("bulletManager");
			Root.AddChild(bulletManager);

			// ハイパー操作方法2
			textureHighBullet = new Texture2D("/Application/resources/HighBullet.png", false);
			Actor highBulletManager = new Actor("highBulletManager");
			Root.AddChild(highBulletManager);

			// 待機付きハイパー
			textureWaitHighBullet = new Texture2D("/Application/resources/WaitHighBullet.png", false);
			// Registered as "waitHighBullet" without the Manager suffix used elsewhere, so any
			// lookup must use this exact string.
			Actor waitHighManager = new Actor("waitHighBullet");
			Root.AddChild(waitHighManager);

			textureFinishBullet = new Texture2D("/Application/resources/FinishBullet.png", false);
			Actor finishBulletManager = new Actor("finishBulletManager");
			Root.AddChild(finishBulletManager);

			// 球
			textureBall = new Texture2D("/Application/resources/Ball.png", false);
			Actor ballManager = new Actor("ballManager");
			Root.AddChild(ballManager);

			// 球の弾
			textureBallBullet = new Texture2D("/Application/resources/Star.png", false);
			// Loads Star.png again as a separate Texture2D from textureStar, so each one is
			// disposed on its own in Terminate.
			Actor ballBulletManager = new Actor("ballBulletManager");
			Root.AddChild(ballBulletManager);

			// エネミーのマネージャー
			textureEnemy = new Texture2D("/Application/resources/Enemy.png", false);
			Actor enemyManager = new Actor("enemyManager");
			Root.AddChild(enemyManager);

			// エネミー弾のマネージャー
			textureEnemyBullet = new Texture2D("/Application/resources/EnemyBullet.png", false);
			Actor enemyBulletManager = new Actor("enemyBulletManager");
			Root.AddChild(enemyBulletManager);

			// 敵2
			textureEnemy2 = new Texture2D("/Application/resources/Enemy2.png", false);
			Actor enemy2Manager = new Actor("enemy2Manager");
			Root.AddChild(enemy2Manager);

			// 敵2の弾
			textureEnemy2Bullet = new Texture2D("/Application/resources/Enemy2Bullet.png", false);
			Actor enemy2BulletManager = new Actor("enemy2BulletManager");
			Root.AddChild(enemy2BulletManager);

			// 敵3
			textureEnemy3 = new Texture2D("/Application/resources/Enemy3.png", false);
			Actor enemy3Manager = new Actor("enemy3Manager");
			Root.AddChild(enemy3Manager);

			// 敵3弾
			textureEnemy3Bullet = new Texture2D("/Application/resources/Enemy3Bullet.png", false);
			Actor enemy3BulletManager = new Actor("enemy3BulletManager");
			Root.AddChild(enemy3BulletManager);

			// ボスのマネージャー
			textureBoss = new Texture2D("/Application/resources/Boss.png", false);
			Actor bossManager = new Actor("bossManager");
			Root.AddChild(bossManager);

			// ボス弾のマネージャー
			textureBossBullet = new Texture2D("/Application/resources/BossBullet.png", false);
			Actor bossBulletManager = new Actor("bossBulletManager");
			Root.AddChild(bossBulletManager);

			// ボス2専用
			Actor bossBullet2Manager = new Actor("bossBullet2Manager");
			Root.AddChild(bossBullet2Manager);

			// ボス3
			textureBoss3 = new Texture2D("/Application/resources/Boss3.png", false);
			Actor boss3Manager = new Actor("boss3Manager");
			Root.AddChild(boss3Manager);

			// ボス3弾
			Actor bossBullet3Manager = new Actor("bossBullet3Manager");
			Root.AddChild(bossBullet3Manager);

			// ボス4
			textureBoss4 = new Texture2D("/Application/resources/Boss4.png", false);
			Actor boss4Manager = new Actor("boss4Manager");
			Root.AddChild(boss4Manager);

			// ボス4弾
			textureBoss4Bullet = new Texture2D("/Application/resources/Boss4Bullet.png", false);
			Actor bossBullet4Manager = new Actor("bossBullet4Manager");
			Root.AddChild(bossBullet4Manager);

			// ボス4ミサイル
			textureBossMissile = new Texture2D("/Application/resources/BossMissile.png", false);
			Actor bossMissileManager = new Actor("bossMissileManager");
			Root.AddChild(bossMissileManager);

			// ラスボス4プラズマ
			texturePlasma = new Texture2D("/Application/resources/Plasma.png", false);
			Actor plasmaManager = new Actor("plasmaManager");
			Root.AddChild(plasmaManager);

			// ボス4子要員
			textureBoss4Child = new Texture2D("/Application/resources/Boss4Child.png", false);
			Actor boss4ChildManager = new Actor("boss4ChildManager");
			Root.AddChild(boss4ChildManager);

			// ボス4子要員の弾
			textureBoss4ChildBullet = new Texture2D("/Application/resources/Boss4ChildBullet.png", false);
			Actor boss4ChildBulletManager = new Actor("boss4ChildBulletManager");
			Root.AddChild(boss4ChildBulletManager);

			// ボスレーザー
			textureBossLaser = new Texture2D("/Application/resources/BossLaser.png", false);
			Actor bossLaserManager = new Actor("bossLaserManager");
			Root.AddChild(bossLaserManager);

			// ライフバー
			textureLifeBar = new Texture2D("/Application/resources/LifeBar.png", false);
			Actor lifeBarManager = new Actor("lifeBarManager");
			Root.AddChild(lifeBarManager);

			// アイテム1
			textureItem = new Texture2D("/Application/resources/Item.png", false);
			Actor itemManager = new Actor("itemManager");
			Root.AddChild(itemManager);
			
			// アイテム2予備
			textureItem2 = new Texture2D("/Application/resources/Item2.png", false);

			// 星の画像
			textureStar = new Texture2D("/Application/resources/Star.png", false);

			// 星のマネージャー
			Actor starManager = new Actor("starManager");

			// 星の色
			Vector4[] starColer = {
				new Vector4(0.5f,0.5f,1.0f,1.0f),
				new Vector4(0.0f,1.0f,0.0f,1.0f),
				new Vector4(1.0f,1.0f,0.0f,1.0f),	
				new Vector4(1.0f,0.5f,0.0f,1.0f),
				new Vector4(1.0f,0.0f,0.0f,1.0f),
			};

			// rectScreen must already hold the viewport here. The 20 stars land at random points
			// on screen at depth 0.6; because rand is seeded with 123, the layout is the same on
			// every run. Colors cycle by i % 5, so star 0 and star 5 share the first color. The
			// last argument falls in [0.5, 1.5).
			Star star;

			for (int i = 0; i < 20; i++)
			{
				star = new Star(
					this,
					"star" + i,
					this.textureStar,
					new Vector3(
						(float)(rectScreen.Width * rand.NextDouble()),
						(float)(rectScreen.Height * rand.NextDouble()),
						0.6f
                    ),
                    starColer[i % starColer.Length],
					(float)(1.0f * (rand.NextDouble() + 0.5))
                    );

                starManager.AddChild(star);
			}

			// Attached to Root only after all of its stars have been added.
			Root.AddChild(starManager);

            // 爆発エフェクトのマネージャー
			textureExplosion = new Texture2D("/Application/resources/GraySmoke.png", false);
			Actor effectManager = new Actor("effectManager");
			Root.AddChild(effectManager);

			// アイテムゲットのマネージャー
			textureItemGet = new Texture2D("/Application/resources/ItemGet.png", false);
			Actor itemGetManager = new Actor("itemGetManager");
			Root.AddChild(itemGetManager);

            // ボールの指示を出す
			var ballCommander = new BallCommander(this, "ballCommander");
			Root.AddChild(ballCommander);

            // エネミーの指示を出す
			var enemyCommander = new EnemyCommander(this, "enemyCommander");
			Root.AddChild(enemyCommander);

            // 敵2の指示を出す
			var enemy2Commander = new Enemy2Commander(this, "enemy2Commander");
			Root.AddChild(enemy2Commander);

			// 敵3の指示を出す
			var enemy3Commander = new Enemy3Commander(this, "enemy3Commander");
			Root.AddChild(enemy3Commander);

            // 衝突チェッククラスを呼び出す
			var collisionCheck = new CollisionCheck(this,"collisionCheck");
			Root.AddChild(collisionCheck);
			
			var collisionCheck2 = new CollisionCheck2(this, "collisionCheck2");
			Root.AddChild(collisionCheck2);

			var collisionCheck3 = new CollisionCheck3(this, "collisionCheck3");
			Root.AddChild(collisionCheck3);
            
            // ボス1の指示
			var bossCommander = new BossCommander(this, "bossCommander");
			Root.AddChild(bossCommander);

			// ボス3の指示
			var boss3Commander = new Boss3Commander(this, "boss3Commander");
			Root.AddChild(boss3Commander);

			// ボス4の指示
			var boss4Commander = new Boss4Commander(this, "boss4Commander");
			Root.AddChild(boss4Commander);

			// 攻撃音を読み込む
			soundBullet = new Sound("/Application/sound/cshot.wav");
			soundPlayerBullet = soundBullet.CreatePlayer();

			// 爆発音を読み込む
			soundExplosion = new Sound("/Application/sound/Explosion.wav");
			soundPlayerExplosion = soundExplosion.CreatePlayer();
			// Explosions play at half volume and button presses at 0.1. The bullet player keeps
			// its default volume.
			soundPlayerExplosion.Volume = 0.5f;

			// ボタンの音を読み込む
			soundButton = new Sound("/Application/sound/Enter.wav");
			soundPlayerButton = soundButton.CreatePlayer();
			soundPlayerButton.Volume = 0.1f;
			
			// BGMを読み込む
			bgm = new Bgm("/Application/sound/Top.mp3");
			// The title track starts at once and loops. SetBgm replaces it when the game returns
			// to the menu.
			bgmPlayer = bgm.CreatePlayer();
			bgmPlayer.Loop = true;
			bgmPlayer.Play();

			// 画像をメニューのところだけで表示する
			spritePause = new SimpleSprite(base.Graphics, this.texturePause);
			// Centers the image horizontally and puts its bottom edge at the screen's vertical
			// middle. The math is integer division, so with a width of 960 and a texture 201 wide,
			// X = 480 - 100 = 380.
			spritePause.Position.X = rectScreen.Width / 2 - this.texturePause.Width / 2;
			spritePause.Position.Y = rectScreen.Height / 2 - this.texturePause.Height;

			spriteExit = new SimpleSprite(base.Graphics, this.textureExit);
			spriteExit.Position.X = rectScreen.Width / 2 - this.textureExit.Width / 2;
			// Places the exit image two of its own heights below the screen's vertical middle,
			// under the pause image.
			spriteExit.Position.Y = rectScreen.Height / 2 + this.textureExit.Height * 2;

            // スコアボードを閉じるとき
			scoreboardDialog.Hidden += delegate {
				OnUI = false;
			};

			// マイスコアを閉じるとき
			myScoreDialog.Hidden += delegate {
				OnUI = false;
			};

		}

		// 更新処理
		public override void Update()
		{
			base.Update();
            
			// A property cannot be passed by ref, so the pad state is copied into a local for
			// UISystem.Update. Later checks still read PadData itself.
			var padData = PadData;
			UISystem.Update(Touch.GetData(0), ref padData);

			// UIの起動状態によって変更
			if (OnUI == false)
			{
				// Turns the framework pause flag into the game's own pause, but only during actual
				// play after GameCounter has become nonzero. g_pause is cleared so this happens
				// just once per request.
				if (g_pause == true && Step == StepType.GamePlay && this.GameCounter != 0)
				{
					// g_pause無効化
					m_pause = true;
					g_pause = false;
				}

				// Startボタンが押されていた場合
				if((this.PadData.ButtonsDown & GamePadButtons.Start) != 0  && Step == StepType.GamePlay) {

					// 音を鳴らす
					soundPlayerButton.Play();
					
					// ポーズ状態変更
					m_pause = m_pause ? false : true;
				}
				
				// The tree runs when not paused, or while paused if forwardFrame still has steps
				// left. CheckStatus always follows Update within the same frame.
				if (forwardFrame > 0 || m_pause == false)
				{
					// ルートのアップデート
					Root.Update();

					// ルートのステータスチェック
					Root.CheckStatus();

					// この処理を実行するたびにカウントを増やす
					appCounter++;

					// Only steps taken while forwardFrame was positive use it up, including steps
					// taken while unpaused.
					if (forwardFrame > 0) forwardFrame--;
				}
				else
				{
					// ポーズ中
					debugString.WriteLine("Pause");
				}

				// LボタンとRボタンを押したらメインへ
				if ((this.PadData.Buttons & GamePadButtons.R) != 0 &&
					(this.PadData.Buttons & GamePadButtons.L) != 0 &&
					m_pause == true)
				{
					// Holding R and L while paused switches to the title music, moves to the Menu
					// step and calls AllDead.allDead. m_pause is then cleared so the tree is not
					// left frozen.
					new SetBgm(this, Bgms.Top);
					Step = StepType.Menu;
					AllDead.allDead(this);
					m_pause = false;
				}
			}
		}

		// 描画処理
		public override void Render()
		{
			// ビューポートをクリアする
			graphics.Clear();

			// UI上の内容
			if (OnUI == true)
			{			
				// While a dialog is open, only the UI is drawn, not the tree.
				UISystem.Render();
			}
			else
			{
				// Depth testing is turned on only for the tree branch; the UI branch draws without
				// it.
				graphics.Enable(EnableMode.DepthTest);

				// ポーズ状態の画像
				if (m_pause == true)
				{
					// The pause images are drawn before the tree, in the same frame.
					this.spritePause.Render();
					this.spriteExit.Render();
				}

				// ルート下の描画処理
				Root.Render();
			}
			
			// Runs in both branches, after this frame's drawing.
			base.Render();
		}
		
		// 終了処理
		public override void Terminate()
		{
			// 弾
			this.texturePlayer.Dispose();
			this.textureStar.Dispose();
			this.textureBullet.Dispose();
			this.textureHighBullet.Dispose();
			this.textureWaitHighBullet.Dispose();
			this.textureFinishBullet.Dispose();
			this.textureBall.Dispose();
			this.textureBallBullet.Dispose();
			this.textureExplosion.Dispose();
			this.textureEnemy.Dispose();
			this.textureEnemyBullet.Dispose();
			this.textureEnemy2.Dispose();
			this.textureEnemy2Bullet.Dispose();
			this.textureEnemy3.Dispose();
			this.textureEnemy3Bullet.Dispose();
			this.textureBoss.Dispose();
			this.textureBoss3.Dispose();
			this.textureBoss4.Dispose();
			this.textureBoss4Child.Dispose();
			this.textureBossBullet.Dispose();
			this.textureBoss4ChildBullet.Dispose();
			this.textureBossLaser.Dispose();
			this.textureBossMissile.Dispose();
			this.texturePlasma.Dispose();
			this.textureItem.Dispose();
			this.textureItem2.Dispose();
			this.textureItemGet.Dispose();
			this.textureTitle.Dispose();
			this.texturePressStart.Dispose();
			this.textureGameOver.Dispose();
			this.texturePause.Dispose();
			this.textureContinue.Dispose();
			this.textureFinger.Dispose();
			this.textureYes.Dispose();
			this.textureNo.Dispose();
			this.textureLifeBar.Dispose();
			this.textureMenu.Dispose();
			this.textureDifficulty.Dispose();
			this.textureExit.Dispose();
			this.textureEndRoll.Dispose();
			this.textureContinued.Dispose();
			this.textureGameClear.Dispose();
			this.textureBoss4Bullet.Dispose();

			// 音系
			soundBullet.Dispose();
			// Each sound is disposed together with the player created from it.
			soundPlayerBullet.Dispose();
			soundExplosion.Dispose();
			soundPlayerExplosion.Dispose();
			soundButton.Dispose();
			soundPlayerButton.Dispose();
			bgm.Dispose();
			bgmPlayer.Dispose();
	
			// Called last, after this class's own resources have been released.
			base.Terminate();
		}
	}
}
