// PathologicalGames PoolManager replacement: named pools keeping despawned instances of each prefab (inactive) and handing them out again on Spawn.
// A pool the scene would hold is made the first time its name is asked for, as no scene is loaded here.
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
        private readonly Dictionary<string, SpawnPool> _pools = new Dictionary<string, SpawnPool>();

        public bool ContainsKey(string poolName)
        {
            return _pools.ContainsKey(poolName) && _pools[poolName] != null;
        }

        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (!_pools.TryGetValue(poolName, out pool) || pool == null)
                {
                    GameObject go = new GameObject(poolName + "Pool");
                    Object.DontDestroyOnLoad(go);
                    pool = go.AddComponent<SpawnPool>();
                    pool.poolName = poolName;
                    _pools[poolName] = pool;
                }
                return pool;
            }
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = string.Empty;

        public List<Transform> _spawned = new List<Transform>();

        private readonly Dictionary<string, Transform> _prefabsByName = new Dictionary<string, Transform>();
        private readonly Dictionary<Transform, List<Transform>> _despawnedByPrefab = new Dictionary<Transform, List<Transform>>();
        private readonly Dictionary<Transform, Transform> _prefabOfInstance = new Dictionary<Transform, Transform>();

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation);
        }

        public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
        {
            _prefabsByName[prefab.name] = prefab;
            List<Transform> despawned;
            Transform instance = null;
            if (_despawnedByPrefab.TryGetValue(prefab, out despawned))
            {
                despawned.RemoveAll(t => t == null);
                if (despawned.Count > 0)
                {
                    instance = despawned[despawned.Count - 1];
                    despawned.RemoveAt(despawned.Count - 1);
                }
            }
            if (instance == null)
            {
                instance = Object.Instantiate(prefab, position, rotation);
                instance.name = prefab.name;
                _prefabOfInstance[instance] = prefab;
            }
            instance.SetParent(transform, true);
            instance.position = position;
            instance.rotation = rotation;
            instance.gameObject.SetActive(true);
            _spawned.Add(instance);
            return instance;
        }

        public Transform Spawn(GameObject prefab)
        {
            return Spawn(prefab.transform);
        }

        public Transform Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            return Spawn(prefab.transform, position, rotation);
        }

        // A prefab this pool knows by name; none is known before it was spawned once by reference.
        public Transform Spawn(string prefabName)
        {
            Transform prefab;
            if (!_prefabsByName.TryGetValue(prefabName, out prefab) || prefab == null)
            {
                Debug.LogError(string.Format("SpawnPool {0}: no prefab named '{1}'", poolName, prefabName));
                return null;
            }
            return Spawn(prefab);
        }

        public void Despawn(Transform instance)
        {
            if (instance == null || !_spawned.Remove(instance))
            {
                return;
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            Transform prefab;
            if (_prefabOfInstance.TryGetValue(instance, out prefab))
            {
                List<Transform> despawned;
                if (!_despawnedByPrefab.TryGetValue(prefab, out despawned))
                {
                    despawned = new List<Transform>();
                    _despawnedByPrefab.Add(prefab, despawned);
                }
                despawned.Add(instance);
            }
        }

        public void DespawnAll()
        {
            for (int i = _spawned.Count - 1; i >= 0; i--)
            {
                Despawn(_spawned[i]);
            }
        }
    }
}
