/*
 * Runs one of the boss's two laser guns in three timed stages: a charge effect, a live laser, then
 * shutdown. ShootLaserStep1 starts a coroutine chain through ShootLaserStep2 and ShootLaserStep3.
 * While isFollowPlayer is set, Update turns the gun toward the player. It shares the boss's
 * isRotationGunPlasma flag, and while that flag is set Update leaves the rotation alone. Laser
 * hits reach LaserOnOnLaserHitTriggered, which can kill the player. When thisLaserSetBlink is set,
 * the end of a shot also makes the boss blink to a new point.
 */
using UnityEngine;
using TwoDLaserPack;
using ZenveZa;
using System.Collections;

public class BossBuomChuaLaserGun : MonoBehaviour
{
    public ParticleSystem effectLaser;
    public BossBuomChuaClanWarAction bossAction;
    private Animator animLaserGun;
    private Transform player;
    public SpriteBasedLaser spriteBasedLaser;
    public GameObject sign;

    /// <summary>
    /// Set in stage one and cleared in stage three, so the gun only aims at the player while
    /// charging or firing.
    /// </summary>
    public bool isFollowPlayer;
    /// <summary>
    /// Start forces this to true, so any value set in the Inspector is replaced at startup.
    /// </summary>
    public bool thisLaserSetBlink = true;
    /// <summary>
    /// Seconds the laser stays on in stage three before it is switched off.
    /// </summary>
    public float timeLaserShow = 3;

    private void Start()
    {
        thisLaserSetBlink = true;
        // Needs an object tagged "player" in the scene when Start runs, or the call to .transform
        // fails.
        player = GameObject.FindGameObjectWithTag("player").transform;
        animLaserGun = GetComponent<Animator>();
        // The hit callback is hooked up once here, and the laser starts switched off until stage
        // two.
        spriteBasedLaser.OnLaserHitTriggered += LaserOnOnLaserHitTriggered;
        spriteBasedLaser.SetLaserState(false);
    }


    private void Update()
    {
        // The plasma gun's rotation sequence has priority: while isRotationGunPlasma is true,
        // neither branch runs and this gun keeps its current rotation.
        if (isFollowPlayer && !bossAction.bossPlasmaGun.isRotationGunPlasma)
        {
            if (player == null)
            {
                // Finds the player again if the cached Transform was destroyed, for example after
                // a respawn.
                player = GameObject.FindGameObjectWithTag("player").transform;
            }

            Vector3 a = player.position;
            Vector3 b = player.position - gameObject.transform.position;

            HelperDung.LookAtToDirectionClamp(b, gameObject, 45f, 0.6f);
        }
        else if (!isFollowPlayer && !bossAction.bossPlasmaGun.isRotationGunPlasma)
        {
            // When not following, the gun snaps back to zero rotation on every frame.
            gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
        }
    }

    /// <summary>
    /// Stage one shows the warning sign, starts aiming and plays the charge particles, then starts
    /// stage two by name.
    /// </summary>
    public void ShootLaserStep1()
    {
        sign.SetActive(true);

        isFollowPlayer = true;
        animLaserGun.SetTrigger("isAttack1");
        effectLaser.gameObject.SetActive(true);
        effectLaser.Play();
        StartCoroutine("ShootLaserStep2");
    }

    private IEnumerator ShootLaserStep2()
    {
        // The charge lasts a fixed 3 s before the laser turns on.
        yield return new WaitForSeconds(3);
        animLaserGun.SetTrigger("isAttack2");
        // If the object went inactive during the wait, the laser is not switched on.
        if (gameObject.activeInHierarchy)
        {
            spriteBasedLaser.SetLaserState(true);
            effectLaser.Stop();
            effectLaser.gameObject.SetActive(false);
        }
        else
        {
            StopAllCoroutines();
        }

        StartCoroutine("ShootLaserStep3");
    }

    private IEnumerator ShootLaserStep3()
    {
        // The laser stays on for timeLaserShow seconds. With the default of 3, it goes off 6 s
        // after ShootLaserStep1.
        yield return new WaitForSeconds(timeLaserShow);
        if (gameObject.activeInHierarchy)
        {
            spriteBasedLaser.SetLaserState(false);
            isFollowPlayer = false;
            sign.SetActive(false);
            animLaserGun.SetTrigger("isAttack3");
            // Blink timeline: the boss path pauses and both alpha tweens restart. After 0.5 s the
            // boss moves to a random blink point and fires. After another 0.5 s it takes its next
            // path, and the tweens stop with both sprites reset to opaque white.
            if (thisLaserSetBlink)
            {
                bossAction.M_SplineMove.Pause();
                bossAction.tweenAlphaBlinkDau.enabled = true;
                bossAction.tweenAlphaBlinkDau.ResetToBeginning();
                bossAction.tweenAlphaBlinkDuoi.enabled = true;
                bossAction.tweenAlphaBlinkDuoi.ResetToBeginning();
                this.Delay(0.5f, () =>
                {
                    bossAction.transform.localPosition = bossAction.GetPoinBlink();
                    bossAction.ShootBulletAfterBlink();
                    this.Delay(0.5f, () =>
                    {
                        bossAction.SetNextPath();
                        bossAction.tweenAlphaBlinkDau.enabled = false;
                        bossAction.tweenAlphaBlinkDau.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                        bossAction.tweenAlphaBlinkDuoi.enabled = false;
                        bossAction.tweenAlphaBlinkDuoi.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                    });
                });
            }
        }
        else
        {
            StopAllCoroutines();
        }
    }

    public void ChangeAnim_Atk_To_Idle()
    {
        animLaserGun.SetTrigger("isIdle");
    }

    public void FinishTweenShootLaser()
    {
        StartCoroutine("StopShootLaser");
    }

    private IEnumerator StopShootLaser()
    {
        yield return new WaitForSeconds(1);
        if (gameObject.activeInHierarchy)
        {
            animLaserGun.SetTrigger("isLaserIdle");
        }
        else
        {
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Called by the collision script on death to end any pending stage coroutine.
    /// </summary>
    public void StopShootLaserWhenDie()
    {
        StopAllCoroutines();
    }

    // called when the laser hits a collider
    private void LaserOnOnLaserHitTriggered(RaycastHit2D hitInfo)
    {
        // Kills the player only when the hit collider is tagged "player" and carries an Aircraft.
        // The aircraft must be neither reloading nor shielded. The game must not be finished or
        // stopping, and the boss must not be dead.
        if (hitInfo.collider.tag == "player" && !Singleton<MainScene>.Instance.gameFinished &&
            !hitInfo.collider.GetComponent<Aircraft>().aircraftIsReloading &&
            !hitInfo.collider.GetComponent<Aircraft>().aircraftUsingActiveShield &&
            !Singleton<MainScene>.Instance.gameStopping && !Singleton<MainScene>.Instance.bossDead)
        {
            hitInfo.collider.GetComponent<Aircraft>().playerControllerFalconScript.PlayerDie();
        }
    }
}
