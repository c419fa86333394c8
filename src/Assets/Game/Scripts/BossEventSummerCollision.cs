/*
 * Handles the summer event boss's collisions. On start it caches its transform, its parent, its
 * action and in-scene check components and its first child's sprite. It kills the boss on contact
 * with a DeadZone, and it adds a pooled boss-death explosion to the base death effect.
 */
using PathologicalGames;
using SgkUbhObjectPool;
using ZenveZa;
using UnityEngine;

public class BossEventSummerCollision : EnemyCollisionBase
{
	private BossEventSummerAction bossEventSummerObj;

	private CheckEnemyInScene checkEnemyInScene;

	private SpriteRenderer spr;

	private Transform transCache;

	private Transform transParent;

	private void Start()
	{
		transCache = base.transform;
		transParent = transCache.parent;
		bossEventSummerObj = GetComponent<BossEventSummerAction>();
		checkEnemyInScene = GetComponent<CheckEnemyInScene>();
		spr = base.transform.GetChild(0).GetComponent<SpriteRenderer>();
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		base.OnTriggerEnter2D(col);
		// The base trigger handling runs for every tag before the DeadZone check.
		if (col.tag == "DeadZone")
		{
			bossEventSummerObj.Die(EnemyKilledBy.DeadZone);
		}
	}

	public override void Pool_EffectDie()
	{
		base.Pool_EffectDie();
		if (!(Singleton<EffectList>.Instance.bossDie == null))
		{
			Transform transform = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.bossDie, base.transform.position, Quaternion.identity);
			transform.GetComponent<ParticleSystem>().Play(withChildren: true);
		}
	}
}
