using UnityEngine;

/// <summary>
/// The in-game archer's looks: a cloak texture on its own material and an armour mesh on its
/// SkinnedMeshRenderer.
/// </summary>
public class PlayerApperance : MonoBehaviour
{
	public Material archerMaterial;
	// In the shop's preview order: green, blue, yellow, orange, purple, pink, red, teal, white, black.
	public Texture[] cloakTextures;
	// Copper, iron, silver, gold.
	public Mesh[] armorMeshes;

	public void setPlayerColor(int choice)
	{
		archerMaterial.SetTexture("_MainTex", cloakTextures[choice]);
	}

	public void setPlayerArmor(int choice)
	{
		GetComponent<SkinnedMeshRenderer>().sharedMesh = armorMeshes[choice];
	}
}
