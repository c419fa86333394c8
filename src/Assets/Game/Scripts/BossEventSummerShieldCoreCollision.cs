/*
 * Handles triggers on a summer boss shield part, taking in player projectiles while gameplay is
 * running without dealing damage. Ordinary, homing and wind-slash bullets spawn a hit effect and
 * are despawned, while burst shots spawn their own effect before being despawned. Star bombs are
 * told to explode, small birds only produce a hit effect, and missiles are returned to the bullet
 * pool. Nothing here reduces any hit points.
 */
using PathologicalGames;
using ZenveZa;
using UnityEngine;

public class BossEventSummerShieldCoreCollision : MonoBehaviour
{
	public void OnTriggerEnter2D(Collider2D col)
	{
		// Outside the GAMEPLAY state, or once the game is finished or stopping, every contact is
		// ignored.
		if (!Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping && SgkSingleton<LevelManagerCore>.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY)
		{
			switch (col.tag)
			{
			case "ZoneCheckEnemyInScene":
				Debug.LogError("inScene");
				break;
			case "PlayerBullet":
			{
				BulletPlayerValue component2 = col.GetComponent<BulletPlayerValue>();
				Pool_EffectTriggerBullet(col.transform);
				component2.Despawn();
				break;
			}
			case "PlayerBulletBurstShot":
			{
				BulletPlayerValue component5 = col.GetComponent<BulletPlayerValue>();
				Pool_EffectTriggerBurstShot(col.transform);
				component5.Despawn();
				break;
			}
			case "PlayerBulletStarbomb":
			{
				BulletActiveSkillPlane8 component4 = col.GetComponent<BulletActiveSkillPlane8>();
				component4.StartExplosive();
				break;
			}
			case "PlayerBulletHoming":
			{
				BulletPlayerValue component3 = col.GetComponent<BulletPlayerValue>();
				Pool_EffectTriggerBullet(col.transform);
				component3.Despawn();
				break;
			}
			case "PlayerBulletWindSlash":
			{
				BulletPlayerValue component = col.GetComponent<BulletPlayerValue>();
				Pool_EffectTriggerBullet(col.transform);
				component.Despawn();
				break;
			}
			case "Wing2SmallBird":
			{
				Wing2SmallBird component6 = col.GetComponent<Wing2SmallBird>();
				Pool_EffectTriggerBullet(col.transform);
				break;
			}
			case "PlayerMissile":
				Debug.Log("enemy Trigger Player");
				// Despawn is only called for missiles that the pool reports as currently spawned.
				if (PoolManager.Pools["BulletPlayerPool"].IsSpawned(col.transform))
				{
					PoolManager.Pools["BulletPlayerPool"].Despawn(col.transform);
				}
				break;
			}
		}
	}

	public void Pool_EffectTriggerBullet(Transform bulletTrans)
	{
		// No effect is spawned when the effect prefab is not set or the bullet object is already
		// inactive in the hierarchy.
		if (!(Singleton<EffectList>.Instance.enemyTriggerBullet == null) && bulletTrans.gameObject.activeInHierarchy)
		{
			Transform transform = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyTriggerBullet, bulletTrans.position, Quaternion.identity);
			transform.GetComponent<ParticleSystem>().Play(withChildren: true);
		}
	}

	public void Pool_EffectTriggerBurstShot(Transform bulletTrans)
	{
		if (!(Singleton<EffectList>.Instance.enemyTriggerBulletBurstShot == null) && bulletTrans.gameObject.activeInHierarchy)
		{
			// Same rule as for ordinary bullets, but it uses the burst-shot effect prefab.
			Transform transform = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyTriggerBulletBurstShot, bulletTrans.position, Quaternion.identity);
			transform.GetComponent<ParticleSystem>().Play(withChildren: true);
		}
	}
}
