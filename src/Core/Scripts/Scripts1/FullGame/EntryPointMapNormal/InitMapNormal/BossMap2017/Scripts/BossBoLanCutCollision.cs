/*
 * Handles hits on the boss. Each hit lowers the boss action's HP and updates the shared boss
 * health bar. On reaching zero, the death sequence runs once: it hides the bar, disables the
 * boss's circle collider, stops its spline movement and spawns the death effects. After 1.8 s it
 * re-enables the collider and calls Die with the player or the server as the cause. Laser hits
 * count only during live gameplay while the boss is on screen, and entering a DeadZone trigger
 * kills the boss directly.
 */
using ZenveZa;
using UnityEngine;
using Stamina;
using PathologicalGames;

public class BossBoLanCutCollision : EnemyCollisionBase
{
	private BossBoLanCutClanWarAction bossActionObj;

	private CheckEnemyInScene checkEnemyInScene;

	public SpriteRenderer spr;

	private Transform transCache, transParent;

	void Awake()
	{
		transCache = transform;
		transParent = transCache.parent;
		bossActionObj = GetComponent<BossBoLanCutClanWarAction>();
		checkEnemyInScene = GetComponent<CheckEnemyInScene>();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		base.OnTriggerEnter2D(col);
		if (col.tag == "DeadZone")
		{
			bossActionObj.Die(EnemyKilledBy.DeadZone);
		}
	}

	public override void TakeDamage(int damage, bool fromServer = false)
	{
		// Falls back to a lookup when the cached reference is null.
		if (bossActionObj == null)
		{
			bossActionObj = GetComponent<BossBoLanCutClanWarAction>();
		}
		bossActionObj.currentHP -= damage;
		Singleton<PanelBossHealbar>.Instance.ChangeBossHealbar(bossActionObj.currentHP, bossActionObj.maxHP);
		
		// bossFx works as a once-only flag: later hits at or below zero still lower HP and refresh
		// the bar, but they do not repeat the death sequence.
		if (bossActionObj.currentHP <= 0)
		{
			if (!bossActionObj.bossFx)
			{
				bossActionObj.bossFx = true;
				Singleton<PanelBossHealbar>.Instance.HideBossHealbar();
				bossActionObj.GetComponent<CircleCollider2D>().enabled = false;
				bossActionObj.M_SplineMove.Stop();
				Pool_EffectDie();

				// Only Story and TryPlane modes mark the scene's boss as dead.
				if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Story|| GameContext.modeGamePlay == GameContext.ModeGamePlay.TryPlane)
                { Singleton<MainScene>.Instance.bossDead = true; }

				this.Delay(1.8f, () =>
				{
					bossActionObj.GetComponent<CircleCollider2D>().enabled = true;
					if (!fromServer)
					{
						bossActionObj.Die(EnemyKilledBy.Player);
					}
					else
					{
						bossActionObj.Die(EnemyKilledBy.Server);
					}
				});
			}
		}
		else
		{
			PoolExplosiveSmall(spr);
			TCore.SoundManager.SoundBullet_Enemy();
		}
		// Base handling runs on every hit, including the killing one.
		base.TakeDamage(damage, fromServer);
	}

	public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
	{
		if (!Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping && SgkSingleton<LevelManagerCore>.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY)
		{
			if (checkEnemyInScene.enemyInScreen)
			{
				TakeDamage(laserPower, false);
			}
		}
	}

	public override void Pool_EffectDie()
	{
		base.Pool_EffectDie();
		// The boss explosion is spawned from the shared ExplosionPool only when EffectList has a
		// bossDie effect set.
		if (Singleton<EffectList>.Instance.bossDie != null)
		{
			var pool1 = PoolManager.Pools["ExplosionPool"];
			Transform explosion = pool1.Spawn(Singleton<EffectList>.Instance.bossDie, transform.position, Quaternion.identity);
			explosion.GetComponent<ParticleSystem>().Play(true);
		}
	}
}
