/*
 * Keeps a ball orbiting the actor named "Player" during the GamePlay and GameClear steps, moving
 * its angle forward by 3 degrees per update. While its status is Action, it also adds a BallBullet
 * to "ballBulletManager", aimed straight out from the player through the ball.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Framework;
using Sce.PlayStation.Core.Input;

using Tutorial.Utility;


namespace GardeRa
{
	// プレイヤーの周りを回って弾を撃つ球
	public class Ball : GameActor
	{
		/// <summary>
		/// Counts updates between shots. After a shot it is set to 0 and then incremented in the
		/// same update, so a shot fires once every 10 updates while in Action.
		/// </summary>
		private int cnt;
		private int deg = 0;

		// コンストラクタ
		public Ball(GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int deg) : base(gs, name)
		{
			sprite = new SimpleSprite(gs.Graphics, textrue);
			sprite.Center.X = 0.5f;
			sprite.Center.Y = 0.5f;
			sprite.Position = position;

			this.deg = deg;
		}
		
        // 更新処理
		public override void Update()
		{
			// ゲーム中のみ
			if (gs.Step == GameFrameworkSample.StepType.GamePlay ||
				gs.Step == GameFrameworkSample.StepType.GameClear)
			{
				var player = (GameActor)gs.Root.Search("Player");

				// ハイパー時
				if ((gs.PadData.Buttons & GamePadButtons.L) != 0)
				{
					// Holding L draws the orbit in to a radius of 30 instead of 60.
					this.sprite.Position.X = player.Sprite.Position.X + (float)(30.0f * Math.Cos(Math.PI / 180 * deg));
					this.sprite.Position.Y = player.Sprite.Position.Y + (float)(30.0f * Math.Sin(Math.PI / 180 * deg));
				}
				else
				{
					this.sprite.Position.X = player.Sprite.Position.X + (float)(60.0f * Math.Cos(Math.PI / 180 * deg));
					this.sprite.Position.Y = player.Sprite.Position.Y + (float)(60.0f * Math.Sin(Math.PI / 180 * deg));
				}

				if (Status == ActorStatus.Action && cnt == 10)
				{
					var vec = new Vector2();

					// Example: deg 90 gives (0, 60), which normalizes to (0, 1), so the bullet
					// flies outward along the ball's radius.
					vec.X = (float)(60.0f * Math.Cos(Math.PI / 180 * deg));
					vec.Y = (float)(60.0f * Math.Sin(Math.PI / 180 * deg));

					// 方向のみ必要な為
					vec = vec.Normalize();

					// 弾をだす
					gs.Root.Search("ballBulletManager").AddChild(new BallBullet(gs, "ballBullet", gs.textureBallBullet, new Vector3(this.sprite.Position.X, this.sprite.Position.Y, 0.5f), vec));
					cnt = 0;
				}

				if (cnt > 20)
				{
					cnt = 0;
				}

				if (deg == 360)
				{
					deg = 0;
				}

				cnt++;
				deg += 3;
			}

			base.Update();
		}
	}
}
