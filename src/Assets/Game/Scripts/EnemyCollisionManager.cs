/*
 * Holds a link to an enemy's EnemyCollisionBase.
 */
using UnityEngine;

public class EnemyCollisionManager : MonoBehaviour
{
    public EnemyCollisionBase enemyCollisionBase;
}
