/*
 * Runs a boomerang attack with two emitters: a gun on the boss that is started in step 2 and
 * stopped in step 3, and a second controller instantiated at the scene's top anchor. Step 3 also
 * sends the animator to idle. 1.5 seconds later it gives every shot in the spawned controller a
 * random after-delay and starts that controller.
 */
using UnityEngine;
using ZenveZa;

public class BossThienSuBoomerangRandom : MonoBehaviour
{
    Animator anim;
    public UbhShotCtrl gun;
    public UbhShotCtrl gunBoomerangRandomPrefab;
    UbhShotCtrl gunBoomerangRandom;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        gunBoomerangRandom = Instantiate(gunBoomerangRandomPrefab, Singleton<MainScene>.Instance.posAnchorTop.position, Quaternion.identity);
    }

    #region SkyData
    public void ShootBoomerangRandomStep1()
    {
        anim.SetTrigger("isAttack1");
        this.Delay(0.5f, () =>
        {
            ShootBoomerangRandomStep2();
        });
    }

    public void ShootBoomerangRandomStep2()
    {
        anim.SetTrigger("isAttack2");
        if (gameObject.activeInHierarchy && gun != null)
        {
            gun.StartShotRoutine();
        }
    }

    public void ShootBoomerangRandomStep3()
    {
        anim.SetTrigger("isAttack3");
        if (gun != null)
        {
            gun.StopShotRoutine();
        }
        this.Delay(1.5f, () =>
        {
            if (gameObject.activeInHierarchy)
            {
                // Unity's == null is true for destroyed objects, so a destroyed spawned controller
                // is recreated at the top anchor.
                if (gunBoomerangRandom == null)
                {
                    gunBoomerangRandom = Instantiate(gunBoomerangRandomPrefab, Singleton<MainScene>.Instance.posAnchorTop.position, Quaternion.identity);
                }
                for (int i = 0, len = gunBoomerangRandom.m_shotList.Count; i < len; i++)
                {
                    // The float overload of Random.Range picks a value from 1.5 to 3.5 inclusive
                    // for each shot, rerolled on every step 3.
                    gunBoomerangRandom.m_shotList[i].m_afterDelay = Random.Range(1.5f, 3.5f);
                }
                gunBoomerangRandom.StartShotRoutine();
            }
        });
        Change_Atk_To_Idle();
    }

    public void Change_Atk_To_Idle()
    {
        anim.SetTrigger("isIdle");
    }
    #endregion
}
