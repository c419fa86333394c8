/*
 * Applies hits to the HP held on BossDomDomClanWarAction, updates the boss health bar and sets
 * bossDamged once HP falls to a third of maxHP. The first hit that takes HP to zero or below runs
 * the death sequence, guarded by bossFx. That sequence hides the bar, disables the collider, stops
 * spline movement and spawns the death effect. 1.8 s later it re-enables the collider and calls
 * Die with a Player or Server reason. Touching a DeadZone kills the boss directly, and laser hits
 * count only while the boss is on screen during gameplay.
 */
using PathologicalGames;
using ZenveZa;
using UnityEngine;

public class BossDomDomClanWarCollision : EnemyCollisionBase
{
    private BossDomDomClanWarAction bossActionObj;
    private CheckEnemyInScene checkEnemyInScene;
    public SpriteRenderer spr;

    private Transform transCache;
    private Transform transParent;

    private void Awake()
    {
        transCache = transform;
        transParent = transCache.parent;
        bossActionObj = GetComponent<BossDomDomClanWarAction>();
        checkEnemyInScene = GetComponent<CheckEnemyInScene>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        base.OnTriggerEnter2D(col);
        if (col.tag == "DeadZone")
        {
            bossActionObj.Die(EnemyKilledBy.DeadZone);
        }
    }

    public override void TakeDamage(int damage, bool fromServer = false)
    {
        // Fetches the action component again if Awake has not set it yet.
        if (bossActionObj == null)
        {
            bossActionObj = GetComponent<BossDomDomClanWarAction>();
        }
        bossActionObj.currentHP -= damage;
        Singleton<PanelBossHealbar>.Instance.ChangeBossHealbar(bossActionObj.currentHP, bossActionObj.maxHP);
        // For example, with maxHP 900 the flag is set on the first hit that leaves HP at 300 or
        // less.
        if (bossActionObj.currentHP <= bossActionObj.maxHP / 3 && bossActionObj.bossDamged == false)
        {
            bossActionObj.bossDamged = true;
        }
        if (bossActionObj.currentHP <= 0)
        {
            // bossFx makes the death sequence run once; later hits at zero HP skip it but still
            // reach base.TakeDamage.
            if (bossActionObj.bossFx == false)
            {
                bossActionObj.bossFx = true;
                Singleton<PanelBossHealbar>.Instance.HideBossHealbar();
                bossActionObj.GetComponent<CircleCollider2D>().enabled = false;
                bossActionObj.M_SplineMove.Stop();

                Pool_EffectDie();
                // bossDead on MainScene is set only in Normal and TryPlane modes.
                if ((int)GameContext.modeGamePlay == (int)GameContext.ModeGamePlay.Normal || GameContext.modeGamePlay == GameContext.ModeGamePlay.TryPlane)
                {
                    Singleton<MainScene>.Instance.bossDead = true;
                }

                this.Delay(1.8f, () =>
                {
                    bossActionObj.GetComponent<CircleCollider2D>().enabled = true;
                    // fromServer picks the kill reason passed to Die: Server for damage reported
                    // by the server, Player otherwise.
                    if (!fromServer)
                    {
                        bossActionObj.Die(EnemyKilledBy.Player);
                    }
                    else
                    {
                        bossActionObj.Die(EnemyKilledBy.Server);
                    }
                });
            }
        }
        else
        {
            // Non-lethal hits show a small explosion at spr and play the hit sound.
            PoolExplosiveSmall(spr);
            TCore.SoundManager.SoundBullet_Enemy();
        }

        base.TakeDamage(damage, fromServer);
    }

    public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        // Laser damage applies only while the boss is on screen, the game is neither finished nor
        // stopping, and the level state is GAMEPLAY.
        if (checkEnemyInScene.enemyInScreen)
        {
            if (!Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping)
            {
                if (LevelManagerCore.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY)
                {
                    TakeDamage((int)laserPower);
                }
            }
        }
    }

    public override void Pool_EffectDie()
    {
        base.Pool_EffectDie();
        // Spawns the bossDie prefab from the "ExplosionPool" pool at the boss position, and skips
        // this when no prefab is set.
        if (Singleton<EffectList>.Instance.bossDie != null)
        {
            var effCache = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.bossDie, transform.position, Quaternion.identity);
            effCache.GetComponent<ParticleSystem>().Play(true);
        }
    }
}
