/*
 * A spinning pickup that adds a heart through the UIControl on the object tagged GameController
 * when the player touches it, then hides itself.
 */
using UnityEngine;

public class AddHeart : MonoBehaviour
{
    private UIControl UI;

    void Awake()
    {
        UI = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIControl>();
    }

    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            UI.AddHeart();
            // Deactivating stops any further triggers and rotation.
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        transform.Rotate(0, 70 * Time.deltaTime, 0);
    }
}
