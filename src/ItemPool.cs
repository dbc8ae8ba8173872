using UnityEngine;

/// <summary>
/// Pools the gems and power-ups, the same way as the land pieces.
/// </summary>
public class ItemPool : MonoBehaviour
{
	public GameObject gem;
	// 0: double swing, 1: heart.
	public GameObject[] powerUps;

	public GameObject GetGem()
	{
		return GetComponent<ObjectPoolManager>().GetPooled(gem);
	}

	public GameObject GetPowerUp(int type)
	{
		return GetComponent<ObjectPoolManager>().GetPooled(powerUps[type]);
	}
}
