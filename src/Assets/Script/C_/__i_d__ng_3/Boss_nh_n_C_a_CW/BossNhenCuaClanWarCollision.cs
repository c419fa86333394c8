/*
 * Handles damage for the boss. Each hit lowers the boss's HP and updates the shared boss health
 * bar. At zero HP a one-time death sequence hides the bar, disables the collider, stops movement
 * and plays the death effect. 1.8 seconds later it re-enables the collider and calls Die, marking
 * the kill as coming from the server when the damage did. Laser hits count only during active
 * gameplay with the boss on screen, and touching a DeadZone trigger kills it outright.
 */
using ZenveZa;
using UnityEngine;

public class BossNhenCuaClanWarCollision : EnemyCollisionBase
{
    BossNhenCuaClanWarAction bossObj;
    private CheckEnemyInScene checkEnemyInScene;
    public SpriteRenderer spr;

    Transform transCache, transParent;

    void Awake()
    {
        transCache = transform;
        transParent = transCache.parent;
        bossObj = GetComponent<BossNhenCuaClanWarAction>();
        checkEnemyInScene = GetComponent<CheckEnemyInScene>();
    }

    //Kiểm tra và tiêu diệt Enemy chạm vào điểm xóa
    void OnTriggerEnter2D(Collider2D col)
    {
        base.OnTriggerEnter2D(col);
        if (col.tag == "DeadZone")
        {
            bossObj.Die(EnemyKilledBy.DeadZone);
        }
    }
    public override void TakeDamage(int damage, bool fromServer = false)
    {
        Debug.Log("boss 4 TakeDamage");
        // Covers a call that arrives before Awake has set the reference.
        if (bossObj == null)
        {
            bossObj = GetComponent<BossNhenCuaClanWarAction>();
        }

        bossObj.currentHP -= damage;
        Singleton<PanelBossHealbar>.Instance.ChangeBossHealbar(bossObj.currentHP, bossObj.maxHP);

        if (bossObj.currentHP <= 0)
        {
            #region Effects
            // bossFx keeps the sequence from restarting. Later hits at or below zero still lower
            // HP and update the bar.
            if (!bossObj.bossFx)
            {
                bossObj.bossFx = true;
                Singleton<PanelBossHealbar>.Instance.HideBossHealbar();
                GetComponent<BossNhenCuaClanWarAction>().GetComponent<CircleCollider2D>().enabled = false;
                bossObj.M_SplineMove.Stop();
                Pool_EffectDie();
                #region Slow motion
                // bossDead is set only in Normal and TryPlane modes.
                if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Normal || GameContext.modeGamePlay == GameContext.ModeGamePlay.TryPlane)
                {
                    Singleton<MainScene>.Instance.bossDead = true;
                }
                #endregion
                this.Delay(1.8f, () =>
                {
                    GetComponent<BossNhenCuaClanWarAction>().GetComponent<CircleCollider2D>().enabled = true;
                    // The closure captures fromServer, so the delayed Die uses the value from the
                    // killing hit.
                    if (!fromServer)
                    {
                        bossObj.Die();
                    }
                    else
                    {
                        bossObj.Die(EnemyKilledBy.Server);
                    }
                });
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
        // The base handler runs after the boss-specific logic on every hit, killing hits included.
        base.TakeDamage(damage, fromServer);
    }

    public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        bool gemeInPlay = !Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping;
        bool gameInPlaying = SgkSingleton<LevelManagerCore>.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY;
        bool uptoScreen = checkEnemyInScene.enemyInScreen;
        // All three conditions must hold; a laser hit while the game is stopped, finished or off
        // screen deals nothing. The default power is 150.
        if (gemeInPlay && gameInPlaying && uptoScreen)
            TakeDamage(laserPower);
    }

    public override void Pool_EffectDie()
    {
        base.Pool_EffectDie();
        if (Singleton<EffectList>.Instance.bossDie != null)
        {
            Transform fx = PathologicalGames.PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.bossDie, transform.position, Quaternion.identity);
            fx.GetComponent<ParticleSystem>().Play();
        }
    }
}
