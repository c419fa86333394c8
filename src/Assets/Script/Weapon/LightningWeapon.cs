/*
 * Fires up to three lightning bolts at enemies inside a rectangle, on a repeating show-and-hide
 * cycle. Five seconds after Start, Shoot launches a coroutine that loops forever. Each cycle
 * refreshes the enemy list, points one bolt and one tracker at each enemy, keeps them visible for
 * showTime, then hides them for hideTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DigitalRuby.ThunderAndLightning;
using UnityEngine.Playables;
using PathologicalGames;

public class LightningWeapon : MonoBehaviour
{
    [SerializeField] private LightningBoltPrefabScript[] lightningBoltPrefab;
    [SerializeField] private LightningBoltTransformTrackerScript[] tracker;
    [SerializeField] private float showTime = 0.5f;
    [SerializeField] private float hideTime = 3f;
    public GameObject topLeft, bottomRight;
    private IEnumerator coShowHide;
    List<GameObject> listEnemy = new List<GameObject>(3);
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Shoot", 5);
    }

    void Shoot()
    {
        coShowHide = CoShowHide();
        StartCoroutine(coShowHide);
    }

    void UpdateListEnemy()
    {
        listEnemy.Clear();
        // The two corner objects span the search rectangle, and only colliders on the layer named
        // Enemy are kept.
        Collider2D[] colliderArray = Physics2D.OverlapAreaAll(topLeft.transform.position, bottomRight.transform.position);
        for (int i = 0; i < colliderArray.Length; i++)
        {
            // Stops once three enemies are stored, which caps how many bolt and tracker entries
            // get indexed.
            if (listEnemy.Count > 2) return;
            if (LayerMask.LayerToName(colliderArray[i].gameObject.layer) != "Enemy") continue;
            listEnemy.Add(colliderArray[i].gameObject);
        }
    }

    IEnumerator CoShowHide()
    {
        while (true)
        {
            UpdateListEnemy();
            for (int j = 0; j < listEnemy.Count; j++)
            {
                lightningBoltPrefab[j].Destination = listEnemy[j];
                tracker[j].EndTarget = listEnemy[j].transform;
                lightningBoltPrefab[j].gameObject.SetActive(true);
            }
            // Realtime waits ignore Time.timeScale; with the defaults one cycle lasts 0.5 + 3 =
            // 3.5 seconds.
            yield return new WaitForSecondsRealtime(showTime);
            for (int j = 0; j < listEnemy.Count; j++)
            {
                lightningBoltPrefab[j].gameObject.SetActive(false);
            }
            yield return new WaitForSecondsRealtime(hideTime);
        }
    }
}
