/*
 * Handles a small spider enemy's periodic shooting and its damage. ShootLoop plays a charge effect
 * and, 0.75 seconds later, starts every gun taken from the enemy's action. The first call after
 * enabling also starts a loop that does the same every timeDelay seconds while the object stays
 * active. Each hit removes a fixed percentage of max HP, updates the enemy's own HP bar and kills
 * the enemy once when HP reaches zero. DeadZone contact kills it outright, and laser hits count
 * only during active gameplay on screen.
 */
using System.Collections;
using ZenveZa;
using UnityEngine;

public class EnemyNhenConClanWarCollision : EnemyCollisionBase
{
    EnemyAction2017 enemyObj;
    CheckEnemyInScene checkEnemyInScene;
    SpriteRenderer spr;

    Transform transCache, transParent;
    public int damageHit;

    public ParticleSystem effectShoot;

    /// <summary>
    /// The action's gunCtrlList array, read once in Awake.
    /// </summary>
    UbhShotCtrl[] gun;

    /// <summary>
    /// Reset on every enable so that a reused object can start its loop again.
    /// </summary>
    bool isShootLoop;
	void Awake()
    {
        enemyObj = GetComponent<EnemyAction2017>();
        checkEnemyInScene = GetComponent<CheckEnemyInScene>();
        // Damage sparks use the SpriteRenderer on the first child, so the prefab needs one there.
        spr = transform.GetChild(0).GetComponent<SpriteRenderer>();
        gun = enemyObj.gunCtrlList;
    }

    private void OnEnable()
    {
        isShootLoop = false;
    }

    private void Start()
    {
        transCache = transform;
        transParent = transform.parent;
    }

    #region Effect
    public void ShootLoop(float timeDelay)
    {
        if (gameObject.activeInHierarchy)
        {
            effectShoot.gameObject.SetActive(true);
            effectShoot.Play();
            this.Delay(0.75f, () =>
            {
                effectShoot.Stop();
                effectShoot.gameObject.SetActive(false);
                foreach (var bulliet in gun)
                {
                    bulliet.StartShotRoutine();
                }
            });
            
        }
        // Only the first call after each enable starts the repeating coroutine; later calls just
        // fire one more time.
        if (!isShootLoop)
        {
            if (gameObject.activeInHierarchy)
            {
                // Started by name with the delay as its argument, so the string must match the
                // method name.
                StartCoroutine("StartShootLoop", timeDelay);
            }
            
            // Set even when the object is inactive, so an inactive first call blocks the loop
            // until the next OnEnable.
            isShootLoop = true;
        }
    }

    IEnumerator StartShootLoop(float timeDelay)
    {
        while(true)
        {
            yield return new WaitForSeconds(timeDelay);
            // If the object is found inactive after a wait, the loop ends and every coroutine on
            // this component stops.
            if (this.gameObject.activeInHierarchy)
            {
                effectShoot.gameObject.SetActive(true);
                effectShoot.Play();
                this.Delay(0.75f, () =>
               {
                   effectShoot.Stop();
                   effectShoot.gameObject.SetActive(false);
                   foreach (var bulliet in gun)
                   {
                       bulliet.StartShotRoutine();
                   }
               });
            }
            else
            {
                StopAllCoroutines();
                break;
            }
        }
    }
    #endregion
    void OnTriggerEnter2D(Collider2D col)
    {
        base.OnTriggerEnter2D(col);
        if (col.tag == "DeadZone")
        {
            enemyObj.Die(EnemyKilledBy.DeadZone);
        }
    }

    public override void TakeDamage(int damage, bool fromServer = false)
    {
        if (enemyObj == null)
        {
            enemyObj = GetComponent<EnemyAction2017>();
        }
        // The HP loss here ignores the damage argument. Each hit removes damageHit percent of
        // maxHP: damageHit 20 with maxHP 500 takes 100, so five hits kill.
        enemyObj.currentHP -= damageHit * enemyObj.maxHP / 100;

        if (enemyObj.enemyHpBarIns != null)
        {
            enemyObj.enemyHpBarIns.ChangeHPBar(enemyObj.currentHP, enemyObj.maxHP);
        }

        if (enemyObj.currentHP <= 0)
        {
            #region Effects
            // fxDie makes the kill run only once. Die is called at once, with no delay as on the
            // boss, and the death effect spawns after it.
            if (!enemyObj.fxDie)
            {
                enemyObj.fxDie = true;
                if (!fromServer)
                {
                    enemyObj.Die();
                }
                else
                {
                    enemyObj.Die(EnemyKilledBy.Server);
                }
                Pool_EffectDie();
            }

            #endregion
        }
        else
        {
            #region Effects
            PoolExplosiveSmall(spr);
            #endregion
            TCore.SoundManager.SoundBullet_Enemy();
        }
        base.TakeDamage(damage, fromServer);
    }

    public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        bool gemeInPlay = !Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping;
        bool gameInPlaying = SgkSingleton<LevelManagerCore>.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY;
        bool uptoScreen = checkEnemyInScene.enemyInScreen;
        // All three conditions must hold; otherwise the laser hit deals nothing. The default power
        // is 150.
        if (gemeInPlay && gameInPlaying && uptoScreen)
            TakeDamage(laserPower);
    }

    public override void Pool_EffectDie()
    {
        base.Pool_EffectDie();
        if (Singleton<EffectList>.Instance.enemyDie != null)
        {
            Transform fx = PathologicalGames.PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyDie, transform.position, Quaternion.identity);
            fx.GetComponent<ParticleSystem>().Play();
        }
    }
}
