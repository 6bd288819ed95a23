/*
 * Runs every hit test for the last boss stage, and only when gs.bossNum is BossNum.Last. Each
 * Update looks up the manager actors by name under gs.Root and then walks their children in nested
 * loops. It checks player shots, finishing shots and ball shots against the boss and its child
 * parts, then balls against items and bosses, and finally, while the player is Normal, the player
 * against items, bosses and each kind of enemy projectile. A hit sets Status to Dead, subtracts
 * Sprite.HP, spawns Explosion or ItemGet actors and changes shared counters on gs and Global.
 * Order matters, since later checks re-read statuses set earlier in the same frame.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Framework;


namespace GardeRa
{
	/// <summary>
	/// Holds no per-instance state; the only shared state is the static OnHit flag, and all the
	/// work happens in Update.
	/// </summary>
	public class CollisionCheck3 : GameActor
	{
		/// <summary>
		/// Static, so it is shared by all instances and kept across frames. The first finishing
		/// shot that lines up with the boss sets it true, after which finishing shots deal no more
		/// 1000-point damage. Nothing in this class sets it back to false.
		/// </summary>
		static public bool OnHit = false;
		public CollisionCheck3(GameFrameworkSample gs, String name)
			: base(gs, name)
		{
		}
		
		public override void Update()
		{
			// For any other boss number this method does nothing at all, not even base.Update.
			if(gs.bossNum == GameFrameworkSample.BossNum.Last)
			{
				// Managers are looked up by name on every frame. Each foreach below casts every
				// child to one concrete type, so a manager holding a child of another type would
				// throw InvalidCastException.
				Player player = (Player)gs.Root.Search("Player");
				Actor bullets = gs.Root.Search("bulletManager");
				Actor highBullets = gs.Root.Search("highBulletManager");
				Actor finishBullets = gs.Root.Search("finishBulletManager");
				Actor ballManager = gs.Root.Search("ballManager");
				Actor ballBulletManager = gs.Root.Search("ballBulletManager");
				Actor boss4Manager = gs.Root.Search("boss4Manager");
				Actor boss4ChildManager = gs.Root.Search("boss4ChildManager");
				Actor enemyBulletManager = gs.Root.Search("enemyBulletManager");
				Actor bossBulletManager4 = gs.Root.Search("bossBullet4Manager");
				Actor bossLaserManager = gs.Root.Search("bossLaserManager");
				Actor bossPlasmaManager = gs.Root.Search("plasmaManager");
				Actor itemManager = gs.Root.Search("itemManager");
				Actor effManager= gs.Root.Search("effectManager");
				Actor itemGetManager = gs.Root.Search("itemGetManager");
				
				//ボスとハイパー弾の衝突判定
				foreach(HighBullet highBullet in highBullets.Children)
				{
					// Hyper shots deal 10 to the boss or to a child. A boss hit needs |dx| < 16
					// and |dy| < 45 between centres; a child uses the wider box |dx| < 30 and |dy|
					// < 50.
					if(highBullet.Status == ActorStatus.Action)
					{
						foreach(Boss4 boss4 in boss4Manager.Children)
						{
							if(boss4.Status == ActorStatus.Action)
							{
								if(Math.Abs(highBullet.Sprite.Position.X - boss4.Sprite.Position.X) < 16.0f)
								{
									if(Math.Abs(highBullet.Sprite.Position.Y - boss4.Sprite.Position.Y) < 45.0f)
									{
										// The shot dies on contact, and Global.bossLife is
										// refreshed to the new HP on every boss hit.
										highBullet.Status = ActorStatus.Dead;
										boss4.Sprite.HP -= 10;
										Global.bossLife = boss4.Sprite.HP;
										// Boss death sequence, repeated in each loop that can kill
										// the boss: mark Dead, explode, scatter 10 items, add 1000
										// score, one bullet and one ship, play the sound, set
										// Global.enemyCommander from the difficulty settings and
										// create a BossDead for the current boss number.
										if(boss4.Sprite.HP <= 0)
										{
											boss4.Status = ActorStatus.Dead;
											effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4.Sprite.Position.X), (boss4.Sprite.Position.Y), 0.3f)));
											// Items sit on a ring of radius 60 at 36-degree steps,
											// pushed further by i*PI: i=0 lands at (X+60, Y), and
											// i=5 lands at about (X-75.7, Y+15.7), since cos 180°
											// is -1 and 5*PI is about 15.7.
											for(int i = 0; i < 10; i++)
											{
												gs.Root.Search("itemManager").AddChild(new Item(gs, "item", gs.textureItem2, new Vector3(boss4.Sprite.Position.X + (float)((60.0*Math.Cos(Math.PI/180.0*i*36)) - (i*Math.PI)), boss4.Sprite.Position.Y + (float)((60.0*Math.Sin(Math.PI/180.0*i*36)) + (i*Math.PI)), 0.2f)));
											}
											gs.Score += 1000;
											gs.Bullets += 1;
											gs.NumShips += 1;
											gs.soundPlayerExplosion.Play();
											Global.enemyCommander = gs.dif.enemyCommF;
                                            new BossDead(gs, gs.bossNum);
										}
									}
								}
							}
						}
						foreach(Boss4Child boss4Child in boss4ChildManager.Children)
						{
							// The shot's status is tested again here because the boss loop above
							// may already have killed it; a spent shot must not also damage a
							// child.
							if(boss4Child.Status == ActorStatus.Action && highBullet.Status == ActorStatus.Action)
							{
								if(Math.Abs(highBullet.Sprite.Position.X - boss4Child.Sprite.Position.X) < 30.0f)
								{
									if(Math.Abs(highBullet.Sprite.Position.Y - boss4Child.Sprite.Position.Y) < 50.0f)
									{
										highBullet.Status = ActorStatus.Dead;
										boss4Child.Sprite.HP -= 10;
										if(boss4Child.Sprite.HP <= 0)
										{
											boss4Child.Status = ActorStatus.Dead;
											effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4Child.Sprite.Position.X), (boss4Child.Sprite.Position.Y), 0.3f)));
											gs.Score += 100;
											gs.soundPlayerExplosion.Play();
											// Boss4.ChildDead is a static flag raised on any child
											// kill; this class never clears it.
											Boss4.ChildDead = true;
										}
									}
								}
							}
						}
					}
				}
				
				//ボスとファイナルの衝突判定
				foreach(FinishBullet finishBullet in finishBullets.Children)
				{
					if(finishBullet.Status == ActorStatus.Action)
					{
						foreach(Boss4 boss4 in boss4Manager.Children)
						{
							if(boss4.Status == ActorStatus.Action)
							{
								// Only the X distance is tested (within 6, inclusive), so a
								// finishing shot hits the boss at any height, but only once while
								// OnHit stays true.
								if(!(OnHit))
								{
									if(Math.Abs(boss4.Sprite.Position.X - finishBullet.Sprite.Position.X) <= 6.0f)
									{
										boss4.Sprite.HP -= 1000;
										Global.bossLife = boss4.Sprite.HP;
										OnHit = true;
										effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4.Sprite.Position.X), (boss4.Sprite.Position.Y), 0.3f)));
									}
								}
								// This check sits outside the OnHit gate. It runs on every frame
								// while a finishing shot is active and the boss is alive, so it
								// catches HP at or below zero whatever lowered it.
								if(boss4.Sprite.HP <= 0)
								{
									boss4.Status = ActorStatus.Dead;
									effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4.Sprite.Position.X), (boss4.Sprite.Position.Y), 0.3f)));
									for(int i = 0; i < 10; i++)
									{
										gs.Root.Search("itemManager").AddChild(new Item(gs, "item", gs.textureItem2, new Vector3(boss4.Sprite.Position.X + (float)((60.0*Math.Cos(Math.PI/180.0*i*36)) - (i*Math.PI)), boss4.Sprite.Position.Y + (float)((60.0*Math.Sin(Math.PI/180.0*i*36)) + (i*Math.PI)), 0.2f)));
									}
									gs.Score += 1000;
									gs.Bullets += 1;
									gs.NumShips += 1;
									gs.soundPlayerExplosion.Play();
									Global.enemyCommander = gs.dif.enemyCommF;
                                    new BossDead(gs, gs.bossNum);
								}
							}
						}
						foreach(Boss4Child boss4Child in boss4ChildManager.Children)
						{
							if(boss4Child.Status == ActorStatus.Action)
							{
								// Again X only (|dx| < 30) with no once-only flag, so a child
								// loses 450 on every frame it stays lined up with each finishing
								// shot. For example, a child with 900 HP dies on the second such
								// frame.
								if(Math.Abs(finishBullet.Sprite.Position.X - boss4Child.Sprite.Position.X) < 30.0f)
								{
									boss4Child.Sprite.HP -= 450;
									if(boss4Child.Sprite.HP <= 0)
									{
										boss4Child.Status = ActorStatus.Dead;
										effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4Child.Sprite.Position.X), (boss4Child.Sprite.Position.Y), 0.3f)));
										gs.Score += 100;
										gs.soundPlayerExplosion.Play();
										Boss4.ChildDead = true;
									}
								}
							}
						}
						// The finishing shot also clears its column. Enemy bullets within 10 in X
						// die, each leaving an ItemGet effect and adding 10 score.
						foreach(EnemyBullet enemyBullet in enemyBulletManager.Children)
						{
							if((enemyBullet.Status == ActorStatus.Action)
								&&(Math.Abs(finishBullet.Sprite.Position.X - enemyBullet.Sprite.Position.X) < 10.0f))
							{
								enemyBullet.Status = ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs, "itemGet",
									gs.textureItemGet, new Vector3(enemyBullet.Sprite.Position.X,
									enemyBullet.Sprite.Position.Y, 0.3f)));
								gs.Score += 10;
							}
						}
						// Lasers within 10 in X are removed for 10 score but, unlike the other
						// cleared objects, leave no ItemGet.
						foreach(BossLaser bossLaser in bossLaserManager.Children)
						{
							if((bossLaser.Status == ActorStatus.Action) 
								&&(Math.Abs(finishBullet.Sprite.Position.X - bossLaser.Sprite.Position.X) < 10.0f))
							{
								bossLaser.Status = ActorStatus.Dead;
								gs.Score += 10;
							}
						}
						// Plasma uses the narrowest column, |dx| < 3.
						foreach(BossPlasma bossPlasma in bossPlasmaManager.Children)
						{
							if((bossPlasma.Status == ActorStatus.Action) 
								&&(Math.Abs(finishBullet.Sprite.Position.X - bossPlasma.Sprite.Position.X) < 3.0f))
							{
								bossPlasma.Status = ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs, "itemGet",
									gs.textureItemGet, new Vector3(bossPlasma.Sprite.Position.X,
									bossPlasma.Sprite.Position.Y, 0.3f)));
								gs.Score += 10;
							}
						}
						
						// Items in the column are collected the same way, turning into ItemGet
						// effects for 10 score each.
						foreach(Item item in itemManager.Children)
						{
							if((item.Status == ActorStatus.Action) 
								&&(Math.Abs(finishBullet.Sprite.Position.X - item.Sprite.Position.X) < 10.0f))
							{
								item.Status = ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs, "itemGet",
									gs.textureItemGet, new Vector3(item.Sprite.Position.X,
									item.Sprite.Position.Y, 0.3f)));
								gs.Score += 10;
							}
						}
						
						foreach(Boss4Bullet boss4Bullet in bossBulletManager4.Children)
						{
							// Boss bullets are left alone while Boss4.pattern is Second, the same
							// rule the player check applies further down.
							if((boss4Bullet.Status == ActorStatus.Action) && (Boss4.pattern != Boss4.Pattern.Second)
								&&(Math.Abs(finishBullet.Sprite.Position.X - boss4Bullet.Sprite.Position.X) < 10.0f))
							{
								boss4Bullet.Status = ActorStatus.Dead;
								itemGetManager.AddChild(new ItemGet(gs, "itemGet",
									gs.textureItemGet, new Vector3(boss4Bullet.Sprite.Position.X,
									boss4Bullet.Sprite.Position.Y, 0.3f)));
								gs.Score += 10;
							}
						}
					}
				}
				
				//ボスと弾の衝突判定
				foreach(Bullet bullet in bullets.Children)
				{
					// Normal shots use the same boxes as hyper shots but deal 15 to the boss;
					// children still take 10.
					if(bullet.Status == ActorStatus.Action)
					{
						foreach(Boss4 boss4 in boss4Manager.Children)
						{
							if(boss4.Status == ActorStatus.Action)
							{
								if(Math.Abs(bullet.Sprite.Position.X - boss4.Sprite.Position.X) < 16.0f)
								{
									if(Math.Abs(bullet.Sprite.Position.Y - boss4.Sprite.Position.Y) < 45.0f)
									{
										bullet.Status = ActorStatus.Dead;
										boss4.Sprite.HP -= 15;
										Global.bossLife = boss4.Sprite.HP;
										if(boss4.Sprite.HP <= 0)
										{
											boss4.Status = ActorStatus.Dead;
											effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4.Sprite.Position.X), (boss4.Sprite.Position.Y), 0.3f)));
											for(int i = 0; i < 10; i++)
											{
												gs.Root.Search("itemManager").AddChild(new Item(gs, "item", gs.textureItem2, new Vector3(boss4.Sprite.Position.X + (float)((60.0*Math.Cos(Math.PI/180.0*i*36)) - (i*Math.PI)), boss4.Sprite.Position.Y + (float)((60.0*Math.Sin(Math.PI/180.0*i*36)) + (i*Math.PI)), 0.2f)));
											}
											gs.Score += 1000;
											gs.Bullets++;
											gs.NumShips++;
											gs.soundPlayerExplosion.Play();
											Global.enemyCommander = gs.dif.enemyCommF;
                                            new BossDead(gs, gs.bossNum);
										}
									}
								}
							}
						}
						foreach(Boss4Child boss4Child in boss4ChildManager.Children)
						{
							if(boss4Child.Status == ActorStatus.Action && bullet.Status == ActorStatus.Action)
							{
								if(Math.Abs(bullet.Sprite.Position.X - boss4Child.Sprite.Position.X) < 30.0f)
								{
									if(Math.Abs(bullet.Sprite.Position.Y - boss4Child.Sprite.Position.Y) < 50.0f)
									{
										bullet.Status = ActorStatus.Dead;
										boss4Child.Sprite.HP -= 10;
										if(boss4Child.Sprite.HP <= 0)
										{
											boss4Child.Status = ActorStatus.Dead;
											effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4Child.Sprite.Position.X), (boss4Child.Sprite.Position.Y), 0.3f)));
											gs.Score += 100;
											gs.soundPlayerExplosion.Play();
											Boss4.ChildDead = true;
										}
									}
								}
							}
						}
					}
				}
				
				//ボスとボール弾の衝突判定
				foreach(BallBullet bullet in ballBulletManager.Children)
				{
					// Ball shots deal only 3 to the boss and 10 to a child, with the same boxes as
					// the other shots.
					if(bullet.Status == ActorStatus.Action)
					{
						foreach(Boss4 boss4 in boss4Manager.Children)
						{
							if(boss4.Status == ActorStatus.Action)
							{
								if(Math.Abs(bullet.Sprite.Position.X - boss4.Sprite.Position.X) < 16.0f)
								{
									if(Math.Abs(bullet.Sprite.Position.Y - boss4.Sprite.Position.Y) < 45.0f)
									{
										bullet.Status = ActorStatus.Dead;
										boss4.Sprite.HP -= 3;
										Global.bossLife = boss4.Sprite.HP;
										if(boss4.Sprite.HP <= 0)
										{
											boss4.Status = ActorStatus.Dead;
											effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4.Sprite.Position.X), (boss4.Sprite.Position.Y), 0.3f)));
											for(int i = 0; i < 10; i++)
											{
												gs.Root.Search("itemManager").AddChild(new Item(gs, "item", gs.textureItem2, new Vector3(boss4.Sprite.Position.X + (float)((60.0*Math.Cos(Math.PI/180.0*i*36)) - (i*Math.PI)), boss4.Sprite.Position.Y + (float)((60.0*Math.Sin(Math.PI/180.0*i*36)) + (i*Math.PI)), 0.2f)));
											}
											gs.Score += 1000;
											gs.Bullets += 1;
											gs.NumShips += 1;
											gs.soundPlayerExplosion.Play();
											Global.enemyCommander = gs.dif.enemyCommF;
											new BossDead(gs, gs.bossNum);
										}
									}
								}
							}
						}
						foreach(Boss4Child boss4Child in boss4ChildManager.Children)
						{
							if(boss4Child.Status == ActorStatus.Action && bullet.Status == ActorStatus.Action)
							{
								if(Math.Abs(bullet.Sprite.Position.X - boss4Child.Sprite.Position.X) < 30.0f)
								{
									if(Math.Abs(bullet.Sprite.Position.Y - boss4Child.Sprite.Position.Y) < 50.0f)
									{
										bullet.Status = ActorStatus.Dead;
										boss4Child.Sprite.HP -= 10;
										if(boss4Child.Sprite.HP <= 0)
										{
											boss4Child.Status = ActorStatus.Dead;
											effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4Child.Sprite.Position.X), (boss4Child.Sprite.Position.Y), 0.3f)));
											gs.Score += 100;
											gs.soundPlayerExplosion.Play();
											Boss4.ChildDead = true;
										}
									}
								}
							}
						}
					}
				}
				
				
				//ボールとアイテムの衝突判定
				foreach(Ball ball in ballManager.Children)
				{
					// The ball's own status is not tested, and it is never removed here. Items
					// within 30 on both axes are collected for 10 score, with no ItemGet effect.
					foreach(Item item in itemManager.Children)
					{
						if((item.Status == ActorStatus.Action) 
							&&(Math.Abs(ball.Sprite.Position.X - item.Sprite.Position.X) < 30.0f)
							&&(Math.Abs(ball.Sprite.Position.Y - item.Sprite.Position.Y) < 30.0f))
						{
							item.Status = ActorStatus.Dead;
							gs.Score += 10;
						}
					}
					// Balls are not consumed, so the boss loses 1 HP on every frame of overlap.
					// For example, 45 frames inside the box cost it 45 HP.
					foreach(Boss4 boss4 in boss4Manager.Children)
					{
						if(boss4.Status == ActorStatus.Action)
						{
							if(Math.Abs(ball.Sprite.Position.X - boss4.Sprite.Position.X) < 16.0f)
							{
								if(Math.Abs(ball.Sprite.Position.Y - boss4.Sprite.Position.Y) < 45.0f)
								{
									boss4.Sprite.HP--;
									Global.bossLife = boss4.Sprite.HP;
									if(boss4.Sprite.HP <= 0)
									{
										boss4.Status = ActorStatus.Dead;
										effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4.Sprite.Position.X), (boss4.Sprite.Position.Y), 0.3f)));
										for(int i = 0; i < 10; i++)
										{
											gs.Root.Search("itemManager").AddChild(new Item(gs, "item", gs.textureItem2, new Vector3(boss4.Sprite.Position.X + (float)((60.0*Math.Cos(Math.PI/180.0*i*36)) - (i*Math.PI)), boss4.Sprite.Position.Y + (float)((60.0*Math.Sin(Math.PI/180.0*i*36)) + (i*Math.PI)), 0.2f)));
										}
										gs.Score += 1000;
										gs.Bullets += 1;
										gs.NumShips += 1;
										gs.soundPlayerExplosion.Play();
										Global.enemyCommander = gs.dif.enemyCommF;
										new BossDead(gs, gs.bossNum);
									}
								}
							}
						}
					}
					// Children likewise lose 10 HP per overlapping frame; the ball survives.
					foreach(Boss4Child boss4Child in boss4ChildManager.Children)
					{
						if(boss4Child.Status == ActorStatus.Action)
						{
							if(Math.Abs(ball.Sprite.Position.X - boss4Child.Sprite.Position.X) < 30.0f)
							{
								if(Math.Abs(ball.Sprite.Position.Y - boss4Child.Sprite.Position.Y) < 50.0f)
								{
									boss4Child.Sprite.HP -= 10;
									if(boss4Child.Sprite.HP <= 0)
									{
										boss4Child.Status = ActorStatus.Dead;
										effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4Child.Sprite.Position.X), (boss4Child.Sprite.Position.Y), 0.3f)));
										gs.Score += 100;
										gs.soundPlayerExplosion.Play();
										Boss4.ChildDead = true;
									}
								}
							}
						}
					}
				}
				
				// Entered only if the player was Normal at the start of this block. Each hit below
				// switches the player to Explosion, and every later hit test re-checks Normal, so
				// at most one ship is lost per frame from these loops.
				if(player.playerStatus == Player.PlayerStatus.Normal)
				{
					//プレイヤーとアイテムの衝突判定
					foreach(Item item in itemManager.Children)
					{
						// Collection box for the player is 45 on each axis; each item gives 10
						// score.
						if((item.Status == ActorStatus.Action) 
							&&(Math.Abs(player.Sprite.Position.X - item.Sprite.Position.X) < 45.0f)
							&&(Math.Abs(player.Sprite.Position.Y - item.Sprite.Position.Y) < 45.0f))
						{
							item.Status = ActorStatus.Dead;
							gs.Score += 10;
						}
					}
					
					//プレイヤーとボスとの当たり判定
					foreach(Boss4 boss4 in boss4Manager.Children)
					{
						if((player.playerStatus == Player.PlayerStatus.Normal) && (boss4.Status == ActorStatus.Action) 
							&&(Math.Abs(player.Sprite.Position.X - boss4.Sprite.Position.X) < 16.0f)
							&&(Math.Abs(player.Sprite.Position.Y - boss4.Sprite.Position.Y) < 48.0f))
						{
							// Ramming costs the boss 100 HP and the player one ship. The explosion
							// is drawn at the player, not at the boss.
							boss4.Sprite.HP -= 100;
							effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3(player.Sprite.Position.X, player.Sprite.Position.Y, 0.3f)));
							player.playerStatus = Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips -= 1;
						}
					}
					
					foreach(Boss4Child boss4Child in boss4ChildManager.Children)
					{
						if(boss4Child.Status == ActorStatus.Action && player.playerStatus == Player.PlayerStatus.Normal)
						{
							if(Math.Abs(player.Sprite.Position.X - boss4Child.Sprite.Position.X) < 30.0f)
							{
								if(Math.Abs(player.Sprite.Position.Y - boss4Child.Sprite.Position.Y) < 50.0f)
								{
									// Touching a child costs it 100 HP and the player one ship.
									// The child may die from this, giving the usual 100 score and
									// raising ChildDead.
									boss4Child.Sprite.HP -= 100;
									player.playerStatus = Player.PlayerStatus.Explosion;
									gs.soundPlayerExplosion.Play();
									gs.NumShips--;
									if(boss4Child.Sprite.HP <= 0)
									{
										boss4Child.Status = ActorStatus.Dead;
										effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3((boss4Child.Sprite.Position.X), (boss4Child.Sprite.Position.Y), 0.3f)));
										gs.Score += 100;
										gs.soundPlayerExplosion.Play();
										Boss4.ChildDead = true;
									}
								}
							}
						}
					}
					
					//プレイヤーと弾の当たり判定
					foreach(EnemyBullet enemyBullet in enemyBulletManager.Children)
					{
						// Enemy bullets hit inside a 16-by-16 half-extent box and are removed on
						// contact.
						if((player.playerStatus == Player.PlayerStatus.Normal) && (enemyBullet.Status == ActorStatus.Action) 
							&&(Math.Abs(player.Sprite.Position.X - enemyBullet.Sprite.Position.X) < 16.0f)
							&&(Math.Abs(player.Sprite.Position.Y - enemyBullet.Sprite.Position.Y) < 16.0f))
						{
							enemyBullet.Status = ActorStatus.Dead;
							effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3(player.Sprite.Position.X, player.Sprite.Position.Y, 0.3f)));
							player.playerStatus = Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips -= 1;
						}
					}
					
					//プレイヤーとボスの弾の当たり判定(ビーム以外)
					foreach(Boss4Bullet boss4Bullet in bossBulletManager4.Children)
					{
						// Boss bullets use an inclusive 12 box and are skipped entirely while the
						// boss is in pattern Second.
						if((player.playerStatus == Player.PlayerStatus.Normal) && (boss4Bullet.Status == ActorStatus.Action) && (Boss4.pattern != Boss4.Pattern.Second)
							&&(Math.Abs(player.Sprite.Position.X - boss4Bullet.Sprite.Position.X) <= 12.0f)
							&&(Math.Abs(player.Sprite.Position.Y - boss4Bullet.Sprite.Position.Y) <= 12.0f))
						{
							boss4Bullet.Status = ActorStatus.Dead;
							effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3(player.Sprite.Position.X, player.Sprite.Position.Y, 0.3f)));
							player.playerStatus = Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips -= 1;
						}
					}
					
					//プレイヤーとレーザーの当たり判定
					foreach(BossLaser bossLaser in bossLaserManager.Children)
					{
						// A laser only counts once its Scale.Y reaches 5. There is no X test, so
						// any player within 50 vertically is hit across the whole width. The laser
						// itself is not removed.
						if((player.playerStatus == Player.PlayerStatus.Normal) && (bossLaser.Status == ActorStatus.Action) && (bossLaser.Sprite.Scale.Y >= 5.0f)
							&&(Math.Abs(player.Sprite.Position.Y - bossLaser.Sprite.Position.Y) <= 50.0f))
						{
							effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3(player.Sprite.Position.X, player.Sprite.Position.Y, 0.3f)));
							player.playerStatus = Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips -= 1;
						}
					}
					
					//プレイヤーとプラズマの当たり判定
					foreach(BossPlasma bossPlasma in bossPlasmaManager.Children)
					{
						// Each axis is tested on its own against 40²+50² = 1600+2500 = 4100. So
						// the hit region is a square of half-width sqrt(4100), about 64.03, and
						// only once the plasma's Scale.X is at least 3.
						if((player.playerStatus == Player.PlayerStatus.Normal) && (bossPlasma.Status == ActorStatus.Action) && (bossPlasma.Sprite.Scale.X >= 3.0f)
							&&((Math.Pow(player.Sprite.Position.X - bossPlasma.Sprite.Position.X,2)) <= (40.0f*40.0f)+(50.0f*50.0f))
							&&((Math.Pow(player.Sprite.Position.Y - bossPlasma.Sprite.Position.Y,2)) <= (40.0f*40.0f)+(50.0f*50.0f)))
						{
							effManager.AddChild(new Explosion(gs, "explosion", gs.textureExplosion, new Vector3(player.Sprite.Position.X, player.Sprite.Position.Y, 0.3f)));
							player.playerStatus = Player.PlayerStatus.Explosion;
							gs.soundPlayerExplosion.Play();
							gs.NumShips -= 1;
						}
					}
					//プレイヤーが画面の右側に行くときにアイテムをなくす
					if(player.Sprite.Position.X > gs.rectScreen.Width/4*3)
					{
						foreach(Item item in itemManager.Children)
						{
							if(item.Status != ActorStatus.Action)
								continue;
							item.Status = ActorStatus.Dead;
							itemGetManager.AddChild(new ItemGet(gs, "itemGet",
								gs.textureItemGet, new Vector3(item.Sprite.Position.X,
								item.Sprite.Position.Y, 0.3f)));
							gs.Score += 10;
						}
					}
				}
				
				// Reached only on the last boss, so base processing for this actor happens only in
				// that stage.
				base.Update();
			}
		}
	}
}
