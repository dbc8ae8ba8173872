/*
 * Builds an endless run of land pieces ahead of the player by taking pooled pieces from
 * ObjectPoolManager and placing each one a gap further along x than the one before.
 * GenerateNewLand picks a piece for the current season and maps it to a size category of 0, 1 or
 * 2. It then asks SetGapSize for a gap based on that category and the previous one, may place a
 * gem inside the gap, advances the shared landPosition cursor and shifts the category history. The
 * two rearrange methods clear what lies ahead of the player, move the cursor back to an anchor
 * piece and generate two fresh pieces; the double-swing variant also widens every later gap.
 * ChangeSeason only swaps the string that decides which block of GenerateNewLand runs.
 */
using UnityEngine;

public class SpawnLand : MonoBehaviour
{
    private GameObject player;
    private float landHeight;
    private ObjectPoolManager poolManager;
    private Vector3 landPosition;
    private Vector3 startPosition;
    /// <summary>
    /// Size category (0, 1 or 2) of the most recently placed piece; SetGapSize reads it as the
    /// "previous" side of the gap. It stays 0 until a piece is generated, and GenerateTutorialPiece
    /// and the rearrange methods overwrite it.
    /// </summary>
    private int lastChoice;
    private int currentChoice;
    /// <summary>
    /// After each generation these hold the categories from one and two calls before the newest
    /// piece, so threeChoicesAgo is the category placed two calls before the latest one.
    /// </summary>
    private int twoChoicesAgo;
    private int threeChoicesAgo;
    /// <summary>
    /// The last two piece indices drawn, so the next draw can reroll until it differs from both;
    /// both start at 0, which is outside every draw range, so nothing is excluded at first.
    /// </summary>
    private int lastRandomNumber;
    private int secondLastRandomNumber;
    private int gapSizeRange;
    /// <summary>
    /// Distance along x between the previous cursor position and the next piece, left unchanged
    /// when SetGapSize meets a category pair it does not list.
    /// </summary>
    private float gapSize;
    private bool gameStart;
    private ItemPool gemSpawnner;
    private GameObject gem;
    private string season;

    /// <summary>
    /// Scales every gap from SetGapSize; it stays at whatever the last rearrange call set, so a
    /// double swing keeps widening gaps until a single swing resets it to 1.
    /// </summary>
    private float gapSizeMultiplier= 1;
    private GameObject currentLandPiece;
    private GameObject[] landPieces;
    private GameObject[] Gems;
    private GameObject[] Enemies;
    public GameObject tutorialPiece;

    private void Awake()
    {
        // Player, pool manager and gem pool are looked up by tag once; the rearrange methods
        // compare against the player's x, and every spawn goes through the two pools.
        player = GameObject.FindGameObjectWithTag("Player");
        poolManager = GameObject.FindGameObjectWithTag("ObjectPoolManager").GetComponent<ObjectPoolManager>();
        gemSpawnner = GameObject.FindGameObjectWithTag("ObjectPoolManager").GetComponent<ItemPool>();

    }

    // Start is called before the first frame update
    void Start()
    {
        // Seeds from the current wall-clock second, so only 60 seeds (0 to 59) are possible.
        Random.InitState(System.DateTime.Now.Second);
        season = "summer";
        // landPosition is the x cursor that every new piece is placed from; the start piece uses
        // its own startPosition and does not move this cursor, so the first generated piece lands
        // one gap past x 0.
        landPosition = new Vector3(0, 0, 40);
        startPosition = new Vector3(0, 3, 40);
        GenerateStartPiece();

    }

    /// <summary>
    /// Rolls 1 to 100 (the int overload of Random.Range excludes its upper bound) and spawns a gem
    /// only for 30 to 55, a 26 percent chance.
    /// </summary>
    void GemSpawnAttempt()
    {
        int randomNumber = Random.Range(1, 101);
        // An int draw from 0 to 8 stored as a float, so gems sit at whole-number heights.
        float gemHeight = Random.Range(0, 9);
        if (randomNumber > 29 && randomNumber < 56)
        {
            // Runs before GenerateNewLand adds the gap, so x falls 8 units short of the gap's
            // midpoint; for example, a cursor at 100 and a gap of 120 give 100 + 60 - 8 = 152.
            Vector3 gemSpawnPosition = new Vector3(landPosition.x + gapSize / 2 - 8, gemHeight, 34);
            gem = gemSpawnner.GetGem();
            gem.transform.position = gemSpawnPosition;
            gem.SetActive(true);
        }
    }

    /// <summary>
    /// Clears everything ahead of the player except the anchor, then rebuilds two pieces from the
    /// anchor with gaps stretched by 1.5 to 1.6. Enemies ahead are destroyed even if visible, while
    /// gems ahead are kept whenever a camera can see them.
    /// </summary>
    public void RearrangeLandForDoubleSwing(GameObject anchorPiece)
    {
        gapSizeMultiplier = Random.Range(1.5f, 1.6f);
        // FindGameObjectsWithTag returns only active objects, so pieces already back in the pool
        // are not touched again.
        landPieces = GameObject.FindGameObjectsWithTag("LandPrefab");
        Gems = GameObject.FindGameObjectsWithTag("Gem");
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach(var item in landPieces)//return all land pieces ahead of you to the pool
        {
            if (anchorPiece == item)
                continue;
            if (item.transform.position.x > player.transform.position.x)
                item.SetActive(false);
        }

        foreach (var item in Enemies)//destroy all enemies ahead of you
        {
            // Enemies are destroyed rather than pooled, and the check is only a strict x
            // comparison, so anything level with the player is kept.
            if (item.transform.position.x > player.transform.position.x)
                Destroy(item);
        }
        foreach (var item in Gems)//deactivate all gems ahead of you that are not visible
        {
            // isVisible is true while any camera renders the mesh; each tagged gem is expected to
            // carry a MeshRenderer.
            if (item.transform.position.x > player.transform.position.x && !item.GetComponent<MeshRenderer>().isVisible)
                item.SetActive(false);
        }

        // Only x is reset; y keeps the height of the last generated piece until GenerateNewLand
        // overwrites it.
        landPosition.x = anchorPiece.transform.position.x;
        // Rewinds the "previous category" to the one recorded two generations before the newest
        // piece, so the first rebuilt gap is sized against that category rather than the newest
        // piece's.
        lastChoice = threeChoicesAgo;
        // Two calls place two pieces, each advancing the cursor by its own widened gap.
        GenerateNewLand();
        GenerateNewLand();
    }
    /// <summary>
    /// Same rebuild as the double-swing version but with normal gap widths, and enemies ahead are
    /// destroyed only when no camera can see them.
    /// </summary>
    public void RearrangeLandForSingleSwing(GameObject anchorPiece)
    {
        gapSizeMultiplier = 1f;
        landPieces = GameObject.FindGameObjectsWithTag("LandPrefab");
        Gems = GameObject.FindGameObjectsWithTag("Gem");
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (var item in landPieces)//return all land pieces ahead of you to the pool
        {
            if (anchorPiece == item)
                continue;
            if (item.transform.position.x > player.transform.position.x)
                item.SetActive(false);
        }
        foreach (var item in Enemies)//destroy all enemies ahead of you that are not visible
        {
            if (item.transform.position.x > player.transform.position.x && !item.GetComponent<MeshRenderer>().isVisible)
                Destroy(item);
        }
        foreach (var item in Gems)//deactivate all gems ahead of you that are not visible
        {
            if (item.transform.position.x > player.transform.position.x && !item.GetComponent<MeshRenderer>().isVisible)
                item.SetActive(false);
        }

        landPosition.x = anchorPiece.transform.position.x;
        lastChoice = threeChoicesAgo;
        GenerateNewLand();
        GenerateNewLand();
    }
    /// <summary>
    /// Chooses gapSize from the transition between the previous and current size categories; the
    /// parameters shadow the fields of the same name. Each int range excludes its upper bound, and
    /// the result is multiplied by gapSizeMultiplier. For example, going from 1 to 2 draws 170 to
    /// 189, so a roll of 180 with a multiplier of 1.55 gives a gap of 279. Any pair not listed
    /// leaves gapSize at its previous value.
    /// </summary>
    private void SetGapSize(int currentChoice, int lastChoice)
    {

        // The table is not symmetric: going from 0 to 1 draws 130 to 144, while going from 1 to 0
        // draws 120 to 134.
        if (lastChoice == 0 && currentChoice == 0)
        {
            gapSizeRange = Random.Range(90, 110);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 0 && currentChoice == 1)
        {
            gapSizeRange = Random.Range(130, 145);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 1 && currentChoice == 0)
        {
            gapSizeRange = Random.Range(120, 135);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 1 && currentChoice == 1)
        {
            gapSizeRange = Random.Range(120, 135);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 1 && currentChoice == 2)
        {
            gapSizeRange = Random.Range(170, 190);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 2 && currentChoice == 1)
        {
            gapSizeRange = Random.Range(170, 185);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 2 && currentChoice == 0)
        {
            gapSizeRange = Random.Range(140, 165);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 2 && currentChoice == 2)
        {
            gapSizeRange = Random.Range(195, 215);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
        else if (lastChoice == 0 && currentChoice == 2)
        {
            gapSizeRange = Random.Range(135, 165);
            gapSize = gapSizeRange * gapSizeMultiplier;
        }
    }

    /// <summary>
    /// Takes effect on the next GenerateNewLand call; the string must match one of the six season
    /// names exactly, or generation places nothing.
    /// </summary>
    public void ChangeSeason(string choice)
    {
        season = choice;
    }

    /// <summary>
    /// Draws 1 to 3 and places the matching small summer piece at y 3, with an x offset of -5, -7
    /// or -10 for that piece. It never updates the category or number history, so the first
    /// generated gap treats the previous category as 0.
    /// </summary>
    public void GenerateStartPiece()
    {
        int i;

        i = Random.Range(1, 4);

        switch (i)
        {
            case 1:
                startPosition.x = -5;
                currentLandPiece = poolManager.GetLandPiece("smallsummer1");
                currentLandPiece.transform.position = startPosition;
                currentLandPiece.SetActive(true);
                break;

            case 2:
                startPosition.x = -7;
                currentLandPiece = poolManager.GetLandPiece("smallsummer2");
                currentLandPiece.transform.position = startPosition;
                currentLandPiece.SetActive(true);
                break;

            case 3:
                currentLandPiece = poolManager.GetLandPiece("smallsummer3");
                startPosition.x = -10;
                currentLandPiece.transform.position = startPosition;
                currentLandPiece.SetActive(true);
                break;

        }
    }
    /// <summary>
    /// Places a tutorial prefab at x 155 outside the pool and treats it as a category-2 piece
    /// before generating the next piece past it.
    /// </summary>
    public void GenerateTutorialPiece()
    {
        Instantiate(tutorialPiece, new Vector3(155, 3, 40), Quaternion.identity);
        lastChoice = 2;
        // Moves the cursor by 155 relative to where it is, which matches the tutorial's x only
        // when the cursor is still at 0.
        landPosition.x = landPosition.x + 155;
        GenerateNewLand();
    }
    /// <summary>
    /// For the active season, draws a piece index that differs from the last two, maps it to a size
    /// category, sizes the gap, may spawn a gem, advances the cursor, places the pooled piece and
    /// records the history. The season blocks are separate ifs, but since season is a single value
    /// at most one runs per call.
    /// </summary>
    public void GenerateNewLand()
    {
        if (season == "summer")
        {
            int i;
            // Index 1 to 12 (upper bound exclusive): 1 to 3 map to category 0, 4 to 7 to 1, and 8
            // to 12 to 2.
            i = Random.Range(1, 13);
            // Height is an int from -3 to 2, drawn fresh for every piece.
            landHeight = Random.Range(-3, 3);

            // The reroll excludes the previous two indices, which may come from an earlier season;
            // with few pieces this can force the choice, because when 2 of 3 values are excluded
            // only one remains.
            while (i == lastRandomNumber || i == secondLastRandomNumber)
            {
                i = Random.Range(1, 13);
            }

            if (i <= 3)
            {
                currentChoice = 0;
            }
            else if (i > 3 && i <= 7)
            {
                currentChoice = 1;
            }
            else if (i > 7)
            {
                currentChoice = 2;
            }
            // Has to run before the history shift below so that lastChoice still holds the
            // previous piece's category.
            SetGapSize(currentChoice, lastChoice);
            // Runs before the cursor moves, so the gem is placed relative to the old position.
            GemSpawnAttempt();
            // Worked step: cursor at 300 and a gap of 120 place the piece at x 420, height -3 to
            // 2.
            landPosition.x = landPosition.x + gapSize;
            landPosition.y = landHeight;
            switch (i)
            {
                case 1:
                    currentLandPiece = poolManager.GetLandPiece("smallsummer1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 2:
                    currentLandPiece = poolManager.GetLandPiece("smallsummer2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 3:
                    currentLandPiece = poolManager.GetLandPiece("smallsummer3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 4:
                    currentLandPiece = poolManager.GetLandPiece("medsummer1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 5:
                    currentLandPiece = poolManager.GetLandPiece("medsummer2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 6:
                    currentLandPiece = poolManager.GetLandPiece("medsummer3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 7:
                    currentLandPiece = poolManager.GetLandPiece("medsummer4");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 8:
                    currentLandPiece = poolManager.GetLandPiece("largesummer2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 9:
                    currentLandPiece = poolManager.GetLandPiece("largesummer3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 10:
                    currentLandPiece = poolManager.GetLandPiece("largesummer4");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 11:
                    currentLandPiece = poolManager.GetLandPiece("largesummer5");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 12:
                    currentLandPiece = poolManager.GetLandPiece("largesummer6");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
            }
            // Shifts the history one place, so the next call and the rearrange methods see this
            // piece as the latest.
            threeChoicesAgo = twoChoicesAgo;
            twoChoicesAgo = lastChoice;
            lastChoice = currentChoice;
            secondLastRandomNumber = lastRandomNumber;
            lastRandomNumber = i;
        }
        if (season == "summerfall")
        {
            int i;
            // Index 1 to 4: 1 and 2 map to category 0, 3 to 1, and 4 to 2.
            i = Random.Range(1, 5);
            landHeight = Random.Range(-3, 3);

            while (i == lastRandomNumber || i == secondLastRandomNumber)
            {
                i = Random.Range(1, 5);
            }

            if (i <= 2)
            {
                currentChoice = 0;
            }
            else if (i > 2 && i <= 3)
            {
                currentChoice = 1;
            }
            else if (i > 3)
            {
                currentChoice = 2;
            }
            SetGapSize(currentChoice, lastChoice);
            GemSpawnAttempt();
            landPosition.x = landPosition.x + gapSize;
            landPosition.y = landHeight;
            switch (i)
            {
                case 1:
                    currentLandPiece = poolManager.GetLandPiece("smallsummerfall1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 2:
                    currentLandPiece = poolManager.GetLandPiece("smallsummerfall2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 3:
                    currentLandPiece = poolManager.GetLandPiece("medsummerfall1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 4:
                    currentLandPiece = poolManager.GetLandPiece("largesummerfall1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

            }
            threeChoicesAgo = twoChoicesAgo;
            twoChoicesAgo = lastChoice;
            lastChoice = currentChoice;
            secondLastRandomNumber = lastRandomNumber;
            lastRandomNumber = i;
        }
        if (season == "fall")
        {
            int i;
            // Index 1 to 10 with the same category split as summer: 1 to 3, 4 to 7, and 8 to 10.
            i = Random.Range(1, 11);
            landHeight = Random.Range(-3, 3);

            while (i == lastRandomNumber || i == secondLastRandomNumber)
            {
                i = Random.Range(1, 11);
            }

            if (i <= 3)
            {
                currentChoice = 0;
            }
            else if (i > 3 && i <= 7)
            {
                currentChoice = 1;
            }
            else if (i > 7)
            {
                currentChoice = 2;
            }
            SetGapSize(currentChoice, lastChoice);
            GemSpawnAttempt();
            landPosition.x = landPosition.x + gapSize;
            landPosition.y = landHeight;
            switch (i)
            {
                case 1:
                    currentLandPiece = poolManager.GetLandPiece("smallfall1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 2:
                    currentLandPiece = poolManager.GetLandPiece("smallfall2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 3:
                    currentLandPiece = poolManager.GetLandPiece("smallfall3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 4:
                    currentLandPiece = poolManager.GetLandPiece("medfall1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 5:
                    currentLandPiece = poolManager.GetLandPiece("medfall2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 6:
                    currentLandPiece = poolManager.GetLandPiece("medfall3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 7:
                    currentLandPiece = poolManager.GetLandPiece("fallwild");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 8:
                    currentLandPiece = poolManager.GetLandPiece("largefall1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 9:
                    currentLandPiece = poolManager.GetLandPiece("largefall2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 10:
                    currentLandPiece = poolManager.GetLandPiece("largefall3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
            }
            threeChoicesAgo = twoChoicesAgo;
            twoChoicesAgo = lastChoice;
            lastChoice = currentChoice;
            secondLastRandomNumber = lastRandomNumber;
            lastRandomNumber = i;
        }
        if (season == "fallwinter")
        {
            int i;
            // Index 1 to 4: 1 maps to category 0, 2 to 1, and 3 and 4 to 2.
            i = Random.Range(1, 5);
            landHeight = Random.Range(-3, 3);

            while (i == lastRandomNumber || i == secondLastRandomNumber)
            {
                i = Random.Range(1, 5);
            }

            if (i <= 1)
            {
                currentChoice = 0;
            }
            else if (i > 1 && i <= 2)
            {
                currentChoice = 1;
            }
            else if (i > 2)
            {
                currentChoice = 2;
            }
            SetGapSize(currentChoice, lastChoice);
            GemSpawnAttempt();
            landPosition.x = landPosition.x + gapSize;
            landPosition.y = landHeight;
            switch (i)
            {
                case 1:
                    currentLandPiece = poolManager.GetLandPiece("smallfallwinter1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 2:
                    currentLandPiece = poolManager.GetLandPiece("medfallwinter1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 3:
                    currentLandPiece = poolManager.GetLandPiece("largefallwinter1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 4:
                    currentLandPiece = poolManager.GetLandPiece("largefallwinter2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

            }
            threeChoicesAgo = twoChoicesAgo;
            twoChoicesAgo = lastChoice;
            lastChoice = currentChoice;
            secondLastRandomNumber = lastRandomNumber;
            lastRandomNumber = i;
        }
        if (season == "winter")
        {
            int i;
            // Index 1 to 10, but here 1 to 4 all map to category 0 because the first test is i <=
            // 4; only 5 to 7 become category 1 and 8 to 10 category 2.
            i = Random.Range(1, 11);
            landHeight = Random.Range(-3, 3);

            while (i == lastRandomNumber || i == secondLastRandomNumber)
            {
                i = Random.Range(1, 11);
            }

            if (i <= 4)
            {
                currentChoice = 0;
            }
            else if (i > 3 && i <= 7)
            {
                currentChoice = 1;
            }
            else if (i > 7)
            {
                currentChoice = 2;
            }
            SetGapSize(currentChoice, lastChoice);
            GemSpawnAttempt();
            landPosition.x = landPosition.x + gapSize;
            landPosition.y = landHeight;
            switch (i)
            {
                case 1:
                    currentLandPiece = poolManager.GetLandPiece("smallwinter1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 2:
                    currentLandPiece = poolManager.GetLandPiece("smallwinter2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 3:
                    currentLandPiece = poolManager.GetLandPiece("smallwinter3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 4:
                    currentLandPiece = poolManager.GetLandPiece("winterwild");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 5:
                    currentLandPiece = poolManager.GetLandPiece("medwinter1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 6:
                    currentLandPiece = poolManager.GetLandPiece("medwinter2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 7:
                    currentLandPiece = poolManager.GetLandPiece("medwinter3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 8:
                    currentLandPiece = poolManager.GetLandPiece("largewinter1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 9:
                    currentLandPiece = poolManager.GetLandPiece("largewinter2");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;
                case 10:
                    currentLandPiece = poolManager.GetLandPiece("largewinter3");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

            }
            threeChoicesAgo = twoChoicesAgo;
            twoChoicesAgo = lastChoice;
            lastChoice = currentChoice;
            secondLastRandomNumber = lastRandomNumber;
            lastRandomNumber = i;
        }
        if (season == "wintersummer")
        {
            int i;
            // Only three pieces: 1, 2 and 3 map to categories 0, 1 and 2. Once the last two
            // indices are both in this range, the reroll leaves exactly one choice, so the pieces
            // cycle in a fixed order.
            i = Random.Range(1, 4);
            landHeight = Random.Range(-3, 3);

            while (i == lastRandomNumber || i == secondLastRandomNumber)
            {
                i = Random.Range(1, 4);
            }

            if (i <= 1)
            {
                currentChoice = 0;
            }
            else if (i > 1 && i <= 2)
            {
                currentChoice = 1;
            }
            else if (i > 2)
            {
                currentChoice = 2;
            }
            SetGapSize(currentChoice, lastChoice);
            GemSpawnAttempt();
            landPosition.x = landPosition.x + gapSize;
            landPosition.y = landHeight;
            switch (i)
            {
                case 1:
                    currentLandPiece = poolManager.GetLandPiece("smallwintersummer1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 2:
                    currentLandPiece = poolManager.GetLandPiece("medwintersummer1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

                case 3:
                    currentLandPiece = poolManager.GetLandPiece("largewintersummer1");
                    currentLandPiece.transform.position = landPosition;
                    currentLandPiece.SetActive(true);
                    break;

            }
            threeChoicesAgo = twoChoicesAgo;
            twoChoicesAgo = lastChoice;
            lastChoice = currentChoice;
            secondLastRandomNumber = lastRandomNumber;
            lastRandomNumber = i;

        }
    }
}
