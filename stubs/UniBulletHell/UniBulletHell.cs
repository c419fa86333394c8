// Stand-in for the game's copy of Uni Bullet Hell: shot controllers that run their shot list (again and again while m_loop is set), shots that take bullets from the bullet pool, a linear shot whose bullets fly with the frame loop, and the pool that releases them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UbhSingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
{
    static T singleton;

    public static T instance
    {
        get
        {
            if (singleton == null)
            {
                singleton = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return singleton;
        }
    }
}

public class UbhObjectPool : UbhSingletonMonoBehavior<UbhObjectPool>
{
    readonly Dictionary<GameObject, List<UbhBullet>> pools = new Dictionary<GameObject, List<UbhBullet>>();

    internal UbhBullet GetBullet(GameObject prefab, Vector3 position, bool isActive)
    {
        List<UbhBullet> pool;
        if (!pools.TryGetValue(prefab, out pool))
        {
            pool = new List<UbhBullet>();
            pools[prefab] = pool;
        }
        UbhBullet bullet = pool.Find(pooled => pooled && !pooled.gameObject.activeSelf);
        if (bullet == null)
        {
            bullet = Instantiate(prefab, position, Quaternion.identity, transform).GetComponent<UbhBullet>();
            pool.Add(bullet);
        }
        else
        {
            bullet.transform.position = position;
            bullet.gameObject.SetActive(true);
        }
        bullet.m_shooting = isActive;
        return bullet;
    }

    public void ReleaseBullet(UbhBullet bullet, bool withParticleEffect = false)
    {
        // withParticleEffect is ignored here, while Uni Bullet Hell's pool uses it to decide
        // whether to play the bullet's effect on release.
        bullet.m_shooting = false;
        bullet.gameObject.SetActive(false);
    }
}

public class UbhBullet : MonoBehaviour
{
    const float Bound = 12f;

    public bool m_shooting;

    Vector3 velocity;

    public void Shot(float speed, Quaternion rotation)
    {
        transform.rotation = rotation;
        velocity = transform.up * speed;
    }

    void Update()
    {
        if (!m_shooting)
        {
            return;
        }
        transform.position += velocity * Time.deltaTime;
        if (Math.Abs(transform.position.x) > Bound || Math.Abs(transform.position.y) > Bound)
        {
            UbhObjectPool.instance.ReleaseBullet(this);
        }
    }
}

public class UbhLinearShot : UbhBaseShot
{
    public float m_bulletSpeed = 4f;
    public float m_angle = 180f;

    public override void Shot()
    {
        // Fires a single bullet per call, while the library's linear shot fires m_bulletNum
        // bullets.
        GetBullet(transform.position).Shot(m_bulletSpeed, transform.rotation * Quaternion.AngleAxis(m_angle, Vector3.forward));
    }
}

public abstract class UbhBaseShot : MonoBehaviour
{
    public GameObject m_bulletPrefab;

    public abstract void Shot();

    protected UbhBullet GetBullet(Vector3 position, bool isActive = true)
    {
        return UbhObjectPool.instance.GetBullet(m_bulletPrefab, position, isActive);
    }
}

/// <summary>
/// Runs only when StartShotRoutine is called, while the library's controller can also start itself
/// on awake through m_startOnAwake.
/// </summary>
public class UbhShotCtrl : MonoBehaviour
{
    [System.Serializable]
    public class ShotInfo
    {
        public UbhBaseShot m_shotObj;
        public float m_afterDelay;
    }

    public List<ShotInfo> m_shotList = new List<ShotInfo>();
    public bool m_loop;

    IEnumerator shotRoutine;

    public void StartShotRoutine()
    {
        StopShotRoutine();
        shotRoutine = ShotRoutine();
        StartCoroutine(shotRoutine);
    }

    public void StopShotRoutine()
    {
        if (shotRoutine != null)
        {
            StopCoroutine(shotRoutine);
            shotRoutine = null;
        }
    }

    IEnumerator ShotRoutine()
    {
        do
        {
            foreach (ShotInfo shotInfo in m_shotList)
            {
                shotInfo.m_shotObj.Shot();
                if (shotInfo.m_afterDelay > 0f)
                {
                    yield return new WaitForSeconds(shotInfo.m_afterDelay);
                }
            }
            if (m_loop)
            {
                yield return null;
            }
        }
        while (m_loop);
        shotRoutine = null;
    }
}
