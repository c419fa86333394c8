/*
 * Sets enemyInScreen while this object overlaps a trigger tagged ZoneCheckEnemyInScene, and clears
 * it on exit.
 */
using UnityEngine;

public class CheckEnemyInScene : MonoBehaviour
{
    [HideInInspector] public bool enemyInScreen;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("ZoneCheckEnemyInScene"))
        {
            enemyInScreen = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("ZoneCheckEnemyInScene"))
        {
            enemyInScreen = false;
        }
    }
}
