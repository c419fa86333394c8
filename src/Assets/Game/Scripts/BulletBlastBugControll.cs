/*
 * Makes a pooled bullet home in on the player. FindPlayer resets its speed, looks up the object
 * tagged player and subscribes a per-frame update. That update turns toward the target and
 * accelerates, or flies straight along the local right axis when no target was found. Once
 * timeFollow seconds pass it spawns one explosion and releases the bullet to the pool
 * timeExplosive seconds later. Disabling clears the flags and the subscription, so a reused bullet
 * needs FindPlayer again.
 */
using SgkUbhObjectPool;
using ZenveZa;
using UniRx;
using UnityEngine;

public class BulletBlastBugControll : MonoBehaviour
{
	public float timeExplosive;

	public float initialVelocity;

	public float acceleration;

	public float speedRotation;

	public GameObject particleExplosive;

	private Vector3 direction = Vector3.right;

	private Vector3 axis = Vector3.forward;

	private float _currentVelocity;

	private GameObject playerTarget;

	private Transform m_target;

	private Vector3 diff;

	private bool nearTarget;

	private bool isExplosive;

	public float distance = 1.5f;

	public float timeFollow = 1f;

	private UbhBullet bullet;

	private float currentVelocityStart;

	private CompositeDisposable disUpdate = new CompositeDisposable();

	public float CurrentVelocity
	{
		get
		{
			return _currentVelocity;
		}
		set
		{
			_currentVelocity = value;
		}
	}

	public void FindPlayer()
	{
		CurrentVelocity = initialVelocity;
		m_target = null;
		playerTarget = GameObject.FindGameObjectWithTag("player");
		// time is local to each FindPlayer call, so every subscription measures its own lifetime.
		float time = 0f;
		if (playerTarget != null)
		{
			m_target = playerTarget.transform;
		}
		Observable.EveryUpdate().Subscribe(delegate
		{
			time += Time.deltaTime;
			if (m_target == null)
			{
				CurrentVelocity += acceleration * Time.deltaTime;
				base.transform.Translate(direction * CurrentVelocity * Time.deltaTime);
			}
			else if (m_target.gameObject.activeInHierarchy && m_target.parent.gameObject.activeInHierarchy && !nearTarget)
			{
				diff = m_target.position - base.transform.position;
				// Atan2 gives the heading in radians and the factor converts it to degrees, so the
				// z rotation points the local right axis, which Translate uses, at the target.
				float angle = Mathf.Atan2(diff.y, diff.x) * 57.29578f;
				Quaternion b = Quaternion.AngleAxis(angle, axis);
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, b, Time.deltaTime * speedRotation);
				CurrentVelocity += acceleration * Time.deltaTime;
				base.transform.Translate(direction * CurrentVelocity * Time.deltaTime);
			}
			if (time > timeFollow)
			{
				// After this, the tracking branch stops steering and moving.
				nearTarget = true;
			}
			if (nearTarget && !isExplosive)
			{
				isExplosive = true;
				Transform transform = Fu.SpawnExplosion(particleExplosive, base.transform.position, Quaternion.identity);
				this.Delay(timeExplosive, delegate
				{
					UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(bullet, withParticleEffect: false);
				});
			}
		}).AddTo(disUpdate);
	}

	private void OnEnable()
	{
		bullet = base.gameObject.GetComponent<UbhBullet>();
	}

	private void OnDisable()
	{
		nearTarget = false;
		isExplosive = false;
		disUpdate.Clear();
	}
}
