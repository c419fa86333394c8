/*
 * Holds hidden per-enemy movement settings: a new speed, a pause time, an animation sync flag, and
 * a loop path with its start.
 */
using SWS;
using UnityEngine;

namespace ZenveZa
{
    public class EnemyData : MonoBehaviour
    {
        [HideInInspector] public float newSpeed;
        [HideInInspector] public float timeActionPause;
        [HideInInspector] public bool syncAnimation;
        [HideInInspector] public PathManager newPath_Loop;
        [HideInInspector] public Vector3 posStartPathLoop;
    }
}
