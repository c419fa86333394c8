/*
 * Turns a silk bullet into an effect after a short random delay. On each enable it waits 0.5–0.8
 * s, spawns particleExplosive_Step1 at its position and returns the bullet to UbhObjectPool.
 * Touching a DeadZone despawns the transform from the "ExplosionPool" pool if it was spawned
 * there.
 */
using UnityEngine;
using ZenveZa;

public class BossNhenCuaBulletSilk : MonoBehaviour
{
    private UbhBullet ubhBullet;
    public GameObject particleExplosive_Step1;
    public GameObject particleExplosive_Step2;
    private GameObject eff;

    void Start()
    {
        // Start runs after the first OnEnable, but before the delayed callback can fire as long as
        // the object stays enabled.
        ubhBullet = GetComponent<UbhBullet>();
        
    }

    void OnEnable()
    {
        SetSick();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "DeadZone")
        {
            if (PathologicalGames.PoolManager.Pools["ExplosionPool"].IsSpawned(transform))
            {
                PathologicalGames.PoolManager.Pools["ExplosionPool"].Despawn(transform);
            }
        }
    }

    private void SetSick()
    {
        // A fresh delay is drawn on every enable.
        float numberRandom = UnityEngine.Random.RandomRange(0.5f, 0.8f);
        this.Delay(numberRandom, () =>
        {
            // Without a UbhBullet component the callback does nothing, so neither the effect nor
            // the release happens.
            if (ubhBullet != null)
            {
                Pool_Boss4SpiderSilk();
                UbhObjectPool.instance.ReleaseBullet(ubhBullet);
            }
        });
    }

    public void Pool_Boss4SpiderSilk()
    {
        Transform t_Build = Fu.SpawnExplosion(particleExplosive_Step1, transform.position, Quaternion.identity);
    }

}
