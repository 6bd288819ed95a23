/*
 * Runs the per-frame hit tests for the third boss stage, and only when gs.bossNum is Third. Each
 * frame it looks up every manager actor by name. It then tests, in this order, high bullets,
 * finish bullets, normal bullets, ball bullets, balls and finally the player against the relevant
 * enemies, bullets, lasers and items. All tests compare sprite centres on each axis against fixed
 * half-widths. Results are written straight into actor Status, sprite HP and the shared counters
 * on gs and Global, so a target killed by an earlier section is skipped by later sections in the
 * same frame. The static OnHit flag limits finish-bullet hits on the boss.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Framework;

namespace GardeRa
{
	/// <summary>
	/// A GameActor with no state of its own besides the static OnHit flag; all its work happens in
	/// Update, which reads and writes other actors found through gs.Root.
	/// </summary>
	public class CollisionCheck2 : GameActor {
		/// <summary>
		/// Static, so it is shared by every instance. Once set, it blocks any further finish-bullet
		/// damage to the boss. This class only ever sets it to true, so only one 1000-point finish
		/// hit can land until something else clears it.
		/// </summary>
		public static bool OnHit = false;
		
		public CollisionCheck2(GameFrameworkSample gs, string name) : base(gs, name) {
		}
		
		/// <summary>
		/// Each section walks one manager's Children and casts every child to a fixed type. A
		/// manager must therefore hold only that type, or the foreach cast throws an
		/// InvalidCastException. Every test is an axis-aligned box check: a hit requires |dx| &lt;
		/// w and |dy| &lt; h on sprite positions. For example, a bullet at (100,200) and an enemy
		/// at (125,180) give dx 25 and dy 20, which is a hit for the 30 box.
		/// </summary>
		public override void Update() {
			// Every test, and the base.Update call at the end, is inside this check, so on any
			// other boss stage the whole method does nothing.
			if(gs.bossNum == GameFrameworkSample.BossNum.Third) {
				//判定用のActor取得
				Player player = (Player)gs.Root.Search("Player");
				// The managers are looked up by name on every frame and the results are not
				// null-checked. A missing manager makes the first loop over its Children throw.
				Actor bulletManagerActor = gs.Root.Search("bulletManager");
				Actor highBulletManagerActor = gs.Root.Search("highBulletManager");
				Actor finishBulletManagerActor = gs.Root.Search("finishBulletManager");
				Actor ballManagerActor  = gs.Root.Search("ballManager");
				Actor ballBulletManagerActor = gs.Root.Search("ballBulletManager");
				Actor enemyManagerActor = gs.Root.Search("enemyManager");
				Actor enemy2ManagerActor = gs.Root.Search("enemy2Manager");
				Actor enemy3ManagerActor = gs.Root.Search("enemy3Manager");
				Actor boss3ManagerActor = gs.Root.Search("boss3Manager");
				Actor enemyBulletManagerActor = gs.Root.Search("enemyBulletManager");
				Actor enemy2BulletManagerActor = gs.Root.Search("enemy2BulletManager");
				Actor enemy3BulletManagerActor = gs.Root.Search("enemy3BulletManager");
				Actor bossBullet3ManagerActor = gs.Root.Search("bossBullet3Manager");
				Actor bossLaserManagerActor = gs.Root.Search("bossLaserManager");
				Actor itemManagerActor = gs.Root.Search("itemManager");
				// Explosion effects go to the actor named "effectManager". The kill branches below
				// fetch "itemManager" again by name instead of reusing itemManagerActor.
				Actor explosionManagerActor = gs.Root.Search("effectManager");
				Actor itemGetManagerActor = gs.Root.Search("itemGetManager");
			
				{
					#region 弾と敵の当たり判定
					// High bullets hit Enemy, Enemy2, Enemy3 and Boss3 for 10 damage each. A
					// bullet is consumed by its first hit.
					foreach(HighBullet highBullet in highBulletManagerActor.Children)// @2012.7.11
					{
						//存在していなければ判定しない
						if(highBullet.Status!=ActorStatus.Action)
							continue;
						//対敵
						foreach(Enemy enemy in enemyManagerActor.Children)
						{
							// The bullet's Status is checked again inside each inner loop. After a
							// bullet has been marked Dead by one target, it stops hitting the rest
							// of this loop and the later target loops.
							if(enemy.Status!=ActorStatus.Action || highBullet.Status!=ActorStatus.Action)
								continue;
							// 30-unit half-size box around the enemy.
							if(Math.Abs(highBullet.Sprite.Position.X-enemy.Sprite.Position.X)<30 && Math.Abs(highBullet.Sprite.Position.Y-enemy.Sprite.Position.Y)<30)
							{
								// The bullet is marked Dead before damage is applied, so one
								// bullet removes HP from exactly one target.
								highBullet.Status=ActorStatus.Dead;
								enemy.Sprite.HP-=10;
								// The enemy dies only once HP reaches zero or below. For example,
								// HP 25 becomes 15 after one hit, 5 after two and -5 after three,
								// and the third hit kills it.
								if(enemy.Sprite.HP<=0)
								{
									enemy.Status=ActorStatus.Dead;
									// The explosion is placed at the enemy's position with z 0.3,
									// so it draws at a different depth from the item spawned below
									// at z 0.2.
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy.Sprite.Position.X,
											                              							enemy.Sprite.Position.Y,
										                            										0.3f)));
									// The item spawns 30 units to the right of the dead enemy.
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy.Sprite.Position.X+30,
											                              							enemy.Sprite.Position.Y,
										                            										0.2f)));
									// 100 points for each Enemy kill, followed by the explosion
									// sound.
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy2 enemy2 in enemy2ManagerActor.Children)
						{
							if(enemy2.Status!=ActorStatus.Action || highBullet.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(highBullet.Sprite.Position.X-enemy2.Sprite.Position.X)<30 && Math.Abs(highBullet.Sprite.Position.Y-enemy2.Sprite.Position.Y)<30)
							{
								highBullet.Status=ActorStatus.Dead;
								enemy2.Sprite.HP-=10;
								if(enemy2.Sprite.HP<=0)
								{
									enemy2.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy2.Sprite.Position.X,
											                              							enemy2.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy2.Sprite.Position.X+30,
											                              							enemy2.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						// Same as the Enemy and Enemy2 loops but with a smaller box.
						foreach(Enemy3 enemy3 in enemy3ManagerActor.Children)
						{
							if(enemy3.Status!=ActorStatus.Action || highBullet.Status!=ActorStatus.Action)
								continue;
							// Enemy3 uses a 16-unit half-size box, tighter than the 30 used for
							// the other enemy types.
							if(Math.Abs(highBullet.Sprite.Position.X-enemy3.Sprite.Position.X)<16 && Math.Abs(highBullet.Sprite.Position.Y-enemy3.Sprite.Position.Y)<16)
							{
								highBullet.Status=ActorStatus.Dead;
								enemy3.Sprite.HP-=10;
								if(enemy3.Sprite.HP<=0)
								{
									enemy3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy3.Sprite.Position.X,
											                              							enemy3.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy3.Sprite.Position.X+30,
											                              							enemy3.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						// The boss is hit like the other enemies but uses its own reward path when
						// it dies.
						foreach(Boss3 boss3 in boss3ManagerActor.Children)
						{
							if(boss3.Status!=ActorStatus.Action || highBullet.Status!=ActorStatus.Action)
								continue;
							// The boss box is narrow in X (30) and tall in Y (130), so a bullet
							// anywhere within 130 units vertically of its centre counts.
							if(Math.Abs(highBullet.Sprite.Position.X-boss3.Sprite.Position.X)<30 && Math.Abs(highBullet.Sprite.Position.Y-boss3.Sprite.Position.Y)<130)
							{
								highBullet.Status=ActorStatus.Dead;
								boss3.Sprite.HP-=10;
								// Global.bossLife mirrors the boss HP after every hit, including
								// hits that don't kill it, so it can go negative on the killing
								// hit.
								Global.bossLife=boss3.Sprite.HP;
								if(boss3.Sprite.HP<=0)
								{
									boss3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(boss3.Sprite.Position.X,
											                              							boss3.Sprite.Position.Y,
										                            										0.3f)));
									// Ten items are dropped on a ring of radius 60 at 36-degree
									// steps, with each item pushed a further i*π left and down.
									// For i=0 the item lands at (X+60, Y). For i=1 it lands at
									// about (X+45.4, Y+38.4), and for i=5 at about (X-75.7,
									// Y+15.7).
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem2,
																		new Vector3(boss3.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),
											                              							boss3.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),
										                            										0.2f)));
									}
									// Killing the boss gives 1000 points, one extra bomb-style
									// bullet stock in gs.Bullets and one extra ship.
									gs.Score += 1000;
									gs.Bullets += 1;
									gs.NumShips += 1;
									gs.soundPlayerExplosion.Play();
									
									// Global.enemyCommander is set from the current difficulty
									// settings on boss death. The BossDead object that follows is
									// created and not kept.
									Global.enemyCommander = gs.dif.enemyCommF;
									new BossDead(this.gs, gs.bossNum);	// クリア用に敵を撃破したことを記録して、撃破記録用のクラスを呼ぶ
								}
							}
						}
					}
					#endregion
					
					#region 特殊弾と敵の当たり判定
					// Finish bullets are never marked Dead here. A single finish bullet therefore
					// keeps clearing targets on every frame it is in Action.
					foreach(FinishBullet finishBullet in finishBulletManagerActor.Children)// @2012.7.15
					{
						//存在していなければ判定しない
						if(finishBullet.Status!=ActorStatus.Action)
							continue;
						//対敵
						foreach(Enemy enemy in enemyManagerActor.Children)
						{
							// Unlike the other bullet types, only the target's Status is checked,
							// because the finish bullet is never consumed.
							if(enemy.Status!=ActorStatus.Action)
								continue;
							// Only X is compared, so the finish bullet hits every target within 10
							// units horizontally at any height, acting as a vertical column.
							if(Math.Abs(finishBullet.Sprite.Position.X-enemy.Sprite.Position.X)<10)
							{
								// Enemies die at once whatever their HP. No item is dropped,
								// unlike a kill by normal or high bullets.
								enemy.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy.Sprite.Position.X,
											                              							enemy.Sprite.Position.Y,
										                            										0.3f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Enemy2 enemy2 in enemy2ManagerActor.Children)
						{
							if(enemy2.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-enemy2.Sprite.Position.X)<10)
							{
								enemy2.Status=ActorStatus.Dead;
								explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy2.Sprite.Position.X,
											                              							enemy2.Sprite.Position.Y,
										                            										0.3f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3ManagerActor.Children)
						{
							if(enemy3.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-enemy3.Sprite.Position.X)<10)
							{
								enemy3.Status=ActorStatus.Dead;
								explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy3.Sprite.Position.X,
											                              							enemy3.Sprite.Position.Y,
										                            										0.3f)));
									// Enemy3 gives 200 points here, twice what the other enemy
									// types give.
									gs.Score += 200;
									gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Boss3 boss3 in boss3ManagerActor.Children)
						{
							if(boss3.Status!=ActorStatus.Action)
								continue;
							// The boss takes finish damage only while OnHit is false and the
							// centres are within 6 units in X (inclusive). Y is not checked.
							if(!OnHit && Math.Abs(boss3.Sprite.Position.X-finishBullet.Sprite.Position.X)<=6)
							{
								// 1000 damage in one hit. For example, HP 1500 becomes 500, while
								// HP 800 becomes -200 and the boss dies in the branch below.
								boss3.Sprite.HP-=1000;
								Global.bossLife=boss3.Sprite.HP;
								// Set straight after the hit so that neither this finish bullet on
								// later frames nor any other finish bullet can repeat the 1000
								// damage.
								OnHit = true;
								// An explosion is added for the hit itself. If this hit also kills
								// the boss, a second explosion is added at the same spot below.
								explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(boss3.Sprite.Position.X,
											                              							boss3.Sprite.Position.Y,
										                            										0.3f)));
								if(boss3.Sprite.HP<=0)
								{
									boss3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(boss3.Sprite.Position.X,
											                              							boss3.Sprite.Position.Y,
										                            										0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem2,
																		new Vector3(boss3.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),
											                              							boss3.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),
										                            										0.2f)));
									}
									gs.Score += 1000;
									gs.Bullets += 1;
									gs.NumShips += 1;
									gs.soundPlayerExplosion.Play();
								
									Global.enemyCommander = gs.dif.enemyCommF;
									new BossDead(this.gs, gs.bossNum);	// クリア用に敵を撃破したことを記録して、撃破記録用のクラスを呼ぶ
								}
							}
						}
						
						// Boss lasers within 10 units in X of a finish bullet are removed for 10
						// points each.
						foreach(BossLaser bossLaser in bossLaserManagerActor.Children)
						{
							if(bossLaser.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-bossLaser.Sprite.Position.X)<10)
							{
								bossLaser.Status=ActorStatus.Dead;
								gs.Score += 10;
							}
						}
						
						// アイテムの取得技
						foreach(Item item in itemManagerActor.Children)
						{
							if(item.Status!=ActorStatus.Action)
								continue;
							// Items in the finish bullet's column are collected from anywhere on
							// screen. The item is marked Dead and an ItemGet effect is spawned
							// where it was, for 10 points.
							if(Math.Abs(finishBullet.Sprite.Position.X-item.Sprite.Position.X)<10)
							{
								item.Status=ActorStatus.Dead;
								itemGetManagerActor.AddChild(new ItemGet(gs, "itemGet",
																	 gs.textureItemGet,
																	new Vector3(item.Sprite.Position.X,
											                              							item.Sprite.Position.Y,
										                            										0.3f)));
								gs.Score += 10;
							}	
						}
						
						// 敵弾撃破技
						foreach(EnemyBullet enemyBullet in enemyBulletManagerActor.Children)
						{
							// Enemy bullets in the column are cancelled and each one turns into an
							// ItemGet effect worth 10 points, like an item pickup. The three loops
							// that follow do the same for the other bullet types.
							if(enemyBullet.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-enemyBullet.Sprite.Position.X)<10)
							{
								enemyBullet.Status=ActorStatus.Dead;
								itemGetManagerActor.AddChild(new ItemGet(gs, "itemGet",
																	 gs.textureItemGet,
																	new Vector3(enemyBullet.Sprite.Position.X,
											                              							enemyBullet.Sprite.Position.Y,
										                            										0.3f)));
								gs.Score += 10;
							}	
						}
						
						foreach(Enemy2Bullet enemy2Bullet in enemy2BulletManagerActor.Children)
						{
							if(enemy2Bullet.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-enemy2Bullet.Sprite.Position.X)<10)
							{
								enemy2Bullet.Status=ActorStatus.Dead;
								itemGetManagerActor.AddChild(new ItemGet(gs, "itemGet",
																	 gs.textureItemGet,
																	new Vector3(enemy2Bullet.Sprite.Position.X,
											                              							enemy2Bullet.Sprite.Position.Y,
										                            										0.3f)));
								gs.Score += 10;
							}	
						}
						
						foreach(Enemy3Bullet enemy3Bullet in enemy3BulletManagerActor.Children)
						{
							if(enemy3Bullet.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-enemy3Bullet.Sprite.Position.X)<10)
							{
								enemy3Bullet.Status=ActorStatus.Dead;
								itemGetManagerActor.AddChild(new ItemGet(gs, "itemGet",
																	 gs.textureItemGet,
																	new Vector3(enemy3Bullet.Sprite.Position.X,
											                              							enemy3Bullet.Sprite.Position.Y,
										                            										0.3f)));
								gs.Score += 10;
							}	
						}
						
						foreach(Boss3Bullet boss3Bullet in bossBullet3ManagerActor.Children)
						{
							if(boss3Bullet.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(finishBullet.Sprite.Position.X-boss3Bullet.Sprite.Position.X)<10)
							{
								boss3Bullet.Status=ActorStatus.Dead;
								itemGetManagerActor.AddChild(new ItemGet(gs, "itemGet",
																	 gs.textureItemGet,
																	new Vector3(boss3Bullet.Sprite.Position.X,
											                              							boss3Bullet.Sprite.Position.Y,
										                            										0.3f)));
								gs.Score += 10;
							}	
						}
					}
					#endregion
					
					#region 自弾と敵の当たり判定
					// Normal bullets follow the same rules as high bullets: 10 damage, consumed on
					// first hit, an item drop on enemy kill and the full boss reward.
					foreach(Bullet bu in bulletManagerActor.Children)
					{
						//存在していなければ判定しない
						if(bu.Status!=ActorStatus.Action)
							continue;
						//対敵
						foreach(Enemy enemy in enemyManagerActor.Children)
						{
							if(enemy.Status!=ActorStatus.Action || bu.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(bu.Sprite.Position.X-enemy.Sprite.Position.X)<30 && Math.Abs(bu.Sprite.Position.Y-enemy.Sprite.Position.Y)<30)
							{
								bu.Status=ActorStatus.Dead;
								enemy.Sprite.HP-=10;
								if(enemy.Sprite.HP<=0)
								{
									enemy.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy.Sprite.Position.X,
											                              							enemy.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy.Sprite.Position.X+30,
											                              							enemy.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy2 enemy2 in enemy2ManagerActor.Children)
						{
							if(enemy2.Status!=ActorStatus.Action || bu.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(bu.Sprite.Position.X-enemy2.Sprite.Position.X)<30 && Math.Abs(bu.Sprite.Position.Y-enemy2.Sprite.Position.Y)<30)
							{
								bu.Status=ActorStatus.Dead;
								enemy2.Sprite.HP-=10;
								if(enemy2.Sprite.HP<=0)
								{
									enemy2.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy2.Sprite.Position.X,
											                              							enemy2.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy2.Sprite.Position.X+30,
											                              							enemy2.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3ManagerActor.Children)
						{
							if(enemy3.Status!=ActorStatus.Action || bu.Status!=ActorStatus.Action)
								continue;
							// Normal bullets use a 20-unit box against Enemy3, compared with 16
							// for high bullets.
							if(Math.Abs(bu.Sprite.Position.X-enemy3.Sprite.Position.X)<20 && Math.Abs(bu.Sprite.Position.Y-enemy3.Sprite.Position.Y)<20)
							{
								bu.Status=ActorStatus.Dead;
								enemy3.Sprite.HP-=10;
								if(enemy3.Sprite.HP<=0)
								{
									enemy3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy3.Sprite.Position.X,
											                              							enemy3.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy3.Sprite.Position.X+30,
											                              							enemy3.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Boss3 boss3 in boss3ManagerActor.Children)
						{
							if(boss3.Status!=ActorStatus.Action || bu.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(bu.Sprite.Position.X-boss3.Sprite.Position.X)<30 && Math.Abs(bu.Sprite.Position.Y-boss3.Sprite.Position.Y)<130)
							{
								bu.Status=ActorStatus.Dead;
								boss3.Sprite.HP-=10;
								Global.bossLife=boss3.Sprite.HP;
								if(boss3.Sprite.HP<=0)
								{
									boss3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(boss3.Sprite.Position.X,
											                              							boss3.Sprite.Position.Y,
										                            										0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem2,
																		new Vector3(boss3.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),
											                              							boss3.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),
										                            										0.2f)));
									}
									gs.Score += 1000;
									gs.Bullets++;
									gs.NumShips++;
									gs.soundPlayerExplosion.Play();
									
									Global.enemyCommander = gs.dif.enemyCommF;
									new BossDead(this.gs, gs.bossNum);	// クリア用に敵を撃破したことを記録して、撃破記録用のクラスを呼ぶ
								}
							}
						}
					}
					#endregion
					
					#region ボール弾と敵の当たり判定
					// Ball bullets are consumed on hit like normal bullets but do only 3 damage
					// and need a closer 10-unit box against ordinary enemies. An enemy with HP 10
					// takes four hits: 7, 4, 1, then -2.
					foreach(BallBullet bb in ballBulletManagerActor.Children)
					{
						//存在していなければ判定しない
						if(bb.Status!=ActorStatus.Action)
							continue;
						//対敵
						foreach(Enemy enemy in enemyManagerActor.Children)
						{
							if(enemy.Status!=ActorStatus.Action || bb.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(bb.Sprite.Position.X-enemy.Sprite.Position.X)<10 && Math.Abs(bb.Sprite.Position.Y-enemy.Sprite.Position.Y)<10)
							{
								bb.Status=ActorStatus.Dead;
								enemy.Sprite.HP-=3;
								if(enemy.Sprite.HP<=0)
								{
									enemy.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy.Sprite.Position.X,
											                              							enemy.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy.Sprite.Position.X+30,
											                              							enemy.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
	
						foreach(Enemy2 enemy2 in enemy2ManagerActor.Children)
						{
							if(enemy2.Status!=ActorStatus.Action || bb.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(bb.Sprite.Position.X-enemy2.Sprite.Position.X)<10 && Math.Abs(bb.Sprite.Position.Y-enemy2.Sprite.Position.Y)<10)
							{
								bb.Status=ActorStatus.Dead;
								enemy2.Sprite.HP-=3;
								if(enemy2.Sprite.HP<=0)
								{
									enemy2.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy2.Sprite.Position.X,
											                              							enemy2.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy2.Sprite.Position.X+30,
											                              							enemy2.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
	
						foreach(Enemy3 enemy3 in enemy3ManagerActor.Children)
						{
							if(enemy3.Status!=ActorStatus.Action || bb.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(bb.Sprite.Position.X-enemy3.Sprite.Position.X)<10 && Math.Abs(bb.Sprite.Position.Y-enemy3.Sprite.Position.Y)<10)
							{
								bb.Status=ActorStatus.Dead;
								enemy3.Sprite.HP-=3;
								if(enemy3.Sprite.HP<=0)
								{
									enemy3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy3.Sprite.Position.X,
											                              							enemy3.Sprite.Position.Y,
										                            										0.3f)));
									gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem,
																		new Vector3(enemy3.Sprite.Position.X+30,
											                              							enemy3.Sprite.Position.Y,
										                            										0.2f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
								}
							}
						}
						
						foreach(Boss3 boss3 in boss3ManagerActor.Children)
						{
							if(boss3.Status!=ActorStatus.Action || bb.Status!=ActorStatus.Action)
								continue;
							// Against the boss, ball bullets use the same tall 30 by 130 box as
							// the other bullets.
							if(Math.Abs(bb.Sprite.Position.X-boss3.Sprite.Position.X)<30 && Math.Abs(bb.Sprite.Position.Y-boss3.Sprite.Position.Y)<130)
							{
								bb.Status=ActorStatus.Dead;
								boss3.Sprite.HP-=3;
								Global.bossLife=boss3.Sprite.HP;
								if(boss3.Sprite.HP<=0)
								{
									boss3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(boss3.Sprite.Position.X,
											                              							boss3.Sprite.Position.Y,
										                            										0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem2,
																		new Vector3(boss3.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),
											                              							boss3.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),
										                            										0.2f)));
									}
									gs.Score += 1000;
									gs.Bullets += 1;
									gs.NumShips += 1;
									gs.soundPlayerExplosion.Play();
									
									Global.enemyCommander = gs.dif.enemyCommF;
									new BossDead(this.gs, gs.bossNum);
								}
							}
						}
					}
					#endregion
					
					#region ボールと敵の当たり判定
					// The Ball's own Status is never checked, so every child of ballManager
					// collides, and balls are never removed by anything they touch.
					foreach(Ball ba in ballManagerActor.Children)
					{
						//対アイテム
						foreach(Item item in itemManagerActor.Children)
						{
							//存在していなければ判定しない
							if(item.Status!=ActorStatus.Action)
								continue;
							// A ball collects items inside a 30-unit box for 10 points each,
							// without spawning an ItemGet effect.
							if(Math.Abs(ba.Sprite.Position.X-item.Sprite.Position.X)<30 && Math.Abs(ba.Sprite.Position.Y-item.Sprite.Position.Y)<30)
							{
								item.Status=ActorStatus.Dead;
								gs.Score += 10;
							}
							
						}
						//対敵
						foreach(Enemy enemy in enemyManagerActor.Children)
						{
							if(enemy.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(ba.Sprite.Position.X-enemy.Sprite.Position.X)<30 && Math.Abs(ba.Sprite.Position.Y-enemy.Sprite.Position.Y)<30)
							{
								// Ordinary enemies touching a ball die at once whatever their HP,
								// with no item drop.
								enemy.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy.Sprite.Position.X,
											                              							enemy.Sprite.Position.Y,
										                            										0.3f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Enemy2 enemy2 in enemy2ManagerActor.Children)
						{
							if(enemy2.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(ba.Sprite.Position.X-enemy2.Sprite.Position.X)<30 && Math.Abs(ba.Sprite.Position.Y-enemy2.Sprite.Position.Y)<30)
							{
								enemy2.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy2.Sprite.Position.X,
											                              							enemy2.Sprite.Position.Y,
										                            										0.3f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Enemy3 enemy3 in enemy3ManagerActor.Children)
						{
							if(enemy3.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(ba.Sprite.Position.X-enemy3.Sprite.Position.X)<30 && Math.Abs(ba.Sprite.Position.Y-enemy3.Sprite.Position.Y)<30)
							{
								enemy3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(enemy3.Sprite.Position.X,
											                              							enemy3.Sprite.Position.Y,
										                            										0.3f)));
									gs.Score += 100;
									gs.soundPlayerExplosion.Play();
							}
						}
						
						foreach(Boss3 boss3 in boss3ManagerActor.Children)
						{
							if(boss3.Status!=ActorStatus.Action)
								continue;
							if(Math.Abs(ba.Sprite.Position.X-boss3.Sprite.Position.X)<30 && Math.Abs(ba.Sprite.Position.Y-boss3.Sprite.Position.Y)<130)
							{
								// While a ball overlaps the boss it takes 1 damage on every frame
								// of contact, so 60 frames of overlap remove 60 HP.
								boss3.Sprite.HP-=1;
								Global.bossLife=boss3.Sprite.HP;
								if(boss3.Sprite.HP<=0)
								{
									boss3.Status=ActorStatus.Dead;
									explosionManagerActor.AddChild(new Explosion(gs, "explosion",
																	 gs.textureExplosion,
																	new Vector3(boss3.Sprite.Position.X,
											                              							boss3.Sprite.Position.Y,
										                            										0.3f)));
									for(int i=0;i<10;i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs, "item",
																		gs.textureItem2,
																		new Vector3(boss3.Sprite.Position.X+(float)(60*Math.Cos(Math.PI/180*i*36)-i*Math.PI),
											                              							boss3.Sprite.Position.Y+(float)(60*Math.Sin(Math.PI/180*i*36)+i*Math.PI),
										                            										0.2f)));
									}
									gs.Score += 1000;
									gs.Bullets += 1;
									gs.NumShips += 1;
									gs.soundPlayerExplosion.Play();
									
									Global.enemyCommander = gs.dif.enemyCommF;
									new BossDead(this.gs, gs.bossNum);
								}
							}
						}
					}
					#endregion
					
					#region 自機と敵の当たり判定
					// Player collisions run only while the player is Normal at the start of this
					// section. This includes the item pickup and the right-side sweep, which don't
					// re-check the status themselves.
					if(player.playerStatus == Player.PlayerStatus.Normal)
					{
					foreach(Enemy enemy in enemyManagerActor.Children)
					{
						// Re-checking playerStatus in each inner loop means that, after the first
						// hit switches the player to Explosion, every later hazard is skipped. At
						// most one ship is lost per frame.
						if(enemy.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						if(Math.Abs(player.Sprite.Position.X-enemy.Sprite.Position.X)<32 && Math.Abs(player.Sprite.Position.Y-enemy.Sprite.Position.Y)<32)
						{
							enemy.Status=ActorStatus.Dead;
							// On player hits the explosion is placed at the player's position, not
							// at the enemy's.
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							// The ship is lost here, at the moment of the hit.
							gs.NumShips -=  1;
						}
					}
					// Items are picked up in a 45-unit box, larger than any hazard box. This loop
					// doesn't check playerStatus, so items are still collected on the frame the
					// player is hit.
					foreach(Item item in itemManagerActor.Children)
					{
						if(item.Status != ActorStatus.Action)
							continue;
						if(Math.Abs(player.Sprite.Position.X - item.Sprite.Position.X)<45 
						   && Math.Abs(player.Sprite.Position.Y - item.Sprite.Position.Y)<45)
						{
							item.Status = ActorStatus.Dead;
							gs.Score += 10;
						}
					}
					foreach(Enemy2 enemy2 in enemy2ManagerActor.Children)
					{
						if(enemy2.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						if(Math.Abs(player.Sprite.Position.X-enemy2.Sprite.Position.X)<32 && Math.Abs(player.Sprite.Position.Y-enemy2.Sprite.Position.Y)<32)
						{
							enemy2.Status=ActorStatus.Dead;
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -=  1;
						}
					}
					foreach(Enemy3 enemy3 in enemy3ManagerActor.Children)
					{
						if(enemy3.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						if(Math.Abs(player.Sprite.Position.X-enemy3.Sprite.Position.X)<32 && Math.Abs(player.Sprite.Position.Y-enemy3.Sprite.Position.Y)<32)
						{
							enemy3.Status=ActorStatus.Dead;
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -=  1;
						}
					}
					foreach(Boss3 boss3 in boss3ManagerActor.Children)
					{
						if(boss3.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						// Touching the boss (38 in X, 130 in Y) costs a ship, but the boss itself
						// is not marked Dead or damaged.
						if(Math.Abs(player.Sprite.Position.X-boss3.Sprite.Position.X)<38 && Math.Abs(player.Sprite.Position.Y-boss3.Sprite.Position.Y)<130)
						{
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -=  1;
						}
					}
					foreach(EnemyBullet enemyBullet in enemyBulletManagerActor.Children)
					{
						if(enemyBullet.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						// Ordinary enemy bullets use a 16-unit box and are removed on hit.
						if(Math.Abs(player.Sprite.Position.X-enemyBullet.Sprite.Position.X)<16 && Math.Abs(player.Sprite.Position.Y-enemyBullet.Sprite.Position.Y)<16)
						{
							enemyBullet.Status=ActorStatus.Dead;
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -= 1;
						}
					}
					foreach(Enemy2Bullet enemy2Bullet in enemy2BulletManagerActor.Children)
					{
						if(enemy2Bullet.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						// Enemy2 bullets use a slightly smaller 14-unit box.
						if(Math.Abs(player.Sprite.Position.X-enemy2Bullet.Sprite.Position.X)<14 && Math.Abs(player.Sprite.Position.Y-enemy2Bullet.Sprite.Position.Y)<14)
						{
							enemy2Bullet.Status=ActorStatus.Dead;
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -= 1;
						}
					}
					foreach(Enemy3Bullet enemy3Bullet in enemy3BulletManagerActor.Children)
					{
						if(enemy3Bullet.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						// This box is very wide and very flat: 110 units in X but under 2 in Y. A
						// hit needs almost the same Y as the player, within a broad horizontal
						// span.
						if(Math.Abs(player.Sprite.Position.X-enemy3Bullet.Sprite.Position.X)<110 && Math.Abs(player.Sprite.Position.Y-enemy3Bullet.Sprite.Position.Y)<2)
					{
							enemy3Bullet.Status=ActorStatus.Dead;
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -= 1;
						}
					}
					foreach(Boss3Bullet boss3Bullet in bossBullet3ManagerActor.Children)
					{
						if(boss3Bullet.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
							continue;
						// Uses <= here, so a bullet exactly 12 units away on both axes still hits.
						if(Math.Abs(player.Sprite.Position.X-boss3Bullet.Sprite.Position.X)<=12 && Math.Abs(player.Sprite.Position.Y-boss3Bullet.Sprite.Position.Y)<=12)
						{
							boss3Bullet.Status=ActorStatus.Dead;
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -= 1;
						}
					}
					foreach(BossLaser bossLaser in bossLaserManagerActor.Children)
					{
						if(bossLaser.Status!=ActorStatus.Action || player.playerStatus!=Player.PlayerStatus.Normal)
						continue;
						// A boss laser hurts only when its vertical scale is at least 5 and the
						// player is within 50 units of it in Y. X is ignored, so the laser covers
						// the full width. A thinner laser (Scale.Y below 5) is harmless, and the
						// laser stays alive after a hit.
						if(bossLaser.Sprite.Scale.Y>=5 && Math.Abs(player.Sprite.Position.Y-bossLaser.Sprite.Position.Y)<=50)
						{
							explosionManagerActor.AddChild(new Explosion(gs, "explosion",
															 gs.textureExplosion,
															new Vector3(player.Sprite.Position.X,
									                              							player.Sprite.Position.Y,
								                            										0.3f)));
							player.playerStatus=Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							
							gs.NumShips -= 1;
						}
					}
					// When the player is in the rightmost quarter of the screen, every live item
					// is collected wherever it is. For a width of 960 the threshold is 720.
					if(player.Sprite.Position.X > gs.rectScreen.Width/4*3)
					{
						foreach(Item item in itemManagerActor.Children)
						{
							// 後ろに行くアイテムも同様に扱う
							if(item.Status!=ActorStatus.Action)
								continue;
							// Each item collected by the sweep spawns an ItemGet effect and gives
							// 10 points, the same as a finish-bullet pickup.
							item.Status = ActorStatus.Dead;
							itemGetManagerActor.AddChild(new ItemGet(gs, "itemGet",
																 gs.textureItemGet,
																new Vector3(item.Sprite.Position.X,
										                              							item.Sprite.Position.Y,
									                            										0.3f)));
							gs.Score += 10;
						}
					}
					}
					#endregion
				}
				// base.Update is reached only on frames where the third-boss check passes.
				base.Update();
			}
		}
	}
}
