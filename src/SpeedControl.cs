/*
 * Watches the player's x each frame and raises two thresholds as they are passed. Every 500 units
 * it calls CharacterMovement.IncreaseSpeed, and at each season threshold it tells the SpawnLand on
 * the same object which season to spawn next. Seasons cycle summerfall, fall, fallwinter, winter,
 * wintersummer, summer; the two-word ones last 500 units and the rest 1000.
 */
using UnityEngine;

public class SpeedControl : MonoBehaviour
{
    private float limitForSpeed;
    private float limitForSeason;
    private CharacterMovement increaseCharacterSpeed;
    private GameObject player;
    private SpawnLand changeSeason;
    private string theSeason;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        increaseCharacterSpeed = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMovement>();
        changeSeason = GetComponent<SpawnLand>();
    }

    // Start is called before the first frame update
    void Start()
    {
        limitForSpeed = 500;
        limitForSeason = 1000;
        theSeason = "summerfall";
    }

    /// <summary>
    /// Applies the pending name first, then queues the next one. Trace: x 1000 switches to
    /// summerfall, then fall at 1500, fallwinter at 2500, winter at 3000, wintersummer at 4000,
    /// summer at 4500 and summerfall again at 5500.
    /// </summary>
    void ChangeSeason()
    {
        changeSeason.ChangeSeason(theSeason);

        if (theSeason == "summerfall")
        {
            limitForSeason = limitForSeason + 500;
            theSeason = "fall";
        }
        else if (theSeason == "fall")
        {
            limitForSeason = limitForSeason + 1000;
            theSeason = "fallwinter";
        }
        else if (theSeason == "fallwinter")
        {
            limitForSeason = limitForSeason + 500;
            theSeason = "winter";
        }
        else if (theSeason == "winter")
        {
            limitForSeason = limitForSeason + 1000;
            theSeason = "wintersummer";
        }
        else if (theSeason == "wintersummer")
        {
            limitForSeason = limitForSeason + 500;
            theSeason = "summer";
        }
        else if (theSeason == "summer")
        {
            limitForSeason = limitForSeason + 1000;
            theSeason = "summerfall";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each threshold advances at most one step per frame, so a large jump catches up over
        // several frames.
        if (player.transform.position.x >= limitForSpeed)
        {
            increaseCharacterSpeed.IncreaseSpeed();
            limitForSpeed = limitForSpeed + 500;
        }
        if (player.transform.position.x >= limitForSeason)
        {
            ChangeSeason();
        }
    }
}
