/*
 * Resolves collisions for one frame of a shooter, but only while the boss stage is First or
 * Second. It looks up each actor group by name under gs.Root and tests pairs of actors with a box
 * check: a hit needs both the X gap and the Y gap below that pair's limit. Player shots are
 * handled first, in this order: high, finish, normal, then ball bullets. After them, each Ball
 * sweeps enemies and items, and last the player is tested against enemies, items, the boss and
 * enemy shots. Results go to the shared counters gs.Score, gs.NumShips, gs.Bullets,
 * Global.bossLife, Global.enemyCommander and the static OnHit. Since shots run before the player
 * tests, an enemy marked Dead earlier in the frame can no longer hit the player in that frame.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Framework;

namespace GardeRa
{
	/// <summary>
	/// An actor whose Update performs the collision pass; it has no sprite handling of its own and
	/// passes control to GameActor.Update when it is done.
	/// </summary>
	public class CollisionCheck:GameActor
	{
		/// <summary>
		/// Limits finish-bullet damage to the boss: the first finish-bullet hit sets it true, and
		/// from then on finish bullets cannot hurt the boss. Nothing in this class sets it back to
		/// false. Because it is static, every instance shares it.
		/// </summary>
		public static bool OnHit=false;
		/// <summary>
		/// Half-height of the boss hit box on the Y axis, set again each frame from the boss
		/// number. The high, normal and ball bullet tests use it, and so does the player-to-boss
		/// test.
		/// </summary>
		private int bossY;
		public CollisionCheck(GameFrameworkSample gs,string name):base(gs,name)
		{
			
		}
		/// <summary>
		/// Runs once per frame as an actor update, and each pass recomputes every hit from the
		/// current positions. A target marked Dead stops matching, because every test needs Status
		/// == Action.
		/// </summary>
		public override void Update ()
		{
			// For any other boss number the collision pass is skipped completely, and only
			// base.Update runs.
			if(gs.bossNum == GameFrameworkSample.BossNum.First || gs.bossNum == GameFrameworkSample.BossNum.Second)
			{
				// The cast throws InvalidCastException if the actor named "Player" is not a
				// Player.
				var player = (Player)gs.Root.Search("Player");
			
				// The groups are looked up by name on every frame. The foreach loops below name an
				// element type, so each child of a group has to be of that type, or the cast
				// inside the loop throws.
				var bulletManager=gs.Root.Search("bulletManager");
				var highBulletManager=gs.Root.Search("highBulletManager");
				var finishBulletManager=gs.Root.Search("finishBulletManager");
				var ballManager=gs.Root.Search("ballManager");
				var ballBulletManager=gs.Root.Search("ballBulletManager");
				var enemyManager=gs.Root.Search("enemyManager");
				var enemy2Manager=gs.Root.Search("enemy2Manager");
				var enemy3Manager=gs.Root.Search("enemy3Manager");
				var bossManager=gs.Root.Search("bossManager");
				var enemyBulletManager=gs.Root.Search("enemyBulletManager");
				var enemy2BulletManager=gs.Root.Search("enemy2BulletManager");
				var enemy3BulletManager=gs.Root.Search("enemy3BulletManager");
				var bossBulletManager=gs.Root.Search("bossBulletManager");
				var bossBullet2Manager=gs.Root.Search("bossBullet2Manager");
				var itemManager=gs.Root.Search("itemManager");
				var effectManager = gs.Root.Search ("effectManager");
				var itemGetManager=gs.Root.Search("itemGetManager");
				
				// Example: for First the boss box is |dx| < 30 and |dy| < 140 for shots, so 60
				// wide by 280 tall. For Second the height shrinks to 240.
				if(gs.bossNum == GameFrameworkSample.BossNum.First)
				{
					bossY=140;
				}
				else
				{
					bossY=120;
				}
			//パップパップ
				foreach(HighBullet a in highBulletManager.Children)
				{
					// Dead high bullets are skipped here. The inner tests still check a.Status
					// again, because a bullet marked Dead after one hit must not also hit a later
					// target. As a result each bullet hits at most one target across all four
					// loops.
					if(a.Status==Actor.ActorStatus.Action)
					{
										
						foreach(Enemy enemy in enemyManager.Children)
						{
							// The box is 30 on each axis. Example: bullet at (400, 200) and enemy
							// at (425, 229) gives dx 25 and dy 29, which is a hit; moving the
							// enemy to Y 230 is a miss.
							if(a.Status==Actor.ActorStatus.Action && enemy.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy.Sprite.Position.Y)<30)
							{
								a.Status=Actor.ActorStatus.Dead;
								// Each high bullet takes off 10 HP, and the enemy dies once HP is
								// zero or below. Example: HP 25 goes to 15, then 5, then -5, so it
								// dies on the third hit.
								enemy.Sprite.HP-=10;
								if(enemy.Sprite.HP<=0)
								{
									enemy.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy.Sprite.Position.X,enemy.Sprite.Position.Y,0.3f)));
									// The dropped item spawns 30 units to the right of the dead
									// enemy at depth 0.2, and the explosion sits at depth 0.3.
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy.Sprite.Position.X+30,enemy.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
					
						foreach(Enemy2 enemy2 in enemy2Manager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && enemy2.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy2.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy2.Sprite.Position.Y)<30)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy2.Sprite.HP-=10;
								if(enemy2.Sprite.HP<=0)
								{
									enemy2.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy2.Sprite.Position.X,enemy2.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy2.Sprite.Position.X+30,enemy2.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3Manager.Children)
						{
							// Enemy3 has a smaller box for high bullets (16) than for normal
							// bullets (20), and ball bullets use 10.
							if(a.Status==Actor.ActorStatus.Action && enemy3.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy3.Sprite.Position.X)<16 && Math.Abs(a.Sprite.Position.Y-enemy3.Sprite.Position.Y)<16)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy3.Sprite.HP-=10;
								if(enemy3.Sprite.HP<=0)
								{
									enemy3.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy3.Sprite.Position.X,enemy3.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy3.Sprite.Position.X+30,enemy3.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
										
						foreach(Boss boss in bossManager.Children)
						{
							// The boss is wide on X only up to 30, but on Y it reaches as far as
							// bossY.
							if(a.Status==Actor.ActorStatus.Action && boss.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-boss.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-boss.Sprite.Position.Y)<bossY)
							{
								a.Status=Actor.ActorStatus.Dead;
								boss.Sprite.HP-=10;
								// Global.bossLife copies the boss HP after every hit, so it can
								// drop below zero on the final hit.
								Global.bossLife=boss.Sprite.HP;
								
								if(boss.Sprite.HP<=0)
								{
									boss.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(boss.Sprite.Position.X,boss.Sprite.Position.Y,0.3f)));
									// Drops ten items around the boss on a circle of radius 60 at
									// 36° steps. Each one is shifted by i·π, to the left on X and
									// down on Y. Example: i = 0 gives (X+60, Y), and i = 5 gives
									// about (X−75.7, Y+15.7).
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem2,new Vector3(boss.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),boss.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),0.2f)));
									}
									// A boss kill pays 1000 points, one extra bullet and one extra
									// ship. It also sets Global.enemyCommander back to the
									// difficulty's enemyCommF value.
									gs.Score+=1000;
									gs.Bullets+=1;
									gs.NumShips+=1;
									gs.soundPlayerExplosion.Play();
									Global.enemyCommander=gs.dif.enemyCommF;
									// A BossDead is built with the current boss number, and the
									// new object is not kept in any variable.
									new BossDead(gs,gs.bossNum);
								}
							}
						}
					}
				}
			
			//ふぃにっしゅ
				foreach(FinishBullet a in finishBulletManager.Children)
				{
					// A finish bullet is never marked Dead here, so it keeps hitting through the
					// whole frame. Its tests compare only X, so anything within 10 units of its
					// column is hit, whatever its height.
					if(a.Status==Actor.ActorStatus.Action)
					{
						foreach(Enemy enemy in enemyManager.Children)
						{
							// Finish bullets kill outright without touching HP. They drop no item,
							// and Enemy and Enemy2 pay 100 points.
							if(enemy.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy.Sprite.Position.X)<10)
							{
								enemy.Status=Actor.ActorStatus.Dead;
								effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy.Sprite.Position.X,enemy.Sprite.Position.Y,0.3f)));
								gs.Score+=100;
								gs.soundPlayerExplosion.Play();
							}
						}
					
						foreach(Enemy2 enemy2 in enemy2Manager.Children)
						{
							if(enemy2.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy2.Sprite.Position.X)<10)
							{
								enemy2.Status=Actor.ActorStatus.Dead;
								effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy2.Sprite.Position.X,enemy2.Sprite.Position.Y,0.3f)));
								gs.Score+=100;
								gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3Manager.Children)
						{
							if(enemy3.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy3.Sprite.Position.X)<10)
							{
								enemy3.Status=Actor.ActorStatus.Dead;
								effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy3.Sprite.Position.X,enemy3.Sprite.Position.Y,0.3f)));
								// Enemy3 pays 200 points to a finish bullet, but only 100 for any
								// other kind of kill.
								gs.Score+=200;
								gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Boss boss in bossManager.Children)
						{
							// The boss takes only one finish-bullet hit, since OnHit stays true
							// afterwards. Its column is also tighter, |dx| <= 6.
							if(boss.Status==Actor.ActorStatus.Action && OnHit==false &&  Math.Abs(boss.Sprite.Position.X-a.Sprite.Position.X)<=6)
							{
								// The 200 damage is applied once. If it brings HP to zero or
								// below, the boss kill rewards follow.
								boss.Sprite.HP-=200;
								Global.bossLife=boss.Sprite.HP;
								OnHit=true;
								// Every finish-bullet hit on the boss makes an explosion, so a
								// killing hit makes two, one here and one inside the kill branch.
								effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(boss.Sprite.Position.X,boss.Sprite.Position.Y,0.3f)));
								if(boss.Sprite.HP<=0)
								{
									boss.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(boss.Sprite.Position.X,boss.Sprite.Position.Y,0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem2,new Vector3(boss.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),boss.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),0.2f)));
									}
									gs.Score+=1000;
									gs.Bullets+=1;
									gs.NumShips+=1;
									gs.soundPlayerExplosion.Play();
									Global.enemyCommander=gs.dif.enemyCommF;
									new BossDead(gs,gs.bossNum);
								}
							}
						}
						
						// Items in the column are picked up, shown with an ItemGet effect, and pay
						// 10 points each.
						foreach(Item item in itemManager.Children)
						{
							if(item.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-item.Sprite.Position.X)<10)
							{
								item.Status=Actor.ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(item.Sprite.Position.X,item.Sprite.Position.Y,0.3f)));
								gs.Score+=10;
							}
						}
						
						// Each enemy shot type in the column is cancelled and turned into an
						// ItemGet effect worth 10 points. The same steps repeat for all five
						// bullet groups.
						foreach(EnemyBullet bullet in enemyBulletManager.Children)
						{
							if(bullet.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-bullet.Sprite.Position.X)<10)
							{
								bullet.Status=Actor.ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(bullet.Sprite.Position.X,bullet.Sprite.Position.Y,0.3f)));
								gs.Score+=10;
							}
						}
						
						foreach(Enemy2Bullet bullet in enemy2BulletManager.Children)
						{
							if(bullet.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-bullet.Sprite.Position.X)<10)
							{
								bullet.Status=Actor.ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(bullet.Sprite.Position.X,bullet.Sprite.Position.Y,0.3f)));
								gs.Score+=10;
							}
						}
						
						foreach(Enemy3Bullet bullet in enemy3BulletManager.Children)
						{
							if(bullet.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-bullet.Sprite.Position.X)<10)
							{
								bullet.Status=Actor.ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(bullet.Sprite.Position.X,bullet.Sprite.Position.Y,0.3f)));
								gs.Score+=10;
							}
						}
						
						foreach(BossBullet bullet in bossBulletManager.Children)
						{
							if(bullet.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-bullet.Sprite.Position.X)<10)
							{
								bullet.Status=Actor.ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(bullet.Sprite.Position.X,bullet.Sprite.Position.Y,0.3f)));
								gs.Score+=10;
							}
						}
						
						foreach(BossBullet2 bullet in bossBullet2Manager.Children)
						{
							if(bullet.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-bullet.Sprite.Position.X)<10)
							{
								bullet.Status=Actor.ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(bullet.Sprite.Position.X,bullet.Sprite.Position.Y,0.3f)));
								gs.Score+=10;
							}
						}
					}
				}
			
			//Normalばっぷばっぷ
				foreach(Bullet a in bulletManager.Children)
				{
					// Normal bullets follow the same rules as high bullets: 10 damage and a 30
					// box. The exception is Enemy3, which uses a box of 20.
					if(a.Status==Actor.ActorStatus.Action)
					{
						foreach(Enemy enemy in enemyManager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && enemy.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy.Sprite.Position.Y)<30)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy.Sprite.HP-=10;
								if(enemy.Sprite.HP<=0)
								{
									enemy.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy.Sprite.Position.X,enemy.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy.Sprite.Position.X+30,enemy.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy2 enemy2 in enemy2Manager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && enemy2.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy2.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy2.Sprite.Position.Y)<30)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy2.Sprite.HP-=10;
								if(enemy2.Sprite.HP<=0)
								{
									enemy2.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy2.Sprite.Position.X,enemy2.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy2.Sprite.Position.X+30,enemy2.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3Manager.Children)
						{
							// Enemy3 box for normal bullets: |dx| < 20 and |dy| < 20.
							if(a.Status==Actor.ActorStatus.Action && enemy3.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy3.Sprite.Position.X)<20 && Math.Abs(a.Sprite.Position.Y-enemy3.Sprite.Position.Y)<20)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy3.Sprite.HP-=10;
								if(enemy3.Sprite.HP<=0)
								{
									enemy3.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy3.Sprite.Position.X,enemy3.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy3.Sprite.Position.X+30,enemy3.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Boss boss in bossManager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && boss.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-boss.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-boss.Sprite.Position.Y)<bossY)
							{
								a.Status=Actor.ActorStatus.Dead;
								boss.Sprite.HP-=10;
								Global.bossLife=boss.Sprite.HP;
								
								if(boss.Sprite.HP<=0)
								{
									boss.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(boss.Sprite.Position.X,boss.Sprite.Position.Y,0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem2,new Vector3(boss.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),boss.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),0.2f)));
									}
									gs.Score+=1000;
									gs.Bullets+=1;
									gs.NumShips+=1;
									gs.soundPlayerExplosion.Play();
									Global.enemyCommander=gs.dif.enemyCommF;
									new BossDead(gs,gs.bossNum);
								}
							}
						}
					}
				}

			//BallBuru-BallBuru
				foreach(BallBullet a in ballBulletManager.Children)
				{
					// Ball bullets do 3 damage and use a box of 10 against small enemies. Against
					// the boss they use the same 30 × bossY box as the other shots.
					if(a.Status==Actor.ActorStatus.Action)
					{
						foreach(Enemy enemy in enemyManager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && enemy.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy.Sprite.Position.X)<10 && Math.Abs(a.Sprite.Position.Y-enemy.Sprite.Position.Y)<10)
							{
								a.Status=Actor.ActorStatus.Dead;
								// Example: an enemy with HP 10 needs four ball-bullet hits, going
								// 7, then 4, then 1, then −2.
								enemy.Sprite.HP-=3;
								if(enemy.Sprite.HP<=0)
								{
									enemy.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy.Sprite.Position.X,enemy.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy.Sprite.Position.X+30,enemy.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy2 enemy2 in enemy2Manager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && enemy2.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy2.Sprite.Position.X)<10 && Math.Abs(a.Sprite.Position.Y-enemy2.Sprite.Position.Y)<10)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy2.Sprite.HP-=3;
								if(enemy2.Sprite.HP<=0)
								{
									enemy2.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy2.Sprite.Position.X,enemy2.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy2.Sprite.Position.X+30,enemy2.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3Manager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && enemy3.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy3.Sprite.Position.X)<10 && Math.Abs(a.Sprite.Position.Y-enemy3.Sprite.Position.Y)<10)
							{
								a.Status=Actor.ActorStatus.Dead;
								enemy3.Sprite.HP-=3;
								if(enemy3.Sprite.HP<=0)
								{
									enemy3.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy3.Sprite.Position.X,enemy3.Sprite.Position.Y,0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem,new Vector3(enemy3.Sprite.Position.X+30,enemy3.Sprite.Position.Y,0.2f)));
									gs.Score+=100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Boss boss in bossManager.Children)
						{
							if(a.Status==Actor.ActorStatus.Action && boss.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-boss.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-boss.Sprite.Position.Y)<bossY)
							{
								a.Status=Actor.ActorStatus.Dead;
								boss.Sprite.HP-=3;
								Global.bossLife=boss.Sprite.HP;
								
								if(boss.Sprite.HP<=0)
								{
									boss.Status=Actor.ActorStatus.Dead;
									effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(boss.Sprite.Position.X,boss.Sprite.Position.Y,0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs,"item",gs.textureItem2,new Vector3(boss.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),boss.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),0.2f)));
									}
									gs.Score+=1000;
									// Bullets and NumShips go up by one here too, the same
									// boss-kill reward as in the other shot loops.
									gs.Bullets++;
									gs.NumShips++;
									gs.soundPlayerExplosion.Play();
									Global.enemyCommander=gs.dif.enemyCommF;
									new BossDead(gs,gs.bossNum);
								}
							}
						}
					}
				}

				
			//待機中
				foreach(Ball a in ballManager.Children)
				{
					// A Ball's own Status is never checked, so every child of ballManager sweeps
					// items and enemies. Items within 30 pay 10 points, with no ItemGet effect.
					foreach(Item item in itemManager.Children)
					{
						if(item.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-item.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-item.Sprite.Position.Y)<30)
						{
							item.Status=Actor.ActorStatus.Dead;
							gs.Score+=10;
						}
					}

					foreach(Enemy enemy in enemyManager.Children)
					{
						// Contact with a Ball kills an enemy at once and leaves the Ball
						// untouched. It drops no item, and every enemy type pays 100, Enemy3
						// included. The boss is not tested against Balls.
						if(enemy.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy.Sprite.Position.Y)<30)
						{
							enemy.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy.Sprite.Position.X,enemy.Sprite.Position.Y,0.3f)));
							gs.Score+=100;
							gs.soundPlayerExplosion.Play();
						}
					}
					
					foreach(Enemy2 enemy2 in enemy2Manager.Children)
					{
						if(enemy2.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy2.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy2.Sprite.Position.Y)<30)
						{
							enemy2.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy2.Sprite.Position.X,enemy2.Sprite.Position.Y,0.3f)));
							gs.Score+=100;
							gs.soundPlayerExplosion.Play();
						}
					}
										
					foreach(Enemy3 enemy3 in enemy3Manager.Children)
					{
						if(enemy3.Status==Actor.ActorStatus.Action && Math.Abs(a.Sprite.Position.X-enemy3.Sprite.Position.X)<30 && Math.Abs(a.Sprite.Position.Y-enemy3.Sprite.Position.Y)<30)
						{
							enemy3.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(enemy3.Sprite.Position.X,enemy3.Sprite.Position.Y,0.3f)));
							gs.Score+=100;
							gs.soundPlayerExplosion.Play();
						}
					}
				}
				

		
			//はんてい
				if(player.playerStatus==Player.PlayerStatus.Normal)
				{
					// These player tests run only while the player is Normal. Each hazard test
					// checks Normal again, and the first hit changes the status to Explosion, so
					// the player loses at most one ship per frame.
					foreach(Enemy enemy in enemyManager.Children)
					{
						// Touching an enemy kills both. The explosion is placed at the player's
						// position, and the box is 32 on each axis.
						if(player.playerStatus==Player.PlayerStatus.Normal && enemy.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-enemy.Sprite.Position.X)<32 && Math.Abs(player.Sprite.Position.Y-enemy.Sprite.Position.Y)<32)
						{
							enemy.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					// Item pickup uses a larger box of 45 and does not check playerStatus again.
					// Items are therefore still collected in a frame where an enemy collision
					// happened first.
					foreach(Item item in itemManager.Children)
					{
						if(item.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-item.Sprite.Position.X)<45 && Math.Abs(player.Sprite.Position.Y-item.Sprite.Position.Y)<45)
						{
							item.Status=Actor.ActorStatus.Dead;
							gs.Score+=10;
						}
					}
					
					foreach(Enemy2 enemy2 in enemy2Manager.Children)
					{
						if(player.playerStatus==Player.PlayerStatus.Normal && enemy2.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-enemy2.Sprite.Position.X)<32 && Math.Abs(player.Sprite.Position.Y-enemy2.Sprite.Position.Y)<32)
						{
							enemy2.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					foreach(Enemy3 enemy3 in enemy3Manager.Children)
					{
						if(player.playerStatus==Player.PlayerStatus.Normal && enemy3.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-enemy3.Sprite.Position.X)<32 && Math.Abs(player.Sprite.Position.Y-enemy3.Sprite.Position.Y)<32)
						{
							enemy3.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					

					
					// Touching the boss costs a ship but does no damage to the boss. Its box is 42
					// on X and bossY on Y.
					foreach(Boss boss in bossManager.Children)
					{
						if(player.playerStatus==Player.PlayerStatus.Normal && boss.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-boss.Sprite.Position.X)<42 && Math.Abs(player.Sprite.Position.Y-boss.Sprite.Position.Y)<bossY)
						{
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					foreach(EnemyBullet bullet in enemyBulletManager.Children)
					{
						// Each enemy shot is consumed when it hits the player. The boxes are 16
						// for EnemyBullet, 14 for Enemy2Bullet and 10 for both boss bullet types.
						if(player.playerStatus==Player.PlayerStatus.Normal && bullet.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-bullet.Sprite.Position.X)<16 && Math.Abs(player.Sprite.Position.Y-bullet.Sprite.Position.Y)<16)
						{
							bullet.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					foreach(Enemy2Bullet bullet in enemy2BulletManager.Children)
					{
						if(player.playerStatus==Player.PlayerStatus.Normal && bullet.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-bullet.Sprite.Position.X)<14 && Math.Abs(player.Sprite.Position.Y-bullet.Sprite.Position.Y)<14)
						{
							bullet.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					foreach(Enemy3Bullet bullet in enemy3BulletManager.Children)
					{
						// Enemy3 shots use a flat strip, 110 on X but under 2 on Y. Example:
						// player (500, 300) and bullet (420, 301) is a hit; with the bullet at
						// (420, 303) it misses.
						if(player.playerStatus==Player.PlayerStatus.Normal && bullet.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-bullet.Sprite.Position.X)<110 && Math.Abs(player.Sprite.Position.Y-bullet.Sprite.Position.Y)<2)
						{
							bullet.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					foreach(BossBullet bullet in bossBulletManager.Children)
					{
						if(player.playerStatus==Player.PlayerStatus.Normal && bullet.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-bullet.Sprite.Position.X)<10 && Math.Abs(player.Sprite.Position.Y-bullet.Sprite.Position.Y)<10)
						{
							bullet.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					foreach(BossBullet2 bullet in bossBullet2Manager.Children)
					{
						if(player.playerStatus==Player.PlayerStatus.Normal && bullet.Status==Actor.ActorStatus.Action && Math.Abs(player.Sprite.Position.X-bullet.Sprite.Position.X)<10 && Math.Abs(player.Sprite.Position.Y-bullet.Sprite.Position.Y)<10)
						{
							bullet.Status=Actor.ActorStatus.Dead;
							effectManager.AddChild(new Explosion(gs,"explosion",gs.textureExplosion,new Vector3(player.Sprite.Position.X,player.Sprite.Position.Y,0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips-=1;
						}
					}
					
					// Once the player is past three quarters of the screen width, every live item
					// is collected. Example: a width of 960 gives a threshold of 720. This can
					// only happen while the player is Normal, because it sits inside that block.
					if(player.Sprite.Position.X>gs.rectScreen.Width/4*3)
					{
						foreach(Item item in itemManager.Children)
						{
							// Items that are no longer in Action are skipped, so each item pays
							// its 10 points only once.
							if(item.Status!=Actor.ActorStatus.Action)
								continue;
							item.Status=Actor.ActorStatus.Dead;
							itemGetManager.AddChild(new ItemGet(gs,"itemGet",gs.textureItemGet,new Vector3(item.Sprite.Position.X,item.Sprite.Position.Y,0.3f)));
							gs.Score+=10;
						}
					}
				}
			}
			// The base update runs every frame, even when the collision pass was skipped.
			base.Update ();
		}
	}
}
