/*
 * Controls a bomb enemy that dives at the player. StartFindPlayerAction stops its spline path and
 * makes it face the player. After 1.5 s it records the player's position and flies there with
 * growing speed. Within 0.2 units of that point it plays its second attack, spawns an explosion
 * after timeBomb seconds and dies 0.2 s after that. While the enemy is reported out of scene, it
 * stops facing the player and drifts back along its negative up axis.
 */
using SgkUbhObjectPool;
using ZenveZa;
using UnityEngine;

public class ButterflyBombController : MonoBehaviour
{
	private Transform transParentCache;

	private Transform playerTrans;

	private EnemyAction2017 enemyActionIns;

	private Vector3 playerPositionCache;

	public Animator animEnemy;

	public GameObject effect;

	public float timeBomb = 0.75f;

	public float normalSpeed = 4f;

	private float speedAdd = 1f;

	private bool isLookAt;

	private bool startFindPlayer;

	private void OnEnable()
	{
		enemyActionIns = GetComponent<EnemyAction2017>();
		if (playerTrans == null)
		{
			playerTrans = GameObject.FindGameObjectWithTag("player").transform;
		}
		// HP is refilled to maxHP on every enable.
		enemyActionIns.currentHP = enemyActionIns.maxHP;
	}

	private void Start()
	{
		transParentCache = base.transform.parent;
	}

	private void OnDisable()
	{
		startFindPlayer = false;
		isLookAt = false;
		speedAdd = 1f;
	}

	public void StartFindPlayerAction()
	{
		enemyActionIns.M_SplineMove.Stop();
		isLookAt = true;
		this.Delay(1.5f, delegate
		{
			// The position is sampled once, so the dive goes to where the player was at this
			// moment, not where the player moves later.
			playerPositionCache = playerTrans.position;
			startFindPlayer = true;
			animEnemy.SetTrigger("isAttack1");
		});
	}

	private void Update()
	{
		if (isLookAt)
		{
			Quaternion quaternion = Quaternion.LookRotation(-(base.transform.localPosition + transParentCache.localPosition) + playerTrans.localPosition, base.transform.TransformDirection(Vector3.forward));
			base.transform.rotation = new Quaternion(0f, 0f, quaternion.z, quaternion.w);
		}
		if (startFindPlayer)
		{
			FollowTarget(playerPositionCache, 10f, normalSpeed);
		}
	}

	private void FollowTarget(Vector3 target, float distance, float normalSpeed)
	{
		if (enemyActionIns.enemyIsInScene)
		{
			speedAdd += 1.2f * Time.deltaTime;
			base.transform.position = Vector3.MoveTowards(base.transform.position, target, Time.deltaTime * normalSpeed * 1f * speedAdd);
			// Only the z and w parts are copied, so the turn is about the z axis alone.
			Quaternion quaternion = Quaternion.LookRotation(-(base.transform.localPosition + transParentCache.localPosition) + target, base.transform.TransformDirection(Vector3.forward));
			base.transform.rotation = new Quaternion(0f, 0f, quaternion.z, quaternion.w);
			if (Vector2.Distance(target, base.transform.position) < 0.2f)
			{
				// Clearing startFindPlayer here stops FollowTarget from running again, so
				// AttackStep2 is scheduled once per dive.
				startFindPlayer = false;
				animEnemy.SetTrigger("isAttack2");
				AttackStep2();
			}
		}
		else
		{
			isLookAt = false;
			base.transform.position -= base.transform.up * Time.deltaTime * normalSpeed;
			speedAdd = 1f;
		}
	}

	public void AttackStep2()
	{
		this.Delay(timeBomb, delegate
		{
			Transform transform = Fu.SpawnExplosion(effect, base.transform.position, Quaternion.identity);
			this.Delay(0.2f, delegate
			{
				enemyActionIns.Die(EnemyKilledBy.Player);
			});
		});
	}
}
