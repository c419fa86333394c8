/*
 * Scene singleton holding effect transforms for enemy and boss deaths and for bullet hits.
 */
using UnityEngine;
using ZenveZa;

public class EffectList : Singleton<EffectList>
{
    public Transform bossDie;
    public Transform enemyDie;
    public Transform enemyTriggerBullet;
    public Transform enemyTriggerBulletBurstShot;
    public Transform enemyTriggerBulletLightingBolt;
}
