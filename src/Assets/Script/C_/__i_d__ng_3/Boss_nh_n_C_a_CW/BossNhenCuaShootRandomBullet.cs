/*
 * Fires a random bullet attack. Step 1 sets the animation trigger and calls step 2 after 0.5
 * seconds. Step 2 plays an effect and starts the boss gun 1.5 seconds later. Step 3 waits two
 * seconds, gives every shot in a controller spawned at the scene's top anchor a random delay of 0
 * to 0.75 seconds, then starts it.
 */
using UnityEngine;
using ZenveZa;

public class BossNhenCuaShootRandomBullet : MonoBehaviour
{
	Animator anim;
    public UbhShotCtrl gun;
    public UbhShotCtrl randomBulletPrefab;
    UbhShotCtrl randomBullet;
    public ParticleSystem effect;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Created once at Start and reused by every step 3.
        randomBullet = Instantiate(randomBulletPrefab, Singleton<MainScene>.Instance.posAnchorTop.position, Quaternion.identity);
    }

    #region SkyData
    public void ShootBulletRandomStep1()
    {
        anim.SetTrigger("isAttack1");
        this.Delay(0.5f, () =>
        {
            ShootBulletRandomStep2();
        });
    }

    public void ShootBulletRandomStep2()
    {
        anim.SetTrigger("isAttack2");
        effect.Play();
        this.Delay(1.5f, () =>
        {
            // Checked when the delay ends, because the object may have been deactivated in the
            // meantime.
            if (gameObject.activeInHierarchy && gun != null)
            {
                gun.StartShotRoutine();
            }
        });
    }

    public void ShootBulletRandomStep3()
    {
        anim.SetTrigger("isAttack3");
        this.Delay(2f, () =>
        {
            if (gameObject.activeInHierarchy)
            {
                Debug.LogError("ShootRandom");
                for (int i = 0, len = randomBullet.m_shotList.Count; i < len; i++)
                {
                    randomBullet.m_shotList[i].m_afterDelay = Random.Range(0.0f, 0.75f);
                }
                randomBullet.StartShotRoutine();
            }
        });
    }

    public void Change_Atk_To_Idle()
    {
        anim.SetTrigger("isIdle");
    }
    #endregion
}
