/*
 * Ends a run by marking every active game object as dead and resetting the shared progress state.
 * The single static method finds each named manager actor under the root, walks its children, and
 * switches any child whose status is Action to Dead; children in other states are left alone.
 * After the sweep it zeroes the static counters of four commander classes and sets the framework's
 * boss selector back to First. Because that state is static or lives on the shared framework
 * object, the next run starts from the first boss with empty counters.
 */
using System;
using Sce.PlayStation.Framework;
using Tutorial;


namespace GardeRa
{
	public class AllDead
	{
		/// <summary>
		/// Takes the running framework instance, whose Root actor tree holds every manager, and
		/// whose bossNum field is rewritten at the end. The sweep order between managers has no
		/// effect on the result, since each loop only changes the status of its own children; the
		/// counter and boss resets run after all loops.
		/// </summary>
		public static void allDead(GameFrameworkSample gs)
		{
			// Each manager is found by its exact name string, so these names must match the names
			// given when the managers were added to the tree. Two of the looked-up managers,
			// enemyBullet-style ones included, are swept below; every variable fetched here is
			// used by exactly one loop.
			Actor bulletManager = gs.Root.Search("bulletManager");
			Actor highbulletManager = gs.Root.Search ("highBulletManager");
			Actor finishbulletManager = gs.Root.Search ("finishBulletManager");
			Actor ballManager = gs.Root.Search ("ballManager");
			Actor ballBulletManager = gs.Root.Search ("ballBulletManager");
			Actor enemyManager = gs.Root.Search ("enemyManager");
			Actor enemy2Manager = gs.Root.Search ("enemy2Manager");
			Actor enemy3Manager = gs.Root.Search ("enemy3Manager");
			Actor bossManager = gs.Root.Search ("bossManager");
			Actor enemyBulletManager = gs.Root.Search ("enemyBulletManager");
			Actor enemy2BulletManager = gs.Root.Search ("enemy2BulletManager");
			Actor enemy3BulletManager = gs.Root.Search ("enemy3BulletManager");
			Actor bossBulletManager = gs.Root.Search ("bossBulletManager");
			Actor bossBullet2Manager = gs.Root.Search ("bossBullet2Manager");
			Actor itemManager = gs.Root.Search ("itemManager");
			Actor effectManager = gs.Root.Search ("effectManager");//エフェクトマネージャ
			Actor itemGetManager = gs.Root.Search ("itemGetManager");//アイテムゲットエフェクトマネージャ
			Actor boss3Manager = gs.Root.Search ("boss3Manager");
			Actor bossBullet3Manager = gs.Root.Search ("bossBullet3Manager");
			Actor bossLaserManager = gs.Root.Search ("bossLaserManager");
			Actor boss4Manager = gs.Root.Search ("boss4Manager");
			Actor boss4ChildManager = gs.Root.Search ("boss4ChildManager");
			Actor bossBullet4Manager = gs.Root.Search ("bossBullet4Manager");
			Actor plasmaManager = gs.Root.Search ("plasmaManager");
			Actor lifebarManager = gs.Root.Search ("lifeBarManager");
			Actor waitHighbulletManager = gs.Root.Search ("waitHighBullet");
			// A foreach with an explicit element type casts each child to that type, so a manager
			// holding any child of another class would throw InvalidCastException here.
			foreach (Bullet bullet in bulletManager.Children) {
				// Only children currently in Action are changed; a child already Dead or in any
				// other status keeps it.
				if (bullet.Status == Actor.ActorStatus.Action)
					bullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (HighBullet bullet in highbulletManager.Children) {
				if (bullet.Status == Actor.ActorStatus.Action)
					bullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (FinishBullet bullet in finishbulletManager.Children) {
				if (bullet.Status == Actor.ActorStatus.Action) {
					bullet.Status = Actor.ActorStatus.Dead;
					// The static flag is set only when at least one finish bullet was still
					// active, and it is never cleared here; with no active finish bullet it keeps
					// whatever value it had.
					FinishBullet.OnDead = true;
				}
			}
			foreach (Ball ball in ballManager.Children) {
				if (ball.Status == Actor.ActorStatus.Action)
					ball.Status = Actor.ActorStatus.Dead;
			}
			foreach (BallBullet bullet in ballBulletManager.Children) {
				if (bullet.Status == Actor.ActorStatus.Action)
					bullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (Enemy enemy in enemyManager.Children) {
				if (enemy.Status == Actor.ActorStatus.Action)
					enemy.Status = Actor.ActorStatus.Dead;
			}
			foreach (Enemy2 enemy in enemy2Manager.Children) {
				if (enemy.Status == Actor.ActorStatus.Action)
					enemy.Status = Actor.ActorStatus.Dead;
			}
			foreach (Enemy3 enemy in enemy3Manager.Children) {
				if (enemy.Status == Actor.ActorStatus.Action)
					enemy.Status = Actor.ActorStatus.Dead;
			}
			foreach (Boss boss in bossManager.Children) {
				if (boss.Status == Actor.ActorStatus.Action)
					boss.Status = Actor.ActorStatus.Dead;
			}
			foreach (Boss3 boss in boss3Manager.Children) {
				if (boss.Status == Actor.ActorStatus.Action)
					boss.Status = Actor.ActorStatus.Dead;
			}
			foreach (Boss4 boss in boss4Manager.Children) {
				if (boss.Status == Actor.ActorStatus.Action)
					boss.Status = Actor.ActorStatus.Dead;
			}
			foreach (Boss4Child boss in boss4ChildManager.Children) {
				if (boss.Status == Actor.ActorStatus.Action)
					boss.Status = Actor.ActorStatus.Dead;
			}
			foreach (EnemyBullet enemyBullet in enemyBulletManager.Children) {
				if (enemyBullet.Status == Actor.ActorStatus.Action)
					enemyBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (Enemy2Bullet enemyBullet in enemy2BulletManager.Children) {
				if (enemyBullet.Status == Actor.ActorStatus.Action)
					enemyBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (Enemy3Bullet enemyBullet in enemy3BulletManager.Children) {
				if (enemyBullet.Status == Actor.ActorStatus.Action)
					enemyBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (BossBullet bossBullet in bossBulletManager.Children) {
				if (bossBullet.Status == Actor.ActorStatus.Action)
					bossBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (BossBullet2 bossBullet in bossBullet2Manager.Children) {
				if (bossBullet.Status == Actor.ActorStatus.Action)
					bossBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (Boss3Bullet bossBullet in bossBullet3Manager.Children) {
				if (bossBullet.Status == Actor.ActorStatus.Action)
					bossBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (Boss4Bullet bossBullet in bossBullet4Manager.Children) {
				if (bossBullet.Status == Actor.ActorStatus.Action)
					bossBullet.Status = Actor.ActorStatus.Dead;
			}
			foreach (BossLaser laser in bossLaserManager.Children) {
				if (laser.Status == Actor.ActorStatus.Action)
					laser.Status = Actor.ActorStatus.Dead;
			}
			foreach (BossPlasma plasma in plasmaManager.Children) {
				if (plasma.Status == Actor.ActorStatus.Action)
					plasma.Status = Actor.ActorStatus.Dead;
			}
			foreach (Item item in itemManager.Children) {
				if (item.Status == Actor.ActorStatus.Action)
					item.Status = Actor.ActorStatus.Dead;
			}
			foreach (ItemGet get in itemGetManager.Children) {
				if (get.Status == Actor.ActorStatus.Action)
					get.Status = Actor.ActorStatus.Dead;
			}
			// Explosion effects are cleared along with the objects that spawned them, so no effect
			// keeps playing after the reset.
			foreach (Explosion ex in effectManager.Children) {
				if (ex.Status == Actor.ActorStatus.Action)
					ex.Status = Actor.ActorStatus.Dead;
			}
			foreach (LifeBar hp in lifebarManager.Children) {
				if (hp.Status == Actor.ActorStatus.Action)
					hp.Status = Actor.ActorStatus.Dead;
			}
			foreach (WaitHighBullet hb in waitHighbulletManager.Children) {
				if (hb.Status == Actor.ActorStatus.Action)
					hb.Status = Actor.ActorStatus.Dead;
			}
			// Zeroing these static counters makes the next run's commanders count from the start
			// instead of continuing from the previous run.
			Boss4Commander.counter = 0;
			Boss3Commander.counter = 0;
			BossCommander.counter = 0;
			BallCommander.counter = 0;
			// Sends boss progression back to the first boss, so a restart after a later stage
			// begins at the earliest encounter again.
			gs.bossNum = GameFrameworkSample.BossNum.First;
		}
	}
}
