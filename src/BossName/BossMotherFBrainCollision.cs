/*
 * Applies hits to the boss. Damage lowers currentHP on the BossMotherFBrainClanWarAction on the
 * same object and updates the boss health bar. At zero HP the death sequence plays once, and Die
 * is called 1.8 seconds later. Lasers only deal damage during live gameplay while the boss is on
 * screen. Touching a DeadZone trigger kills the boss outright.
 */
using Sirenix.OdinInspector;
using ZenveZa;
using UnityEngine;

public class BossMotherFBrainCollision : EnemyCollisionBase
{
    private BossMotherFBrainClanWarAction bossActionObj;
    private CheckEnemyInScene checkEnemyInScene;
    public SpriteRenderer spr;

    private Transform transCache;
    private Transform transParent;

    private void Awake()
    {
        transCache = transform;
        transParent = transCache.parent;
        // Both components must be on the same GameObject. TakeDamage fetches the action again if
        // it is still null.
        bossActionObj = GetComponent<BossMotherFBrainClanWarAction>();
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
        if (bossActionObj == null)
        {
            bossActionObj = GetComponent<BossMotherFBrainClanWarAction>();
        }
        bossActionObj.currentHP -= damage;
        PanelBossHealbar.Instance.ChangeBossHealbar(bossActionObj.currentHP, bossActionObj.maxHP);
        // bossFx works as a one-time latch, so hits that land during the 1.8 s death delay do not
        // restart the sequence. The collider is disabled during that delay.
        if (bossActionObj.currentHP <= 0)
        {
            if (!bossActionObj.bossFx)
            {
                bossActionObj.bossFx = true;
                PanelBossHealbar.Instance.HideBossHealbar();
                bossActionObj.GetComponent<CircleCollider2D>().enabled = false;
                bossActionObj.M_SplineMove.Stop();
                Pool_EffectDie();
                // In BaseZone and TryPlane modes the scene is also flagged as having a dead boss.
                if (GameContext.modeGamePlay == GameContext.ModeGamePlay.BaseZone || GameContext.modeGamePlay == GameContext.ModeGamePlay.TryPlane)
                {
                    MainScene.Instance.bossDead = true;
                }
                this.Delay(1.8f, () =>
                {
                    // The collider is switched back on just before Die. The kill is credited to
                    // the server or the player according to fromServer.
                    bossActionObj.GetComponent<CircleCollider2D>().enabled = true;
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
            PoolExplosiveSmall(spr);
            TCore.SoundManager.SoundBullet_Enemy();
        }
        // The base handler runs on every hit, including the killing one.
        base.TakeDamage(damage, fromServer);
    }

    public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        // Laser power counts as ordinary damage only while the game is running and
        // CheckEnemyInScene reports the boss on screen.
        if (!MainScene.Instance.gameFinished && !MainScene.Instance.gameStopping && LevelManagerCore.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY && checkEnemyInScene.enemyInScreen)
        {
            TakeDamage(laserPower);
        }
    }

    public override void Pool_EffectDie()
    {
        base.Pool_EffectDie();

        // No death particle is spawned when none is assigned. When one is assigned, it is taken
        // from the "ExplosionPool" pool at the boss position.
        if (EffectList.Instance.bossDie != null)
        {
            var t_ParticleDie = PathologicalGames.PoolManager.Pools["ExplosionPool"].Spawn(EffectList.Instance.bossDie, transform.position, Quaternion.identity);
            t_ParticleDie.GetComponent<ParticleSystem>().Play(true);
        }
    }
}
