/*
 * Drives one of the boss's two mini guns. The boss action script assigns both the left and right
 * gun the same bulletData and then calls ShootMainWeaponStep1 on each. Stage two fires the entries
 * in sequence from a coroutine. Stage three, and FinishTweenShootMainWeapon, stop that sequence
 * and every shot routine.
 */
using System.Collections;
using UnityEngine;

public class BossBuomChuaMainWeaponMiniGun : MonoBehaviour
{
    private Animator anim;
    public BulletData[] bulletData;

    private void Awake()
    {
        // The Animator is cached in Awake, so it is ready before any other script's Start can call
        // a stage method.
        anim = GetComponent<Animator>();
    }

    private IEnumerator StartShootBullet()
    {
        if (bulletData != null)
        {
            foreach (var shooting in bulletData)
            {
                shooting.bulletInfo.StartShotRoutine();
                // Each entry's timeNextShoot is the gap before the next entry starts.
                yield return new WaitForSeconds(shooting.timeNextShoot);
            }
        }
    }

    public void ShootMainWeaponStep1()
    {
        anim.SetTrigger("isAttack1");
    }

    public void ShootMainWeaponStep2()
    {
        anim.SetTrigger("isAttack2");
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(StartShootBullet());
        }
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
        // Stopping coroutines first keeps the sequence from starting entries that have not fired
        // yet. The loop then stops the entries that are already shooting.
        StopAllCoroutines();
        if (gameObject.activeInHierarchy)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StopShotRoutine();
            }
        }
    }

    public void ChangeAnim_Atk_To_Idle()
    {
        anim.SetTrigger("isIdle");
    }

    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    private void StopShootMainWeapon()
    {
        StopAllCoroutines();
        if (gameObject.activeInHierarchy)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StopShotRoutine();
            }
        }
    }
}
