using UnityEngine;

/// <summary>
/// The in-game bow's mesh, on the bow's MeshFilter.
/// </summary>
public class ChangePlayerBow : MonoBehaviour
{
	// Copper, iron, silver, gold.
	public Mesh[] bowMeshes;

	public void ChangeBowSkin(int choice)
	{
		GetComponent<MeshFilter>().sharedMesh = bowMeshes[choice];
	}
}
