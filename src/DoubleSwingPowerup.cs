/*
 * When the player touches this pickup, it grants double swing, has the game controller's land
 * spawner rearrange the land piece the player stands on, then deactivates itself.
 */
using UnityEngine;

public class DoubleSwingPowerup : MonoBehaviour
{

    SpawnLand gapSizeModifier;
    CharacterMovement character;
    GameObject currentLandPiece;
    UIControl uiControl;
    // Use this for initialization

    
    void Awake()
    {
        // Both lookups need objects tagged GameController and Player in the scene at Awake, or
        // GetComponent runs on null.
        gapSizeModifier = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpawnLand>();

        character = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMovement>();
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            //Gives player doubleswing ability
            character.EnableDoubleSwing();
            currentLandPiece = character.GetCurrentLandPiece();
            //Modifies land in correspondence to doubleswing
            gapSizeModifier.RearrangeLandForDoubleSwing(currentLandPiece);
            this.gameObject.SetActive(false);
        }
    }
}
