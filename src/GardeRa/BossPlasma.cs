/*
 * Defines a boss projectile whose HP works as a lifetime that counts down once per update while
 * the game is in play or clear.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using Sce.PlayStation.Framework;


using Tutorial.Utility;

namespace GardeRa
{
	public class BossPlasma : GameActor
	{
		int cnt=0;

		public BossPlasma (GameFrameworkSample gs, string name, Texture2D textrue, Vector3 position, int HP) : base(gs, name)
		{
			sprite = new SimpleSprite(gs.Graphics, textrue);
			sprite.Scale.X = 0.2f;
			sprite.Scale.Y = 0.2f;
			sprite.Center.X = 0.5f;
			sprite.Center.Y = 0.5f;
			sprite.Position = position;
			Sprite.HP = HP;
			cnt=0;
		}

		public override void Update ()
		{

			if(gs.Step == GameFrameworkSample.StepType.GamePlay || gs.Step == GameFrameworkSample.StepType.GameClear){

				// The check runs before the decrement, so a starting HP of 3 marks the actor Dead
				// on its fourth counted update.
				if(Sprite.HP <= 0){
					Status = ActorStatus.Dead;
				}

				// Growth starts on the seventh counted update, when cnt reaches 6.
				if(Sprite.Scale.Y <= 3 && cnt>5){
					Sprite.Scale.Y+=0.1f;
					Sprite.Scale.X+=0.1f;
				}

				Sprite.HP--;
				cnt++;
			}


			base.Update ();
		}
	}
}
