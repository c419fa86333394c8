/*
 * Holds a player bullet's damage and shooter references, sets its look when it is fired, and
 * reacts to what it touches. SetValueStart runs when the bullet is spawned: it stores power, owner
 * and gun, and re-skins or tints the bullet, which is drawn half transparent at zero power in
 * PVP2vs2. While overlapping a collider on layer 8 it deals its power as damage and spawns a hit
 * effect. Touching any of three tagged obstacles returns it to the bullet pool through Despawn.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using ZenveZa;


public class BulletPlayerValue : MonoBehaviour
{
    PlayerInit playerInitIns;
    public PlayerInit PlayerInitIns { get { return playerInitIns; } }
    TypeGunPlayerShotBulletHell typeGunPlayerShotBulletHellInBullet;
    public TypeGunPlayerShotBulletHell TypeGunPlayerShotBulletHellInBullet { get { return typeGunPlayerShotBulletHellInBullet; } }
    public int power;
    
    /// <summary>
    /// Odin resolves the leading $ in the InfoBox below to this field, so the inspector box shows
    /// this string.
    /// </summary>
    private string InfoBoxMessage = "Viên đạn nào ko thay đổi hình ảnh thì để null trường này";
    [InfoBox("$InfoBoxMessage")]
    public SpriteRenderer spriteBulletIns;
    UbhBullet ubhBulletIns;
    /// <summary>
    /// Half-alpha white that marks zero-power bullets in PVP2vs2.
    /// </summary>
    Color c = new Color(1f, 1f, 1f, 0.5f);
    private void Awake()
    {
        ubhBulletIns = GetComponent<UbhBullet>();
    }
    

    /// <summary>
    /// Hitting one of these tagged objects removes the bullet without dealing damage.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {        
        if(col.CompareTag("Boss4SpiderSilk")||col.CompareTag("BulletBoss7_Stone")|| col.CompareTag("Boss10VeTinh"))
        {        
            Despawn();
        }
    }
    /// <summary>
    /// Runs every physics step while the overlap lasts, so the damage and hit effect repeat on each
    /// step rather than once per contact, and the bullet is not despawned here.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {        
        if (col.gameObject.layer.Equals(8))
        {
            if(col.gameObject.layer.Equals(8))
            {
                EnemyCollisionManager enemyCollisionManager = col.gameObject.GetComponent<EnemyCollisionManager>();
                if (enemyCollisionManager == null) return;
                enemyCollisionManager.enemyCollisionBase.TakeDamage(power, false);
                Pool_EffectTriggerBullet(col.transform);
            }
        }
        
    }
    /// <summary>
    /// Receives the collider's transform, so the effect appears at the enemy's position; it is
    /// skipped when no effect prefab is set or that object is inactive.
    /// </summary>
    public virtual void Pool_EffectTriggerBullet(Transform bulletTrans)
    {
        if (Singleton<EffectList>.Instance.enemyTriggerBullet != null && bulletTrans.gameObject.activeInHierarchy == true)
        {
            Transform ExplosionPool = PathologicalGames.PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyTriggerBullet, bulletTrans.position, Quaternion.identity);
            ExplosionPool.GetComponent<ParticleSystem>().Play(true);
        }
    }
    public void SetValueStart(Sprite spriteBullet, int powerBullet, PlayerInit playerInitScript, TypeGunPlayerShotBulletHell typeGunPlayerShotBulletHell)
    {
        power = powerBullet;
        if(GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2 && spriteBulletIns != null)
        {
            if(power == 0)
            {
                spriteBulletIns.color = c;
            }
            else
            {
                spriteBulletIns.color = Color.white;
            }
        }
        // The sprite is swapped only when both a renderer and a sprite are given. The trail branch
        // runs only in PVP2vs2 for bullets with no renderer: it picks listMaterial[1] for zero
        // power and [0] otherwise, and tints the first child's sprite the same way.
        if (spriteBulletIns != null && spriteBullet != null)
        {
            spriteBulletIns.sprite = spriteBullet;
        } else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2 && spriteBulletIns == null)
        {
            TrailRenderer test = GetComponent<TrailRenderer>();
            if(test != null)
            {
                if(power == 0)
                {
                    test.sharedMaterial = AllPlayerManager.Instance.listMaterial[1];
                }
                else
                {
                    test.sharedMaterial = AllPlayerManager.Instance.listMaterial[0];
                }
                if (transform.childCount > 0)
                {
                    SpriteRenderer spriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
                    if (spriteRenderer != null)
                    {
                        if (power == 0)
                        {
                            spriteRenderer.color = c;
                        }
                        else
                        {
                            spriteRenderer.color = Color.white;
                        }
                    }
                }
            }
        }
        playerInitIns = playerInitScript;
        typeGunPlayerShotBulletHellInBullet = typeGunPlayerShotBulletHell;
    }
    public void Despawn()
    {
        // Bullets without a UbhBullet component are left untouched.
        if(ubhBulletIns != null)
        {
            UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(ubhBulletIns, false);
        }        
    }
    
}
