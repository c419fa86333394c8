/*
 * Timed lightning skill that repeatedly strikes the enemies nearest to startPoint. ActiveLightning
 * stores the damage and duration and starts a coroutine that runs a number of cycles. Each cycle
 * gathers up to numberOfEnemies Enemy-layer colliders between the screen anchors, then points one
 * bolt and tracker at each, damages it and spawns a hit effect. The bolts are hidden after
 * shootingTime, and the cycle waits waitingTime before the next. Waits use real time, so
 * Time.timeScale does not slow the cycles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenveZa;
using DigitalRuby.ThunderAndLightning;

public class ZaltebexLightningBolt : MonoBehaviour
{
    [SerializeField]
    private float shootingTime;
    [SerializeField]
    private float waitingTime;
    [SerializeField]
    private int numberOfEnemies;
    /// <summary>
    /// Indexed in parallel with tracker by enemy position, so both arrays need at least
    /// numberOfEnemies entries.
    /// </summary>
    [SerializeField]
    private LightningBoltPrefabScript[] lightningBoltPrefab;
    [SerializeField]
    private LightningBoltTransformTrackerScript[] tracker;
    [SerializeField]
    private ParticleSystem fxBeforeShoot;
    [SerializeField]
    private Transform startPoint;

    private List<GameObject> listEnemies;
    private int damage;
    private float usingSkillTime;

    private IEnumerator coShowHide;

    void Awake ()
    {
        listEnemies = new List<GameObject>(numberOfEnemies);
        for (int i = 0; i < lightningBoltPrefab.Length; ++i)
        {
            // Bolts render with the MainScene tk2d camera, which is assigned once here.
            lightningBoltPrefab[i].Camera = Singleton<MainScene>.Instance.cameraTk2d;
        }
	}

    public void ActiveLightning(int damage, float usingSkillTime)
    {
        this.damage = damage;
        this.usingSkillTime = usingSkillTime;
        // Each call starts a new coroutine, and an earlier one keeps running alongside it.
        coShowHide = CoShowHide();
        StartCoroutine(coShowHide);
    }

    void UpdateListEnemy()
    {
        listEnemies.Clear();
        // Only colliders inside the rectangle spanned by the two screen corner anchors are
        // considered.
        Collider2D[] colliders = Physics2D.OverlapAreaAll(Singleton<MainScene>.Instance.posAnchorTopLeft.position, Singleton<MainScene>.Instance.posAnchorBottomRight.position);
        // Sorting by squared distance gives the same order as true distance without square roots,
        // so the closest enemies are taken first.
        System.Array.Sort(colliders, (collider1, collider2) =>
        {
            var dist1 = (collider1.transform.position - startPoint.position).sqrMagnitude;
            var dist2 = (collider2.transform.position - startPoint.position).sqrMagnitude;
            return dist1.CompareTo(dist2);
        });
        for (int i = 0; i < colliders.Length; ++i)
        {
            // Stops once the cap is reached. Colliders on other layers are skipped and do not
            // count toward it.
            if (listEnemies.Count >= numberOfEnemies)
            {
                break;
            }
            if (LayerMask.LayerToName(colliders[i].gameObject.layer) == "Enemy")
            {
                listEnemies.Add(colliders[i].gameObject);
            }
        }
    }

    IEnumerator CoShowHide()
    {
        // The cycle count rounds up. For example, usingSkillTime 5, shootingTime 1 and waitingTime
        // 0.5 give ceil(3.33) = 4 cycles, or 6 seconds, which is longer than usingSkillTime.
        int activeSkillTime = Mathf.CeilToInt(usingSkillTime / (shootingTime + waitingTime));
        for (int i = 0; i < activeSkillTime; ++i)
        {
            UpdateListEnemy();
            if (listEnemies.Count > 0)
            {
                PlayParticles();
            }
            for (int j = 0; j < listEnemies.Count; ++j)
            {
                lightningBoltPrefab[j].Destination = listEnemies[j];
                tracker[j].EndTarget = listEnemies[j].transform;
                lightningBoltPrefab[j].gameObject.SetActive(true);
                DamageEnemy(listEnemies[j]);
                Pool_LightningBoltFX(listEnemies[j].transform);
            }
            yield return new WaitForSecondsRealtime(shootingTime);
            StopParticles();
            for (int j = 0; j < listEnemies.Count; ++j)
            {
                lightningBoltPrefab[j].gameObject.SetActive(false);
            }
            yield return new WaitForSecondsRealtime(waitingTime);
        }
    }

    void DamageEnemy(GameObject enemy)
    {
        if (enemy.GetComponent<EnemyCollisionManager>() != null && enemy.GetComponent<EnemyCollisionManager>().enemyCollisionBase != null)
        {
            // Integer division: damage 10 deals 10/3+1 = 4 per strike, and damage 0 still deals 1.
            enemy.GetComponent<EnemyCollisionManager>().enemyCollisionBase.TakeDamage(damage / 3 + 1, false);
        }
    }

    void PlayParticles()
    {
        if (fxBeforeShoot != null)
        {
            fxBeforeShoot.gameObject.SetActive(true);
            fxBeforeShoot.Play(true);
        }
    }

    void StopParticles()
    {
        if (fxBeforeShoot != null)
        {
            fxBeforeShoot.gameObject.SetActive(false);
            fxBeforeShoot.Stop(true);
        }
    }

    void Pool_LightningBoltFX(Transform enemyTrans)
    {
        // Inactive enemies get no effect. The spawned effect is parented to the enemy so that it
        // follows it.
        if (ZenveZa.Singleton<EffectList>.Instance.enemyTriggerBulletLightingBolt != null && enemyTrans.gameObject.activeInHierarchy)
        {
            Transform fx = PathologicalGames.PoolManager.Pools["ExplosionPool"].Spawn(ZenveZa.Singleton<EffectList>.Instance.enemyTriggerBulletLightingBolt, enemyTrans.position, Quaternion.identity);
            fx.GetComponent<ParticleSystem>().Play(true);
            fx.transform.parent = enemyTrans;
        }
    }
}
