using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the land pieces by prefab name. A piece handed out is inactive; the caller places and
/// activates it, and deactivating it returns it to the pool.
/// </summary>
public class ObjectPoolManager : MonoBehaviour
{
	// One prefab for each piece name that SpawnLand asks for.
	public GameObject[] landPrefabs;
	private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public GameObject GetLandPiece(string name)
	{
		return GetPooled(System.Array.Find(landPrefabs, prefab => prefab.name == name));
	}

	/// <summary>
	/// An inactive instance of the prefab that the pool holds, else a new one that it keeps from
	/// then on.
	/// </summary>
	public GameObject GetPooled(GameObject prefab)
	{
		List<GameObject> instances;
		if (!pools.TryGetValue(prefab, out instances))
		{
			instances = new List<GameObject>();
			pools.Add(prefab, instances);
		}
		foreach (GameObject instance in instances)
		{
			if (!instance.activeSelf)
				return instance;
		}
		GameObject made = Instantiate(prefab, prefab.transform.position, Quaternion.identity) as GameObject;
		made.SetActive(false);
		instances.Add(made);
		return made;
	}
}
