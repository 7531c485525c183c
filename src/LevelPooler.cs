using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps an endless road of pooled city parts along +x. spawnedParts[0] is the oldest part, and the
/// last element is always the anchor for the next part. Parts are never instantiated or destroyed
/// here. They are only activated, moved, parked and deactivated.
/// </summary>
public class LevelPooler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last LevelPooler to wake is the one other scripts reach.
    /// </summary>
    public static LevelPooler instance;

    #region Level Parts
    /// <summary>
    /// Static, so these values outlive a scene object and are shared. passedLevel seeds
    /// currentGameLevel in FlashGameLevels.
    /// </summary>
    public static int currentGameLevel = 1, passedLevel = 1; // Level number (After the level ends it rises)
    public int firstSpawnCount = 2; // The count of the first spawned parts in the level
    public int levelsLenght = 4; // For each "levelLenght" level parts spawned, the level rises and a between-level part spawns
    /// <summary>
    /// This is also the archive size. With 5, a picked part can come back only once five newer
    /// picks have been made.
    /// </summary>
    public int repitaionPermitRate = 5; // How many other parts must be chosen before a used part can be spawned again

    [Space(7)]
    public List<Transform> spawnedParts = new List<Transform>(); // List of all spawned parts (to destroy all parts again if game over-es)

    // Starter Part
    [Space(7)]
    public GameObject starterLevelPart; // The part that activated on the start of the game

    public Vector3 starterPosition; // The position of the starter part

    // Cloud Part
    [Space(7)]
    public GameObject cloudPart; // The first part of a temporary road

    // Tutorial Parts
    [Space(7)]
    public GameObject[] tutorialParts; // The parts of the tutorial part of the game

    [Space(7)]
    public GameObject[] betweenLevelParts;

    // Beginner Parts
    [Space(7)]
    public List<GameObject> beginnerParts;

    public List<GameObject> easyParts; // List of the Easy's
    public List<GameObject> normalParts; // List of the Normal's
    public List<GameObject> hardParts; // List of the Hard's
    public List<GameObject> veryHardParts; // List of the Very Hard's
    /// <summary>
    /// Full copies taken in Awake. Picking removes parts from the live lists, so ResetPartsLists
    /// restores them from these.
    /// </summary>
    private List<GameObject> easyParts_backup; // List of the Easy's
    private List<GameObject> normalParts_backup; // List of the Normal's
    private List<GameObject> hardParts_backup; // List of the Hard's
    private List<GameObject> veryHardParts_backup; // List of the Very Hard's
    private List<GameObject> archivedCityParts = new List<GameObject>(); // Recently used parts waiting to return to their lists
    /// <summary>
    /// Kept index-aligned with archivedCityParts: 1 easy, 2 normal, 3 hard, 4 very hard. Both lists
    /// must always be added to and removed from together.
    /// </summary>
    private List<int> archivedCityPartsCat = new List<int>(); // Difficulty categories of the archived parts
    int spawnedCounter;
    /// <summary>
    /// Picking one category resets the other three, so at most one counter is non-zero and it holds
    /// the length of the current streak.
    /// </summary>
    int easyOvercomeCounter, normalOvercomeCounter, hardOvercomeCounter, veryHardOvercomeConter; // How many parts of each difficulty were chosen in a row

    // Spawn Rates - (1 - 99)
    // Easy's Change
    [Space(7)]
    public int easy_easyChance = 90;

    public int easy_normalChance = 10;

    // Normal's Change
    [Space(7)]
    public int normal_easyChance = 40;

    public int normal_normalChance = 20;
    public int normal_hardChance = 40;

    // Hard's Change
    [Space(7)]
    public int hard_easyChance = 10;

    public int hard_normalChance = 20;
    public int hard_hardChance = 30;
    public int hard_veryHardChance = 40;

    // Very Hard's Change
    [Space(7)]
    public int veryHard_easyChance = 5;

    public int veryHard_normalChance = 10;
    public int veryHard_hardChance = 40;
    public int veryHard_veryHardChance = 45;

    // Behind ocer-came settings
    [Space(7)]
    public int easy_easyMaxOvercome = 4;

    public int easy_normalMaxOvercome = 2;

    // Behind ocer-came settings
    [Space(7)]
    public int normal_easyMaxOvercome = 2;

    public int normal_normalMaxOvercome = 3;
    public int normal_hardMaxOvercome = 2;

    // Behind ocer-came settings
    [Space(7)]
    public int hard_easyMaxOvercome = 2;

    public int hard_normalMaxOvercome = 2;
    public int hard_hardMaxOvercome = 3;
    public int hard_veryHardMaxOvercome = 1;

    // Behind ocer-came settings
    [Space(7)]
    public int veryHard_easyMaxOvercome = 2;

    public int veryHard_normalMaxOvercome = 3;
    public int veryHard_hardMaxOvercome = 4;
    public int veryHard_veryHardMaxOvercome = 2;

    /// <summary>
    /// The front part is recycled once its x drops to or below this. It is recomputed from the
    /// front part's width after every change to spawnedParts[0].
    /// </summary>
    float deathPoint_x; // spaenedParts[0] should be died and reverted immediately after this spot
    Vector3 spawnPosition = Vector3.zero; // To help while creating new parts
    int chance; // Randomly selected chance value with respect to spawn rates
    GameObject choosedLevelPart; // The pooled part to enter into the pool
    public static int CurrentTutPartNumber { get { return currentTutPartNumber; } }
    static int currentTutPartNumber;
    #endregion

    void Awake()
    {
        instance = this;
        // Must run before any pick, since each pick removes parts from the live lists.
        easyParts_backup = new List<GameObject>(easyParts);
        normalParts_backup = new List<GameObject>(normalParts);
        hardParts_backup = new List<GameObject>(hardParts);
        veryHardParts_backup = new List<GameObject>(veryHardParts);
    }

    void FixedUpdate()
    {
        // If the last part in the "spawnedParts" is out of frustum limits
        if (spawnedParts.Count > 0)
        {
            // Example: a front part 40 wide gives deathPoint_x = -40 - 6 = -46, so it goes once
            // its x reaches -46.
            if (spawnedParts[0].position.x <= deathPoint_x)
            {
                // Between-level and starter parts are matched by name. They are removed without a
                // replacement, so the road gets one part shorter each time one of them expires.
                if (!spawnedParts[0].gameObject.name.Contains("city_BetweenLevels") && !spawnedParts[0].gameObject.name.Contains("city_starterPart"))
                    SpawnNewPart(); // Spawn a new part and revert the expired one
                else
                {
                    RevertExpiredPart();
                    // The new front part sets the next recycle threshold.
                    float extra_distance = spawnedParts[0].transform.GetComponent<City_Part_Boundry>().width;
                    deathPoint_x = -extra_distance - 6.0f;
                }
            }
        }
    }

    public void SpawnNewPart()
    {
        // Picking comes first and removes the part from its list. RevertExpiredPart removes only
        // spawnedParts[0], and SpawnPart anchors on the last element, so reverting before spawning
        // does not shift where the new part goes.
        ChooseLevelPart(); // To Decide'In which Level Part will be spawn
        RevertExpiredPart();
        SpawnPart();
        // Tutorial parts do not count toward levels, so no level rise or between-level part
        // happens during the tutorial.
        if (GameController.gameState != GameState.Tutorial)
        {
            spawnedCounter++;
            // With levelsLenght 4, the 4th, 8th, 12th... counted parts raise the level and are
            // followed by a between-level part.
            if (spawnedCounter % levelsLenght == 0)
            {
                currentGameLevel++;
                SpawnBetweenLevelPart();
            }
        }
        // Recomputed after the revert, because spawnedParts[0] is now a different part.
        float extra_distance = spawnedParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = -extra_distance - 6.0f;
    }

    #region ResetGamelevels

    // Activates the first 2 level parts and starts the game
    public void ResetGameLevels()
    {
        // Counters and state are reset first, so the first pick below uses the Beginner branch.
        ResetSpawnerVariables();
        RevertSpawnedParts();
        // The archive must be emptied before the lists are rebuilt. Otherwise archived parts would
        // later be added back on top of the restored lists and appear twice.
        ResetArchievedParts();
        ResetPartsLists();

        #region Activation Of The First Level
        starterLevelPart.SetActive(true);
        starterLevelPart.transform.position = starterPosition;
        starterLevelPart.transform.SendMessage("SetMissionsText", SendMessageOptions.DontRequireReceiver);
        // The starter part must be in the list before SpawnPart, which reads the last element for
        // its position.
        spawnedParts.Add(starterLevelPart.transform); // Log the part into the "spawnedParts"
        for (int i = 0; i < firstSpawnCount; i++)
        {
            ChooseLevelPart(); // Choose the level parts from the pool at ones below
            SpawnPart();
            // Only the first pick comes from beginnerParts. Every later pick uses the Easy rates.
            if (GameController.gameState == GameState.Beginner)
                GameController.gameState = GameState.Easy;
            spawnedCounter++;
            if (spawnedCounter % levelsLenght == 0)
            {
                currentGameLevel++;
                SpawnBetweenLevelPart();
            }
        }
        float extra_distance = spawnedParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = -extra_distance - 6.0f;
        #endregion

        // Frees assets left unreferenced by the previous run.
        Resources.UnloadUnusedAssets();
    }

    // Activates the tutorial level parts and starts the toturial
    public void StartWithTutorial()
    {
        RevertSpawnedParts();
        tutorialParts[0].SetActive(true);
        tutorialParts[0].transform.position = starterPosition;
        // Index 0 is always the opening tutorial part. ChooseLevelPart continues from index 1.
        spawnedParts.Add(tutorialParts[0].transform);
        currentTutPartNumber = 1;

        for (int i = 0; i < firstSpawnCount; i++)
        {
            ChooseLevelPart();
            SpawnPart();
        }
        float extra_distance = spawnedParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = -extra_distance - 6.0f;
    }

    // Generate a temporary road
    public void FlashGameLevels()
    {
        #region Activation Of The First Level
        RevertSpawnedParts();

        cloudPart.transform.position = starterPosition;
        cloudPart.SetActive(true);
        spawnedParts.Add(cloudPart.transform); // Log the part into the "spawnedParts"

        currentGameLevel = passedLevel; // To open background parts after level 25
        // Puts the counter on a level boundary. Example: passedLevel 3 and levelsLenght 4 give 12,
        // so the next between-level part comes after 4 more parts.
        spawnedCounter = passedLevel * levelsLenght;

        // Starts at 1, so this spawns one part fewer than firstSpawnCount.
        for (int i = 1; i < firstSpawnCount; i++)
        {
            ChooseLevelPart(); // Choose the level parts from the pool at ones below
            SpawnPart();
            spawnedCounter++;
            if (GameController.gameState == GameState.Beginner)
                GameController.gameState = GameState.Easy;
            if (spawnedCounter % levelsLenght == 0)
            {
                currentGameLevel++;
                SpawnBetweenLevelPart();
            }
        }
        float extra_distance = spawnedParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = -extra_distance - 6.0f;
        #endregion
    }
    #endregion

    public void ResetTutorial(int tutorialLevel)
    {
        RevertSpawnedParts();
        // Clamps into 1..Length-1. Example: with 5 tutorial parts, level 9 gives 4 and level 0
        // gives 1. Index 0 is never used here because it is the opening part.
        int tut_number = Mathf.Min(tutorialParts.Length - 1, tutorialLevel);
        currentTutPartNumber = Mathf.Max(1, tut_number);

        tutorialParts[0].SetActive(true);
        tutorialParts[0].transform.position = starterPosition;
        spawnedParts.Add(tutorialParts[0].transform);

        for (int i = 0; i < firstSpawnCount; i++)
        {
            ChooseLevelPart();
            SpawnPart();
        }
        float extra_distance = spawnedParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = -extra_distance - 6.0f;
    }

    #region GameOver Procces
    // Reverts all spawned parts on game over state
    public void RevertSpawnedParts()
    {
        for (int i = 0; i < spawnedParts.Count; i++)
        {
            spawnedParts[i].SendMessage("UnSetSlowMotionToMyCars", SendMessageOptions.DontRequireReceiver); // Slow-motion's turn out
            // Parked far off the road before deactivating, so a later SetActive(true) never shows
            // it at its old spot.
            spawnedParts[i].position = new Vector3(1000, 1000, 0);
            spawnedParts[i].SendMessage("ResetCityPart", SendMessageOptions.DontRequireReceiver); // If started the game with tutorial (clears tutorial parts)
            spawnedParts[i].gameObject.SetActive(false);
        }
        // Cleared only after the loop, so the indices stay valid while iterating.
        spawnedParts.Clear();
    }

    void ResetSpawnerVariables()
    {
        // Beginner makes the next pick come from beginnerParts.
        GameController.gameState = GameState.Beginner;
        easyOvercomeCounter = 0;
        normalOvercomeCounter = 0;
        hardOvercomeCounter = 0;
        veryHardOvercomeConter = 0;
        currentGameLevel = 1;
        spawnedCounter = 0;
    }

    void ResetPartsLists()
    {
        // New lists are made, so later removals never touch the backups.
        easyParts = new List<GameObject>(easyParts_backup);
        normalParts = new List<GameObject>(normalParts_backup);
        hardParts = new List<GameObject>(hardParts_backup);
        veryHardParts = new List<GameObject>(veryHardParts_backup);
    }
    #endregion

    // Adds the availabe parts into the pool and chooses one of them according to the respective difficulties changes
    void ChooseLevelPart()
    {
        if (GameController.gameState == GameState.Tutorial) // If it is the Tutorial (or has been started by tutorial)
        {   // Enter the tutorial by each subsequent spawned road until the last tutorial road has been spawned
            // Tutorial parts are handed out in order from index 1. After the last one, picks fall
            // back to the easy/normal rates.
            if (currentTutPartNumber <= tutorialParts.Length - 1)
            {
                choosedLevelPart = tutorialParts[currentTutPartNumber];
                currentTutPartNumber++;
            }
            else
            {
                // Random.Range with ints excludes the max. With the defaults 90 + 10, chance is
                // 0..99: 0..89 picks easy and 90..99 picks normal.
                chance = Random.Range(0, easy_easyChance + easy_normalChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < easy_easyChance)
                {
                    ChooseOfEasy();
                }
                else if (chance >= easy_easyChance && chance < easy_easyChance + easy_normalChance)
                {
                    ChooseOfNormal();
                }
            }
        }
        if (GameController.gameState == GameState.Beginner)
        {
            // Beginner parts are not archived or removed, so the same one can be picked again.
            choosedLevelPart = beginnerParts[Random.Range(0, beginnerParts.Count)];
        }
        else if (GameController.gameState == GameState.Easy)
        {
            // Streak limits override the rates. With easy_easyMaxOvercome 4, the 5th pick in a row
            // is forced to be normal.
            if (easyOvercomeCounter >= easy_easyMaxOvercome)
            {
                ChooseOfNormal();
            }
            else if (normalOvercomeCounter >= easy_normalMaxOvercome)
            {
                ChooseOfEasy();
            }
            else
            {
                chance = Random.Range(0, easy_easyChance + easy_normalChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < easy_easyChance)
                    ChooseOfEasy();
                else if (chance >= easy_easyChance && chance < easy_easyChance + easy_normalChance)
                    ChooseOfNormal();
            }
        }
        else if (GameController.gameState == GameState.Normal)
        {
            if (easyOvercomeCounter >= normal_easyMaxOvercome)
            {
                chance = Random.Range(0, normal_normalChance + normal_hardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < normal_normalChance)
                    ChooseOfNormal();
                else if (chance >= normal_normalChance && chance < normal_normalChance + normal_hardChance)
                    ChooseOfHard();
            }
            else if (normalOvercomeCounter >= normal_normalMaxOvercome)
            {
                chance = Random.Range(0, normal_easyChance + normal_hardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < normal_easyChance)
                    ChooseOfEasy();
                else if (chance >= normal_easyChance && chance < normal_easyChance + normal_hardChance)
                    ChooseOfHard();
            }
            else if (hardOvercomeCounter >= normal_hardMaxOvercome)
            {
                chance = Random.Range(0, normal_normalChance + normal_easyChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < normal_easyChance)
                    ChooseOfEasy();
                else if (chance >= normal_easyChance && chance < normal_easyChance + normal_normalChance)
                    ChooseOfNormal();
            }
            else
            {
                chance = Random.Range(0, normal_easyChance + normal_normalChance + normal_hardChance);
                if (chance < normal_easyChance)
                    ChooseOfEasy();
                else if (chance >= normal_easyChance && chance < normal_easyChance + normal_normalChance)
                    ChooseOfNormal();
                else if (chance >= normal_easyChance + normal_normalChance && chance < normal_easyChance + normal_normalChance + normal_hardChance)
                    ChooseOfHard();
            }
        }
        else if (GameController.gameState == GameState.Hard)
        {
            if (easyOvercomeCounter >= hard_easyMaxOvercome)
            {
                // With one category blocked, the draw covers only the remaining rates. Defaults 20
                // + 30 + 40 give 0..89: 0..19 normal, 20..49 hard, 50..89 very hard.
                chance = Random.Range(0, hard_normalChance + hard_hardChance + hard_veryHardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < hard_normalChance)
                    ChooseOfNormal();
                else if (chance >= hard_normalChance && chance < hard_normalChance + hard_hardChance)
                    ChooseOfHard();
                else if (chance >= hard_normalChance + hard_hardChance && chance < hard_normalChance + hard_hardChance + hard_veryHardChance)
                    ChooseOfVeryHard();
            }
            else if (normalOvercomeCounter >= hard_normalMaxOvercome)
            {
                chance = Random.Range(0, hard_easyChance + hard_hardChance + hard_veryHardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < hard_easyChance)
                    ChooseOfEasy();
                else if (chance >= hard_easyChance && chance < hard_easyChance + hard_hardChance)
                    ChooseOfHard();
                else if (chance >= hard_easyChance + hard_hardChance && chance < hard_easyChance + hard_hardChance + hard_veryHardChance)
                    ChooseOfVeryHard();
            }
            else if (hardOvercomeCounter >= hard_hardMaxOvercome)
            {
                chance = Random.Range(0, hard_easyChance + hard_normalChance + hard_veryHardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < hard_easyChance)
                    ChooseOfEasy();
                else if (chance >= hard_easyChance && chance < hard_easyChance + hard_normalChance)
                    ChooseOfNormal();
                else if (chance >= hard_easyChance + hard_normalChance && chance < hard_easyChance + hard_normalChance + hard_veryHardChance)
                    ChooseOfVeryHard();
            }
            else if (veryHardOvercomeConter >= hard_veryHardMaxOvercome)
            {
                chance = Random.Range(0, hard_easyChance + hard_normalChance + hard_hardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < hard_easyChance)
                    ChooseOfEasy();
                else if (chance >= hard_easyChance && chance < hard_easyChance + hard_normalChance)
                    ChooseOfNormal();
                else if (chance >= hard_easyChance + hard_normalChance && chance < hard_easyChance + hard_normalChance + hard_hardChance)
                    ChooseOfHard();
            }
            else
            {
                // Defaults 10 + 20 + 30 + 40 = 100: 0..9 easy, 10..29 normal, 30..59 hard, 60..99
                // very hard.
                chance = Random.Range(0, hard_easyChance + hard_normalChance + hard_hardChance + hard_veryHardChance);  // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < hard_easyChance)
                    ChooseOfEasy();
                else if (chance >= hard_easyChance && chance < hard_easyChance + hard_normalChance)
                    ChooseOfNormal();
                else if (chance >= hard_easyChance + hard_normalChance && chance < hard_easyChance + hard_normalChance + hard_hardChance)
                    ChooseOfHard();
                else if (chance >= hard_easyChance + hard_normalChance + hard_hardChance && chance < hard_easyChance + hard_normalChance + hard_hardChance + hard_veryHardChance)
                    ChooseOfVeryHard();
            }
        }
        else if (GameController.gameState == GameState.VeryHard)
        {
            if (easyOvercomeCounter >= veryHard_easyMaxOvercome)
            {
                chance = Random.Range(0, veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < veryHard_normalChance)
                    ChooseOfNormal();
                else if (chance >= veryHard_normalChance && chance < veryHard_normalChance + veryHard_hardChance)
                    ChooseOfHard();
                else if (chance >= veryHard_normalChance + veryHard_hardChance && chance < veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance)
                    ChooseOfVeryHard();
            }
            else if (normalOvercomeCounter >= veryHard_normalMaxOvercome)
            {
                chance = Random.Range(0, veryHard_easyChance + veryHard_hardChance + veryHard_veryHardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < veryHard_easyChance)
                    ChooseOfEasy();
                else if (chance >= veryHard_easyChance && chance < veryHard_easyChance + veryHard_hardChance)
                    ChooseOfHard();
                else if (chance >= veryHard_easyChance + veryHard_hardChance && chance < veryHard_easyChance + veryHard_hardChance + veryHard_veryHardChance)
                    ChooseOfVeryHard();
            }
            else if (hardOvercomeCounter >= veryHard_hardMaxOvercome)
            {
                chance = Random.Range(0, veryHard_easyChance + veryHard_normalChance + veryHard_veryHardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < veryHard_easyChance)
                    ChooseOfEasy();
                else if (chance >= veryHard_easyChance && chance < veryHard_easyChance + veryHard_normalChance)
                    ChooseOfNormal();
                else if (chance >= veryHard_easyChance + veryHard_normalChance && chance < veryHard_easyChance + veryHard_normalChance + veryHard_veryHardChance)
                    ChooseOfVeryHard();
            }
            else if (veryHardOvercomeConter >= veryHard_veryHardMaxOvercome)
            {
                chance = Random.Range(0, veryHard_easyChance + veryHard_normalChance + veryHard_hardChance); // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < veryHard_easyChance)
                    ChooseOfEasy();
                else if (chance >= veryHard_easyChance && chance < veryHard_easyChance + veryHard_normalChance)
                    ChooseOfNormal();
                else if (chance >= veryHard_easyChance + veryHard_normalChance && chance < veryHard_easyChance + veryHard_normalChance + veryHard_hardChance)
                    ChooseOfHard();
            }
            else
            {
                // Defaults 5 + 10 + 40 + 45 = 100: 0..4 easy, 5..14 normal, 15..54 hard, 55..99
                // very hard.
                chance = Random.Range(0, veryHard_easyChance + veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance);  // Chance of spawning an "easy" road in "easy1" difficulty
                if (chance < veryHard_easyChance)
                    ChooseOfEasy();
                else if (chance >= veryHard_easyChance && chance < veryHard_easyChance + veryHard_normalChance)
                    ChooseOfNormal();
                else if (chance >= veryHard_easyChance + veryHard_normalChance && chance < veryHard_easyChance + veryHard_normalChance + veryHard_hardChance)
                    ChooseOfHard();
                else if (chance >= veryHard_easyChance + veryHard_normalChance + veryHard_hardChance && chance < veryHard_easyChance + veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance)
                    ChooseOfVeryHard();
            }
        }
        // Picks again whenever no branch set a part.
        if (choosedLevelPart == null)
            ChooseLevelPart();
    }

    void ChooseOfEasy()
    {
        choosedLevelPart = null;
        // The int Random.Range excludes the max, so any index in the list can come out. The list
        // needs at least one part left while the archive holds its share.
        choosedLevelPart = easyParts[Random.Range(0, easyParts.Count)];
        if (choosedLevelPart != null)
        {
            easyOvercomeCounter++;
            normalOvercomeCounter = 0;
            hardOvercomeCounter = 0;
            veryHardOvercomeConter = 0;
            ArchiveCiyParts(choosedLevelPart, 1);
            // Removed until ArchiveCiyParts returns it, which keeps a part from repeating too
            // soon.
            easyParts.Remove(choosedLevelPart); // Reduce the frequency of road to an acceptable rate during the game
        }
    }

    void ChooseOfNormal()
    {
        choosedLevelPart = null;
        choosedLevelPart = normalParts[Random.Range(0, normalParts.Count)];
        if (choosedLevelPart != null)
        {
            normalOvercomeCounter++;
            easyOvercomeCounter = 0;
            hardOvercomeCounter = 0;
            veryHardOvercomeConter = 0;
            ArchiveCiyParts(choosedLevelPart, 2);
            normalParts.Remove(choosedLevelPart); // Reduce the frequency of road to an acceptable rate during the game
        }
    }

    void ChooseOfHard()
    {
        choosedLevelPart = null;
        choosedLevelPart = hardParts[Random.Range(0, hardParts.Count)];
        if (choosedLevelPart != null)
        {
            hardOvercomeCounter++;
            easyOvercomeCounter = 0;
            normalOvercomeCounter = 0;
            veryHardOvercomeConter = 0;
            ArchiveCiyParts(choosedLevelPart, 3);
            hardParts.Remove(choosedLevelPart); // Reduce the frequency of road to an acceptable rate during the game
        }
    }

    void ChooseOfVeryHard()
    {
        choosedLevelPart = null;
        choosedLevelPart = veryHardParts[Random.Range(0, veryHardParts.Count)];
        if (choosedLevelPart != null)
        {
            veryHardOvercomeConter++;
            easyOvercomeCounter = 0;
            normalOvercomeCounter = 0;
            hardOvercomeCounter = 0;
            ArchiveCiyParts(choosedLevelPart, 4);
            veryHardParts.Remove(choosedLevelPart); // Reduce the frequency of road to an acceptable rate during the game
        }
    }

    // Wait for definite amount of parts to pass so that not to spawn same city parts in a oortion of time
    void ArchiveCiyParts(GameObject cityPart, int category)
    {
        // Each call adds one part and returns at most one, so after warm-up the archive size stays
        // at repitaionPermitRate.
        archivedCityParts.Add(cityPart);
        archivedCityPartsCat.Add(category);

        // Example: with repitaionPermitRate 5, the 6th pick sends the oldest archived part back to
        // the list of its own category.
        if (archivedCityParts.Count > repitaionPermitRate)
        {
            int category_value = archivedCityPartsCat[0];
            GameObject add_city_part = archivedCityParts[0];
            archivedCityParts.RemoveAt(0);
            archivedCityPartsCat.RemoveAt(0);
            // Any category other than 1..4 would drop the part from every list.
            switch (category_value)
            {
                case 1:
                    easyParts.Add(add_city_part);
                    break;
                case 2:
                    normalParts.Add(add_city_part);
                    break;
                case 3:
                    hardParts.Add(add_city_part);
                    break;
                case 4:
                    veryHardParts.Add(add_city_part);
                    break;
            }
        }
    }

    // Clears all archieves
    void ResetArchievedParts()
    {
        archivedCityParts.Clear();
        archivedCityPartsCat.Clear();
    }

    // Sets the pooled spawn to the end of the pathway
    void SpawnPart()
    {
        float new_pos_x, current_width, prev_width;
        // Positions are part centres, so neighbours sit half a width each away. Example: previous
        // part at x 20 with width 40 and new width 30 gives 20 + 20 + 15 = 55.
        current_width = choosedLevelPart.transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        prev_width = spawnedParts[spawnedParts.Count - 1].transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        new_pos_x = spawnedParts[spawnedParts.Count - 1].transform.position.x + current_width + prev_width;
        // y and z are copied from the previous part, so the whole road stays on one line along x.
        float new_pos_y = spawnedParts[spawnedParts.Count - 1].transform.position.y;
        float new_pos_z = spawnedParts[spawnedParts.Count - 1].transform.position.z;
        spawnPosition = new Vector3(new_pos_x, new_pos_y, new_pos_z);
        choosedLevelPart.SetActive(true);
        choosedLevelPart.transform.position = spawnPosition;
        spawnedParts.Add(choosedLevelPart.transform);
        // Sent after SetActive(true), since SendMessage reaches only components on an active
        // object.
        choosedLevelPart.transform.SendMessage("InitPassengers", SendMessageOptions.DontRequireReceiver);
        // A part spawned during slow motion must be given it too, to match the parts already on
        // the road.
        if (ExtraPowers.SlowMotion)
            choosedLevelPart.transform.SendMessage("SetSlowMotionToMyCars", SendMessageOptions.DontRequireReceiver);
    }

    void SpawnBetweenLevelPart()
    {
        // Uses the first inactive between-level part. If all are active, the loop ends on the last
        // one. The starter part remains only when the array is empty.
        GameObject part = starterLevelPart;
        for (int i = 0; i < betweenLevelParts.Length; i++)
        {
            part = betweenLevelParts[i];
            if (!part.activeSelf)
                break;
        }

        float current_width = part.transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        float prev_width = spawnedParts[spawnedParts.Count - 1].transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        float new_pos_x = spawnedParts[spawnedParts.Count - 1].transform.position.x + current_width + prev_width;
        float new_pos_y = spawnedParts[spawnedParts.Count - 1].transform.position.y;
        float new_pos_z = spawnedParts[spawnedParts.Count - 1].transform.position.z;

        spawnPosition = new Vector3(new_pos_x, new_pos_y, new_pos_z);
        part.SetActive(true);
        part.transform.position = spawnPosition;
        // Sent after activation, once currentGameLevel has already been raised by the caller.
        part.SendMessage("SetMyLevelNumber", SendMessageOptions.DontRequireReceiver);
        spawnedParts.Add(part.transform); // Log the part into the "spawnedParts"
    }

    // Revert the expired part
    void RevertExpiredPart()
    {
        // Slow motion is cleared before parking, while the part is still active and can receive
        // the message.
        if (ExtraPowers.SlowMotion)
            spawnedParts[0].SendMessage("UnSetSlowMotionToMyCars", SendMessageOptions.DontRequireReceiver); // Slow-motion's turn out
        spawnedParts[0].SendMessage("ResetCityPart", SendMessageOptions.DontRequireReceiver);
        spawnedParts[0].position = new Vector3(1000, 1000, 0);
        spawnedParts[0].gameObject.SetActive(false);
        // Removed last, because every step above refers to spawnedParts[0].
        spawnedParts.RemoveAt(0);
    }
}
