using DG.Tweening;
using ZenveZa;
using ZenveZa.Demo;
using UnityEngine;

/// <summary>
/// Plays a three-trigger attack that starts a FreeWaveGarlato turn. Step1 sets isAttack1 and calls
/// Step2 after 0.5 s. Step2 sets isAttack2, starts the "BabySpiderBoss4" turn at tranSpawnBaby and
/// sets isAttack3 after 0.75 s. ChangeAnim_Atk_To_Idle returns the animator to idle.
/// </summary>
public class BossNhenClanWarSpawnSpiderBaby : MonoBehaviour
{
    Animator anim;
    public BossNhenCuaClanWarAction bossActionIns;
    public Transform tranSpawnBaby;

    private void Awake(){
        anim = GetComponent<Animator>();
    }

    public void ShootMainWeaponStep1()
    {
        anim.SetTrigger("isAttack1");
        // One call to Step1 runs the whole chain; the Delay callbacks trigger Step2 and Step3.
        this.Delay(0.5f, () =>
        {
            ShootMainWeaponStep2();
        });
    }

    public void ShootMainWeaponStep2()
    {
        anim.SetTrigger("isAttack2");
        FreeWaveGarlato.Instance.StartTurn("BabySpiderBoss4", tranSpawnBaby);
        this.Delay(0.75f, () =>
        {
            ShootMainWeaponStep3();
        });
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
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
    }
}
