/*
 * Draws a bar as wide as the screen and 5 units tall. Its width follows Global.bossLife as a
 * fraction of the HP passed in at construction, and it marks itself Dead once that life reaches
 * zero.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Framework;

using Tutorial.Utility;

namespace GardeRa
{
	// ライフバー処理
	public class LifeBar : GameActor
	{
		private float maxLife;

		private float bossLife = 0;

		public LifeBar(GameFrameworkSample gs, string name, 
			Texture2D textrue, Vector3 position, int HP) : base(gs, name)
		{
			// The static idNum adds a suffix to each bar's name, so bars created one after another
			// get different names.
			base.Name = name + idNum;
			sprite = new SimpleSprite(gs.Graphics, textrue);
			sprite.Scale.X = gs.rectScreen.Width;
			Sprite.Scale.Y = 5.0f;
			sprite.Center.Y = 0.5f;
			idNum++;
			maxLife = HP;
			sprite.Position = position;
		}
			
		// 処理
		public override void Update()
		{
			if (Global.bossLife < 0)
			{
				Global.bossLife = 0;
			}

			bossLife = Global.bossLife;

			// Negative life was clamped to 0 above, so the width is never negative. Example: HP
			// 200, life 50 and width 960 give 0.25 × 960 = 240.
			sprite.Scale.X = (bossLife / maxLife) * gs.rectScreen.Width;

			if (bossLife <= 0)
			{
				base.Status = ActorStatus.Dead;
			}

            base.Update();
		}
		
		private static int idNum = 0;
	}
}
