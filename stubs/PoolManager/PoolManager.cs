// Stand-in for PoolManager (PathologicalGames): the asset-store pooling library can't be had here; a
// SpawnPool registers itself under its name and Spawn instantiates its prefab of the given name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string key]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(key, out pool) || pool == null)
                {
                    throw new KeyNotFoundException("A Pool with the name '" + key + "' not found.");
                }
                return pool;
            }
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public List<GameObject> prefabs = new List<GameObject>();

        private void Awake()
        {
            PoolManager.Pools.Add(this);
        }

        /// <summary>
        /// Each call instantiates a new copy of the first prefab with that name, whereas
        /// PoolManager hands back despawned instances first; here no instance is ever reused.
        /// </summary>
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            foreach (GameObject prefab in prefabs)
            {
                if (prefab != null && prefab.name == prefabName)
                {
                    return Object.Instantiate(prefab, pos, rot).transform;
                }
            }
            throw new KeyNotFoundException("SpawnPool " + poolName + ": no prefab named '" + prefabName + "'.");
        }
    }
}
