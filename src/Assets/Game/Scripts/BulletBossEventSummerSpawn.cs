/*
 * Moves an enemy bullet that chases the player aircraft, starting to follow one second after it is
 * enabled. Each frame it speeds toward the aircraft while within 8 units and the aircraft is not
 * reloading. Otherwise it backs away along its negative up axis and resets its speed bonus. If the
 * aircraft transform is missing, it drifts along its positive up axis instead.
 */
using SgkUbhObjectPool;
using ZenveZa;
using UnityEngine;

public class BulletBossEventSummerSpawn : MonoBehaviour
{
	private Transform transCache;

	private Transform transParentCache;

	private Transform playerTrans;

	private bool startFindPlayer;

	private bool playerInZone;

	public float normalSpeed = 2.5f;

	private float speedAdd = 1f;

	private void Start()
	{
		transCache = base.transform;
		transParentCache = transCache.parent;
		playerTrans = AllPlayerManager.Instance.playerCampaign.Aircraft.transform;
	}

	private void Update()
	{
		if (playerTrans != null)
		{
			if (startFindPlayer)
			{
				FollowTarget(playerTrans.gameObject, 8f, normalSpeed);
			}
		}
		else
		{
			transCache.position += transCache.up * Time.deltaTime * normalSpeed;
			if (playerInZone)
			{
				speedAdd = 1f;
				playerInZone = false;
			}
		}
	}

	private void OnEnable()
	{
		this.Delay(1f, delegate
		{
			if (playerTrans == null)
			{
				playerTrans = AllPlayerManager.Instance.playerCampaign.Aircraft.transform;
			}
			StartFindPlayerAction();
		});
	}

	private void OnDisable()
	{
		startFindPlayer = false;
		playerInZone = false;
		speedAdd = 1f;
	}

	private void StartFindPlayerAction()
	{
		transParentCache = transCache.parent;
		startFindPlayer = true;
	}

	private void FollowTarget(GameObject target, float distance, float normalSpeed)
	{
		if (Vector2.Distance(target.transform.position, transCache.position) < distance && !AllPlayerManager.Instance.playerCampaign.Aircraft.aircraftIsReloading)
		{
			// speedAdd gains 1.2 per second inside the zone; after 1 s it is 2.2, so with
			// normalSpeed 2.5 the step rate is 5.5 units per second.
			speedAdd += 1.2f * Time.deltaTime;
			transCache.position = Vector3.MoveTowards(transCache.position, target.transform.position, Time.deltaTime * normalSpeed * 1f * speedAdd);
			Quaternion quaternion = Quaternion.LookRotation(-(transCache.localPosition + transParentCache.localPosition) + target.transform.localPosition, transCache.TransformDirection(Vector3.forward));
			// Only the z and w parts of the look rotation are kept, so the sprite turns about the
			// z axis.
			transCache.rotation = new Quaternion(0f, 0f, quaternion.z, quaternion.w);
			if (!playerInZone)
			{
				playerInZone = true;
			}
		}
		else
		{
			transCache.position -= transCache.up * Time.deltaTime * normalSpeed;
			if (playerInZone)
			{
				speedAdd = 1f;
				playerInZone = false;
			}
		}
	}
}
