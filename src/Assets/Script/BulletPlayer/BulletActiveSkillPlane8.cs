/*
 * StartExplosive spawns the explosion effect at the bullet's current position with no rotation,
 * then returns the bullet through its BulletPlayerValue.
 */
using UnityEngine;
using ZenveZa;

public class BulletActiveSkillPlane8 : MonoBehaviour
{
    public GameObject effectExplosive;

    public void StartExplosive()
    {
        Fu.SpawnExplosion(effectExplosive, transform.position, Quaternion.identity);
        GetComponent<BulletPlayerValue>().Despawn();
    }
}
