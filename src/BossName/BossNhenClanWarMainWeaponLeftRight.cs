using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pairs animator triggers with a gun volley. Step1 sets isAttack1 and plays the effect. Step2 sets
/// isAttack2 and starts the BulletData emitters one after another. Step3 sets isAttack3, stops
/// every emitter and hides the effect. The steps do not call each other, so callers must invoke
/// them in order.
/// </summary>
public class BossNhenClanWarMainWeaponLeftRight : MonoBehaviour
{
    public ParticleSystem effectStep1Gun;
    Animator anim;
    public BulletData[] bulletData;

    private void Awake(){
        // The Animator must be on the same GameObject, because every Step method uses it.
        anim = GetComponent<Animator>();
    }

    private IEnumerator StartShootBullet()
    {
        if (bulletData != null)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StartShotRoutine();
                // Each emitter starts after the previous entry's timeNextShoot has passed.
                yield return new WaitForSeconds(bulletData[i].timeNextShoot);
            }
        }
    }

    public void ShootMainWeaponStep1()
    {
        anim.SetTrigger("isAttack1");
        effectStep1Gun.gameObject.SetActive(true);
        effectStep1Gun.Play(true);
    }

    public void ShootMainWeaponStep2()
    {
        anim.SetTrigger("isAttack2");
        // The trigger is set even while the object is inactive; only the volley is skipped.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(StartShootBullet());
        }
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
        for (int i = 0; i < bulletData.Length; i++)
        {
            bulletData[i].bulletInfo.StopShotRoutine();
        }
        effectStep1Gun.Stop();
        effectStep1Gun.gameObject.SetActive(false);
    }
    
    public void ChangeAnim_Atk_To_Idle()
    {
    }
    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    private void StopShootMainWeapon()
    {
        for (int i = 0; i < bulletData.Length; i++)
        {
            bulletData[i].bulletInfo.StopShotRoutine();
        }
    }
}
