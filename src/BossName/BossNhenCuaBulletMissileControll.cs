/*
 * Moves a homing bullet. FindPlayer looks up the object tagged "player" and subscribes a per-frame
 * update that accelerates the bullet along its local right axis. For the first timeFollow seconds
 * the bullet turns toward the target each frame. After that nearTarget locks its heading, and it
 * flies straight while still speeding up. Disabling clears the subscription and resets the flags,
 * so FindPlayer must be called again after each enable.
 */
using System;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

public class BossNhenCuaBulletMissileControll : MonoBehaviour
{
    public float timeExplosive;
    public float initialVelocity;
    public float acceleration;
    public float speedRotation;

    private float _currentVelocity;

    private GameObject playerTarget;
    private Transform m_target = null;

    private Vector3 direction = Vector3.right;
    private Vector3 axis = Vector3.forward;
    private Vector3 diff;
    private CompositeDisposable disUpdate = new CompositeDisposable();

    public float distance = 1.5f;
    public float timeFollow = 1f;
    private bool nearTarget = false;
    private bool isExplosive = false;

    private UbhBullet bullet;
    private float currentVelocityStart;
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
        // The speed restarts from initialVelocity on each call.
        CurrentVelocity = initialVelocity;
        m_target = null;
        playerTarget = GameObject.FindGameObjectWithTag("player");
        float time = 0;

        if (playerTarget != null)
        {
            m_target = playerTarget.transform;
        }
        // Each call adds another subscription to disUpdate, so calling twice before a disable
        // moves the bullet twice per frame.
        Observable.EveryUpdate().Subscribe(_ =>
        {
            // The elapsed time lives in this closure and starts at 0 for each call.
            time += Time.deltaTime;
            if (m_target == null || !m_target.gameObject.activeInHierarchy)
            {
                // With no target, or an inactive one, the bullet keeps its heading and only
                // accelerates. Starting at 2 with acceleration 4, it reaches 6 after one second.
                CurrentVelocity += acceleration * Time.deltaTime;
                transform.Translate(direction * CurrentVelocity * Time.deltaTime);
            }
            else if (m_target.gameObject.activeInHierarchy && m_target.parent.gameObject.activeInHierarchy)
            {
                if (nearTarget == false)
                {
                    diff = m_target.position - transform.position;
                    // Atan2 of the offset gives the heading in degrees around Z; an offset of (1,
                    // 1) gives 45. Slerp covers a speedRotation × deltaTime fraction of the
                    // remaining turn each frame, so the turn eases in instead of snapping.
                    float zRotation = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                    Quaternion quaternionRotation = Quaternion.AngleAxis(zRotation, axis);
                    transform.rotation = Quaternion.Slerp(transform.rotation, quaternionRotation, Time.deltaTime * speedRotation);
                }
                CurrentVelocity += acceleration * Time.deltaTime;
                transform.Translate(direction * CurrentVelocity * Time.deltaTime);
            }

            // Once timeFollow seconds pass, steering stops for good until OnDisable resets
            // nearTarget.
            if (time > timeFollow)
            {
                nearTarget = true;
            }
        }).AddTo(disUpdate);
    }

    private void OnEnable()
    {
        bullet = gameObject.GetComponent<UbhBullet>();
    }

    private void OnDisable()
    {
        nearTarget = false;
        isExplosive = false;
        // Clear disposes the subscriptions and leaves the container usable for the next
        // FindPlayer.
        disUpdate.Clear();
    }
}
