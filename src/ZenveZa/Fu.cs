/*
 * Spawns an explosion prefab from the ExplosionPool at a position and rotation, and plays its
 * particle system, with its children, when it has one.
 */
using PathologicalGames;
using UnityEngine;

namespace ZenveZa
{
    public static class Fu
    {
        public static Transform SpawnExplosion(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            Transform explosion = PoolManager.Pools["ExplosionPool"].Spawn(prefab.transform, pos, rot);
            ParticleSystem particle = explosion.GetComponent<ParticleSystem>();
            if (particle != null)
            {
                particle.Play(true);
            }
            return explosion;
        }
    }
}
