/*
 * Spawns a knight between the two waypoint positions each time this object is enabled, except the
 * first time.
 */
using UnityEngine;

public class ActivateEnemy : MonoBehaviour
{
    public GameObject waypoint1;
    public GameObject waypoint2;
    public bool gameStart;

    void Awake()
    {
        gameStart = false;    
    }

    void OnEnable()
    {
        if(gameStart == true)
        {
            SpawnEnemy.enemySpawnner.SpawnKnight(waypoint1.transform.position, waypoint2.transform.position);
        }
        else
        {
            // Skipping the first enable means no knight spawns when the scene loads.
            gameStart = true;
        }
    }
}
