/*
 * Turns hits on the boss into HP loss on the BossBirdBrainPhaseTime component on the same object,
 * keeps the boss health bar in step and runs a one-time death sequence. Awake caches that
 * component, CheckEnemyInScene and the first child's SpriteRenderer, so all three must be present
 * before any hit arrives. Trigger contacts, direct damage and laser hits all end in TakeDamage or
 * Die.
 */
using PathologicalGames;
using ZenveZa;
using TCore;
using UnityEngine;

public class BossBirdBrandPhaseTimeCollision : EnemyCollisionBase
{
    private BossBirdBrainPhaseTime bossObj;
    private CheckEnemyInScene checkEnemyInScene;

    private SpriteRenderer spr;
    Transform transCache;
    Transform transParent;

    private void Awake()
    {
        transCache = transform;
        transParent = transCache.parent;
        bossObj = GetComponent<BossBirdBrainPhaseTime>();
        checkEnemyInScene = GetComponent<CheckEnemyInScene>();
        spr = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Base handling runs first. A DeadZone contact then kills the boss with the DeadZone cause
    /// rather than through damage.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        base.OnTriggerEnter2D(col);

        if (col.tag == "DeadZone")
        {
            bossObj.Die(EnemyKilledBy.DeadZone);
        }
    }

    /// <summary>
    /// HP drops and the bar updates on every call, even after death. bossFx makes the death branch
    /// run once, so later hits at or below zero only move the bar.
    /// </summary>
    public override void TakeDamage(int damage, bool fromServer = false)
    {
        bossObj.currentHP -= damage;

        Singleton<PanelBossHealbar>.Instance.ChangeBossHealbar(bossObj.currentHP, bossObj.maxHP);

        if (bossObj.currentHP <= 0)
        {
            if (!bossObj.bossFx)
            {
                bossObj.bossFx = true;
                Singleton<PanelBossHealbar>.Instance.HideBossHealbar();
                // The collider is turned off and the spline stopped so the dying boss neither
                // moves nor gets trigger contacts during the 1.8 s before Die.
                bossObj.GetComponent<CircleCollider2D>().enabled = false;
                bossObj.M_SplineMove.Stop();

                Pool_EffectDie();

             
                if (GameContext.modeGamePlay == GameContext.ModeGamePlay.CampainMode ||
                    GameContext.modeGamePlay == GameContext.ModeGamePlay.TryPlane)
                {
                    Singleton<MainScene>.Instance.bossDead = true;
                }

                // After 1.8 s the collider is re-enabled, and Die gets Server as the cause when
                // the killing hit came from the server, Player otherwise.
                this.Delay(1.8f, () =>
                {
                    bossObj.GetComponent<CircleCollider2D>().enabled = true;
                    if (!fromServer)
                    {
                        bossObj.Die(EnemyKilledBy.Player);
                    }
                    else
                    {
                        bossObj.Die(EnemyKilledBy.Server);
                    }
                });
            }
        }
        else
        {
            // A hit the boss survives spawns a small explosion on the sprite and plays the enemy
            // bullet sound.
            PoolExplosiveSmall(spr);

            SoundManager.SoundBullet_Enemy();
        }
    }

    /// <summary>
    /// Ignored once the game has finished, is stopping, or is outside GAMEPLAY. Damage lands only
    /// while the boss is on screen.
    /// </summary>
    public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        if (Singleton<MainScene>.Instance.gameFinished) {
            return;
        }
        if (Singleton<MainScene>.Instance.gameStopping) {
            return;
        }
        if (SgkSingleton<LevelManagerCore>.Instance.GameState != LevelManagerCore.GAMESTATE.GAMEPLAY) {
            return;
        }
        try
        {

            if (checkEnemyInScene.enemyInScreen)
            {
                TakeDamage(laserPower);
            }
        }
        catch (System.NullReferenceException)
        {
            // A null reference is logged and then rethrown, not swallowed.
            Debug.Log("Null LaserOnOnLaserHitTriggeredEnemy boss2");
            throw;
        }
    }
    /// <summary>
    /// Plays the base death effect, then, if a bossDie prefab is set, spawns it from ExplosionPool
    /// at the boss position and plays it together with its child particle systems.
    /// </summary>
    public override void Pool_EffectDie()
    {
        base.Pool_EffectDie();
        if (Singleton<EffectList>.Instance.bossDie != null)
        {
            Transform effDie = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.bossDie, transform.position, Quaternion.identity);
            effDie.GetComponent<ParticleSystem>().Play(true);
        }
    }
}
