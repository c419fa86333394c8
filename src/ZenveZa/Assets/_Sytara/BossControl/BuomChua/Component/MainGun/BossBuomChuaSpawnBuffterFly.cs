/*
 * Runs the boss's spawn attack. Step one sets the first animation trigger and calls step two after
 * 0.5 s. Step two asks the FreeWaveGarlato singleton to start the "SpawnBuffterFly" turn at
 * tranSpawnBaby. Step three and ChangeAnim_Atk_To_Idle only set Animator triggers.
 */
using ZenveZa;
using ZenveZa.Demo;
using UnityEngine;

public class BossBuomChuaSpawnBuffterFly : MonoBehaviour
{
    private Animator anim;
    public BossBuomChuaClanWarAction bossActionIns;
    public Transform tranSpawnBaby;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void SpawnButtterflyStep1()
    {
        anim.SetTrigger("isAttack1");
        this.Delay(0.5f, () => { SpawnButtterflyStep2(); });
    }


    public void SpawnButtterflyStep2()
    {
        anim.SetTrigger("isAttack2");
        // The turn name must match a turn set up in FreeWaveGarlato, and tranSpawnBaby is passed
        // to it as the spawn transform.
        SgkSingleton<FreeWaveGarlato>.Instance.StartTurn("SpawnBuffterFly", tranSpawnBaby);
    }


    public void SpawnButtterflyStep3()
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
