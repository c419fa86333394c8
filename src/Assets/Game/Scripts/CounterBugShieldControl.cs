/*
 * Gives a counter bug enemy a timed shield. ActiveShieldLoop raises the shield once, then starts a
 * coroutine that raises it again every timeShieldLoop seconds. Each raise sets isShield and
 * schedules the shield animator's deactivate trigger after timeActiveShield seconds. While
 * isShield is true, player projectiles still trigger their effects and bullets are still
 * despawned, but they deal no damage. Disabling the object clears both flags and stops the
 * coroutines.
 */
using System.Collections;
using SgkUbhObjectPool;
using ZenveZa;
using UnityEngine;

public class CounterBugShieldControl : EnemyCollisionBase
{
	public float timeActiveShield;

	public float timeShieldLoop;

	public ShieldCollision shield;

	public Animator animEnemy;

	public Animator animShield;

	public EnemyAction2017 enemy;

	public bool isShield;

	public UbhShotCtrl[] listGun;

	private bool isLoopActiveShiled;

	private void OnDisable()
	{
		isShield = false;
		isLoopActiveShiled = false;
		StopAllCoroutines();
	}

	public void ActiveShieldLoop()
	{
		// The isLoopActiveShiled guard keeps repeated calls from starting extra loop coroutines.
		if (!isLoopActiveShiled)
		{
			animEnemy.SetTrigger("isShield");
			shield.gameObject.SetActive(value: true);
			animShield.Play("ShieldCounterBug");
			isShield = true;
			StartCoroutine(ShieldStep2());
			isLoopActiveShiled = true;
			StartCoroutine(ActiveShield(timeShieldLoop));
		}
	}

	private IEnumerator ActiveShield(float timeLoop = 0f)
	{
		while (true)
		{
			// The wait comes first, so the first repeat happens timeShieldLoop seconds after the
			// initial raise in ActiveShieldLoop.
			yield return new WaitForSeconds(timeLoop);
			animEnemy.SetTrigger("isShield");
			shield.gameObject.SetActive(value: true);
			isShield = true;
			StartCoroutine(ShieldStep2());
		}
	}

	public IEnumerator ShieldStep2()
	{
		yield return new WaitForSeconds(timeActiveShield);
		animShield.SetTrigger("isDeActive");
	}

	public void Shoot()
	{
		if (base.gameObject.activeInHierarchy && listGun != null)
		{
			UbhShotCtrl[] array = listGun;
			foreach (UbhShotCtrl ubhShotCtrl in array)
			{
				ubhShotCtrl.StartShotRoutine();
			}
		}
	}

	public override void OnTriggerEnter2D(Collider2D col)
	{
		if (!Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping && SgkSingleton<LevelManagerCore>.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY)
		{
			BulletPlayerValue component = col.GetComponent<BulletPlayerValue>();
			switch (col.tag)
			{
			case "ZoneCheckEnemyInScene":
				Debug.LogError("inScene");
				break;
			case "PlayerBullet":
				Pool_EffectTriggerBullet(col.transform);
				if (!isShield)
				{
					// Damage equals the bullet's power and is skipped while isShield is set; the
					// bullet is despawned either way.
					TakeDamage(component.power);
				}
				component.Despawn();
				break;
			case "PlayerBulletBurstShot":
				Pool_EffectTriggerBurstShot(col.transform);
				if (!isShield)
				{
					TakeDamage(component.power);
				}
				component.Despawn();
				break;
			case "PlayerBulletStarbomb":
			{
				BulletActiveSkillPlane8 component5 = col.GetComponent<BulletActiveSkillPlane8>();
				if (!isShield)
				{
					TakeDamage(component.power);
				}
				// The star bomb is told to explode whether or not the shield blocked the damage.
				component5.StartExplosive();
				break;
			}
			case "PlayerBulletHoming":
				if (!isShield)
				{
					TakeDamage(component.power);
				}
				Pool_EffectTriggerBullet(col.transform);
				component.Despawn();
				break;
			case "PlayerBulletWindSlash":
				if (!isShield)
				{
					TakeDamage(component.power);
				}
				Pool_EffectTriggerBullet(col.transform);
				break;
			case "Wing2SmallBird":
			{
				Wing2SmallBird component2 = col.GetComponent<Wing2SmallBird>();
				Pool_EffectTriggerBullet(col.transform);
				Debug.LogError("enemy Trigger Wing2SmallBird: " + component2.power);
				if (!isShield)
				{
					// Small birds deal damage from their own power value and are not despawned.
					TakeDamage(component2.power);
				}
				break;
			}
			case "PlayerMissile":
				Debug.Log("enemy Trigger Player");
				// Missiles are only returned to the pool, with no damage or effect.
				if (PathologicalGames.PoolManager.Pools["BulletPlayerPool"].IsSpawned(col.transform))
				{
					PathologicalGames.PoolManager.Pools["BulletPlayerPool"].Despawn(col.transform);
				}
				break;
			}
		}
	}

	public void Change_Atk_To_Idle()
	{
		animEnemy.SetTrigger("isIdle");
	}
}
