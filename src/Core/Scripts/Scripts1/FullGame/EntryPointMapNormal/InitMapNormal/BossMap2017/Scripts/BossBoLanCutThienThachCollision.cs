/*
 * Handles damage to an enemy that is pooled as a UbhBullet. HP is refilled to max on every enable,
 * and hits after death are ignored. Each hit lowers HP and updates the enemy's own HP bar if it
 * has one. At zero HP it fires its gun once and spawns the death explosion. 0.1 s later it either
 * releases itself back to the bullet pool or, for server kills, calls Die.
 */
using ZenveZa;
using UnityEngine;
using Stamina;
using PathologicalGames;

public class BossBoLanCutThienThachCollision : EnemyCollisionBase
{
	public EnemyAction2017 enemyObj;
	public UbhShotCtrl gun;

	private CheckEnemyInScene checkEnemyInScene;

	private SpriteRenderer spr;

	private Transform transCache, transParent;

	void Awake()
	{
		enemyObj = GetComponent<EnemyAction2017>();
		checkEnemyInScene = GetComponent<CheckEnemyInScene>();

		// Expects the hit sprite on the first child.
		spr = transform.GetChild(0).GetComponent<SpriteRenderer>();
	}

	void Start()
	{
		transCache = transform;
		transParent = transform.parent;
	}

	void OnEnable()
	{
		// Reused pooled instances start each life at full health.
		enemyObj.currentHP = enemyObj.maxHP;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		base.OnTriggerEnter2D(col);
		if (col.tag == "DeadZone")
		{
			enemyObj.Die(EnemyKilledBy.DeadZone);
		}
	}

	public override void TakeDamage(int damage, bool fromServer = false)
	{
		if (enemyObj == null)
		{
			enemyObj = GetComponent<EnemyAction2017>();
		}
		// Once HP is zero or below, further hits return early, so the death branch runs at most
		// once per life.
		if (enemyObj.currentHP <= 0)
		{
			return;
		}
		enemyObj.currentHP -= damage;

		if (enemyObj.enemyHpBarIns != null)
			enemyObj.enemyHpBarIns.ChangeHPBar(enemyObj.currentHP, enemyObj.maxHP);

		if (enemyObj.currentHP <= 0)
		{
			gun.StartShotRoutine();

			this.Delay(0.1f, () =>
			{
				if (!fromServer)
				{
					// Player kills return the object to the pool instead of calling Die.
					UbhObjectPool.instance.ReleaseBullet(enemyObj.GetComponent<UbhBullet>(), false);
				}
				else
				{
					enemyObj.Die(EnemyKilledBy.Server);
				}
			}, true);

			Pool_EffectDie();

		}
		else
		{
			PoolExplosiveSmall(spr);
			TCore.SoundManager.SoundBullet_Enemy();
		}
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
		// The explosion is spawned only when EffectList has an enemyDie effect set, but it uses
		// this enemy's own dieExplosion.
		if (Singleton<EffectList>.Instance.enemyDie != null)
		{
			var pool1 = PoolManager.Pools["ExplosionPool"];
			Transform explosion = pool1.Spawn(enemyObj.dieExplosion, transform.position, Quaternion.identity);
			explosion.GetComponent<ParticleSystem>().Play(true);
		}
	}
}
