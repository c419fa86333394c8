// Stand-in for PoolManager (PathologicalGames): named spawn pools; Spawn clones the prefab or reuses a despawned clone and activates it, Despawn deactivates it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;

        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly List<Transform> spawned = new List<Transform>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            if (PoolManager.Pools.ContainsKey(poolName) && PoolManager.Pools[poolName] == this)
            {
                PoolManager.Pools.Remove(poolName);
            }
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab, pos, rot, transform);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            Transform instance = null;
            foreach (KeyValuePair<Transform, Transform> pair in prefabOf)
            {
                if (pair.Value == prefab && pair.Key && !spawned.Contains(pair.Key))
                {
                    instance = pair.Key;
                    instance.SetParent(parent, false);
                    instance.position = pos;
                    instance.rotation = rot;
                    instance.gameObject.SetActive(true);
                    break;
                }
            }
            if (instance == null)
            {
                instance = Instantiate(prefab, pos, rot, parent);
                prefabOf[instance] = prefab;
            }
            spawned.Add(instance);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            // Despawning an instance this pool never spawned, or one already despawned, only
            // deactivates it here with no error, while PoolManager logs an error and does nothing
            // in both cases.
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
        }

        public bool IsSpawned(Transform instance)
        {
            return spawned.Contains(instance);
        }
    }
}
