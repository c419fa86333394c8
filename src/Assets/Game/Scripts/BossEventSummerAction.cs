/*
 * Runs a timed boss. StartBossAction starts two coroutines side by side: a one-second countdown
 * from time, and an endless three-step attack cycle. When the countdown reaches zero, the boss
 * switches its spline speed to speedGoOutMap and stops its coroutines and spline. From then on
 * Update moves it straight up until it is 3 units above the top anchor, where it dies as a
 * dead-zone kill.
 */
using System.Collections;
using UnityEngine;
using ZenveZa;

public class BossEventSummerAction : BossAction
{
    public BossEventSummerWeaponCenter weaponCenter;
    public BossEventSummerWeaponLeftRight weaponLeft;
    public BossEventSummerWeaponLeftRight weaponRight;
    public float time = 60f;
    public float timeBetweenAttack = 3f;
    public float speedGoOutMap = 6f;

    private bool isGoOutMap;

    public void StartBossAction()
    {
        // Calling this again starts a second pair of coroutines.
        StartCoroutine(CountdownTime());
        StartCoroutine(Attack());
    }

    IEnumerator CountdownTime()
    {
        while (time > 0)
        {
            yield return new WaitForSeconds(1f);
            // For example, 2.5 ends after three ticks, at -0.5.
            time--;
        }
        ChangeSpeed();
        GoOutMap();
    }

    IEnumerator Attack()
    {
        // One cycle is: center mixed shot, wait, both side weapons, wait, spawn-enemy shot, wait.
        // With the default of 3 s, a full cycle takes 9 s.
        while (true)
        {
            weaponCenter.ShootWeaponMixedStep1();
            yield return new WaitForSeconds(timeBetweenAttack);
            weaponLeft.ShootMainWeaponStep1();
            weaponRight.ShootMainWeaponStep1();
            yield return new WaitForSeconds(timeBetweenAttack);
            weaponCenter.ShootWeaponSpawnEnemyStep1();
            yield return new WaitForSeconds(timeBetweenAttack);
        }
    }

    public void ChangeSpeed()
    {
        M_SplineMove.speed = speedGoOutMap;
    }

    public void GoOutMap()
    {
        StopAllCoroutines();
        M_SplineMove.Stop();
        isGoOutMap = true;
    }

    void Update()
    {
        if (isGoOutMap)
        {
            transform.position += Vector3.up * M_SplineMove.speed * Time.deltaTime;
            if (transform.position.y > Singleton<MainScene>.Instance.posAnchorTop.position.y + 3f)
            {
                Die(EnemyKilledBy.DeadZone);
            }
        }
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        // Clearing the flag first stops Update from calling Die again in later frames.
        isGoOutMap = false;
        StopAllCoroutines();
        base.Die(type);
    }
}
