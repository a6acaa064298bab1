// Stand-in for the pooling plug-in: PoolManager.Pools and the SpawnPool component. A pool registers
// itself under its poolName in Awake; Spawn reuses a despawned instance of the prefab or makes a
// new empty GameObject named after it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "Pool";
		readonly Dictionary<Transform, Transform> spawned = new Dictionary<Transform, Transform>();
		readonly List<(Transform prefab, Transform instance)> despawned = new List<(Transform, Transform)>();

		void Awake() => PoolManager.Pools[poolName] = this;

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
		{
			int free = despawned.FindIndex(d => d.prefab == prefab);
			Transform instance;
			if (free >= 0)
			{
				instance = despawned[free].instance;
				despawned.RemoveAt(free);
			}
			else
				instance = new GameObject(prefab.name).transform;
			spawned[instance] = prefab;
			instance.parent = parent;
			instance.position = pos;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			despawned.Add((spawned[instance], instance));
			spawned.Remove(instance);
		}

		public void DespawnAll()
		{
			foreach (var instance in spawned.Keys.ToArray())
				Despawn(instance);
		}
	}
}
