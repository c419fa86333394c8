/*
 * Applies player hits to an enemy. The trigger handler ignores every contact unless gameplay is
 * running, then picks damage, hit effect and bullet cleanup by the colliding object's tag.
 * TakeDamage lowers the linked BaseEnemy's HP. At zero or below it spawns the death effect and
 * calls Die, reporting a server kill when fromServer is set; otherwise it plays the hit sound.
 * Effects are spawned from ExplosionPool at the bullet or enemy position.
 */
using PathologicalGames;
using UnityEngine;
using ZenveZa;

public class EnemyCollisionBase : MonoBehaviour
{
    [SerializeField] protected BaseEnemy baseEnemy;

    private Color colorHit = new Color(1f, 0.45f, 0.45f, 1f);

    public virtual void OnTriggerEnter2D(Collider2D col)
    {
        if (Singleton<MainScene>.Instance.gameFinished || Singleton<MainScene>.Instance.gameStopping || SgkSingleton<LevelManagerCore>.Instance.GameState != LevelManagerCore.GAMESTATE.GAMEPLAY)
        {
            return;
        }
        BulletPlayerValue bullet = col.GetComponent<BulletPlayerValue>();
        switch (col.tag)
        {
            case "PlayerBullet":
            case "PlayerBulletHoming":
                Pool_EffectTriggerBullet(col.transform);
                TakeDamage(bullet.power);
                bullet.Despawn();
                break;
            case "PlayerBulletBurstShot":
                Pool_EffectTriggerBurstShot(col.transform);
                TakeDamage(bullet.power);
                bullet.Despawn();
                break;
            case "PlayerBulletStarbomb":
                TakeDamage(bullet.power);
                // The star bomb is not despawned here; its own explosion is started instead.
                col.GetComponent<BulletActiveSkillPlane8>().StartExplosive();
                break;
            case "PlayerBulletWindSlash":
                Pool_EffectTriggerBullet(col.transform);
                // The wind slash deals damage but is not despawned.
                TakeDamage(bullet.power);
                break;
            case "Wing2SmallBird":
                Pool_EffectTriggerBullet(col.transform);
                TakeDamage(col.GetComponent<Wing2SmallBird>().power);
                break;
            // Missiles deal no damage in this handler; they are only despawned, and the IsSpawned
            // check skips one already returned to the pool.
            case "PlayerMissile":
                if (PoolManager.Pools["BulletPlayerPool"].IsSpawned(col.transform))
                {
                    PoolManager.Pools["BulletPlayerPool"].Despawn(col.transform);
                }
                break;
        }
    }

    public virtual void TakeDamage(int damage, bool fromServer = false)
    {
        // An unlinked or removed enemy takes no damage, so late hits after removal do nothing.
        if (baseEnemy == null || baseEnemy.isRemoved)
        {
            return;
        }
        baseEnemy.currentHP -= damage;
        // For example, 100 HP hit for 150 drops to -50 and dies, while a hit for 40 leaves 60 and
        // plays the hit sound.
        if (baseEnemy.currentHP <= 0)
        {
            Pool_EffectDie();
            baseEnemy.Die(fromServer ? EnemyKilledBy.Server : EnemyKilledBy.Player);
        }
        else
        {
            TCore.SoundManager.SoundBullet_Enemy();
        }
    }

    public virtual void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        TakeDamage(laserPower);
    }

    public virtual void Pool_EffectDie()
    {
        Pool_Effect(Singleton<EffectList>.Instance.enemyDie, transform);
    }

    public void Pool_EffectTriggerBullet(Transform bulletTrans)
    {
        Pool_Effect(Singleton<EffectList>.Instance.enemyTriggerBullet, bulletTrans);
    }

    public void Pool_EffectTriggerBurstShot(Transform bulletTrans)
    {
        Pool_Effect(Singleton<EffectList>.Instance.enemyTriggerBulletBurstShot, bulletTrans);
    }

    public void PoolExplosiveSmall(SpriteRenderer spr)
    {
        spr.color = colorHit;
        // Sets the sprite to white after 0.1 s, not back to its earlier color.
        this.Delay(0.1f, () => spr.color = Color.white);
    }

    void Pool_Effect(Transform effect, Transform place)
    {
        // Nothing spawns when the effect is unassigned or the place is inactive in the hierarchy.
        // The spawned object must carry a ParticleSystem.
        if (effect != null && place.gameObject.activeInHierarchy)
        {
            Transform fx = PoolManager.Pools["ExplosionPool"].Spawn(effect, place.position, Quaternion.identity);
            fx.GetComponent<ParticleSystem>().Play(true);
        }
    }
}
