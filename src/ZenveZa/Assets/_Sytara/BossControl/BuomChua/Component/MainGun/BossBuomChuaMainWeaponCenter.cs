/*
 * Drives the boss's centre weapon by setting Animator triggers for its attack stages. In stage two
 * it fires the bulletData list in order. The boss action script assigns bulletData before it calls
 * ShootMainWeaponStep1. ShootBulletAfterBlink is the separate volley fired after the boss blinks.
 * FinishTweenShootMainWeapon stops every configured shot routine.
 */
using System.Collections;
using ZenveZa;
using UnityEngine;

public class BossBuomChuaMainWeaponCenter : MonoBehaviour
{
    private Animator anim;
    public BulletData[] bulletData;
    public UbhShotCtrl gunAfterBlink;
    public ParticleSystem effectBlink;

    private void Start()
    {
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Starts each entry's shot routine, then waits that entry's timeNextShoot before the next one.
    /// For entries with gaps of 1 and 2 s, the second starts 1 s after the first.
    /// </summary>
    private IEnumerator StartShootBullet()
    {
        if (bulletData != null)
        {
            foreach (var shooting in bulletData)
            {
                shooting.bulletInfo.StartShotRoutine();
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
        // Coroutines cannot start on an inactive object, so the volley is skipped while the object
        // is inactive.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(StartShootBullet());
        }
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
    }

    public void ShootBulletAfterBlink()
    {
        // The effect plays first. The blink gun fires at 0.35 s and the effect stops at 0.7 s.
        effectBlink.Play();
        this.Delay(0.35f, () =>
        {
            if (gunAfterBlink != null)
            {
                gunAfterBlink.StartShotRoutine();
            }
        });
        this.Delay(0.7f, () => { effectBlink.Stop(); });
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
        if (gameObject.activeInHierarchy)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StopShotRoutine();
            }
        }
    }
}
