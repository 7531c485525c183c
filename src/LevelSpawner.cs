/*
 * Keeps an endless row of city parts. existParts is ordered left to right: index 0 is the oldest
 * part, and new parts attach after the last entry. FixedUpdate watches the leftmost part and, once
 * it passes deathPoint_x, removes it and usually spawns a replacement through SpawnNewPart.
 * Regular picks go through ChooseLevelPart, which rolls a difficulty category by weights tied to
 * GameController.gameState, caps streaks of one category, and takes the pick out of its pool until
 * ArchiveCiyParts returns it. Every levelsLenght spawns, the level rises and a between-levels part
 * is appended. ResetGameLevels and FlashGameLevels rebuild the row from nothing.
 */
using Soldarix.Encryption;
using System.Collections.Generic;
using UnityEngine;

public class LevelSpawner : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 and rises by one each time spawnedCounter reaches a multiple of levelsLenght. It
    /// is static, so it can be read without a spawner reference.
    /// </summary>
    public static int currentGameLevel = 1;

    /// <summary>
    /// The level FlashGameLevels restarts from; it also sets spawnedCounter to passedLevel *
    /// levelsLenght there.
    /// </summary>
    public static int passedLevel = 1;

    /// <summary>
    /// Set in Awake; with several spawners, the last one to wake is kept.
    /// </summary>
    public static LevelSpawner instance;

    [Space(7)]
    public List<Transform> existParts;

    [Space(7)]
    public GameObject starterLevelPart;

    /// <summary>
    /// Where the starter or cloud part is placed when the row is rebuilt; every later part is
    /// placed relative to the part before it.
    /// </summary>
    public Vector3 starterPosition;

    [Space(7)]
    public GameObject cloudPart;

    /// <summary>
    /// One is drawn uniformly each time a level ends, and these are never removed from the array or
    /// archived.
    /// </summary>
    [Space(7)]
    public GameObject[] betweenLevelParts;

    /// <summary>
    /// beginnerParts is drawn without removal. The other four pools lose each pick until
    /// ArchiveCiyParts returns it, so their contents change at run time.
    /// </summary>
    [Space(7)]
    public List<GameObject> beginnerParts;

    public List<GameObject> easyParts;

    public List<GameObject> normalParts;

    public List<GameObject> hardParts;

    public List<GameObject> veryHardParts;

    int spawnedCounter = 0;

    /// <summary>
    /// The number of parts spawned after the starter part by ResetGameLevels; FlashGameLevels
    /// spawns one fewer after the cloud part.
    /// </summary>
    public int firstSpawnCount = 2;

    /// <summary>
    /// Regular parts per level. It is used as a modulus, so it must not be zero.
    /// </summary>
    public int levelsLenght = 4;

    /// <summary>
    /// Chance values are relative weights, not percentages. Each roll draws an integer from 0 up
    /// to, but excluding, the sum of the weights in play, so they need not add up to 100.
    /// </summary>
    [Space(7)]

    public int easy_easyChance = 90;
    public int easy_normalChance = 10;

    [Space(7)]

    public int normal_easyChance = 40;
    public int normal_normalChance = 20;
    public int normal_hardChance = 40;

    [Space(7)]

    public int hard_easyChance = 10;
    public int hard_normalChance = 20;
    public int hard_hardChance = 30;
    public int hard_veryHardChance = 40;

    [Space(7)]

    public int veryHard_easyChance = 5;
    public int veryHard_normalChance = 10;
    public int veryHard_hardChance = 40;
    public int veryHard_veryHardChance = 45;

    /// <summary>
    /// The archive size at which the oldest pick returns to its pool. With 5, a part picked now is
    /// unavailable for the next four regular picks and can be drawn again from the fifth pick after
    /// it.
    /// </summary>
    public int repitaionPermitRate = 5;

    /// <summary>
    /// MaxOvercome values cap the number of consecutive picks of one category in a given state.
    /// Once a run reaches its cap, that category is left out of the next roll.
    /// </summary>
    [Space(7)]

    public int easy_easyMaxOvercome = 4;
    public int easy_normalMaxOvercome = 2;

    [Space(7)]

    public int normal_easyMaxOvercome = 2;
    public int normal_normalMaxOvercome = 3;
    public int normal_hardMaxOvercome = 2;

    [Space(7)]

    public int hard_easyMaxOvercome = 2;
    public int hard_normalMaxOvercome = 2;
    public int hard_hardMaxOvercome = 3;
    public int hard_veryHardMaxOvercome = 1;

    [Space(7)]

    public int veryHard_easyMaxOvercome = 2;
    public int veryHard_normalMaxOvercome = 3;
    public int veryHard_hardMaxOvercome = 4;
    public int veryHard_veryHardMaxOvercome = 2;

    /// <summary>
    /// Run lengths of consecutive picks per category. Each ChooseOf method raises its own counter
    /// and zeroes the other three, so at most one is nonzero.
    /// </summary>
    int easyOvercomeCounter = 0;

    int normalOvercomeCounter = 0;

    int hardOvercomeCounter = 0;

    int veryHardOvercomeConter = 0;

    int chance;

    /// <summary>
    /// The x at which the leftmost part counts as expired: minus its full boundary width, minus 6.
    /// It stays 0 until a rebuild or a spawn sets it.
    /// </summary>
    float deathPoint_x;

    /// <summary>
    /// Recently picked prefabs and their category codes (1 easy to 4 very hard), kept in step so
    /// that one index describes one pick.
    /// </summary>
    List<GameObject> archivedCityParts = new List<GameObject>();

    List<int> archivedCityPartsCat = new List<int>();

    private Vector3 spawnPosition = Vector3.zero;

    /// <summary>
    /// The prefab chosen by the last ChooseLevelPart call; SpawnPart instantiates it.
    /// </summary>
    private GameObject choosedLevelPart;

    void Awake()
    {
        instance = this;
    }

    void FixedUpdate()
    {
        if (existParts.Count > 0)
        {
            // Only the leftmost part is checked on each physics step, so at most one part expires
            // per step.
            if (existParts[0].position.x <= deathPoint_x)
            {
                // Instances carry their prefab name plus a clone suffix, so Contains still matches
                // them. Starter and between-levels parts are only removed here. SpawnNewPart
                // removes one part and adds one, or two at a level boundary, so dropping the extra
                // part without a replacement keeps the row length steady.
                if (!existParts[0].gameObject.name.Contains("city_BetweenLevels")
                    && !existParts[0].gameObject.name.Contains("city_starterPart"))
                {
                    SpawnNewPart();
                }
                else
                {
                    DeleteExpiredPart();

                    var width = existParts[0].transform.GetComponent<City_Part_Boundry>().width;
                    // Example: a leftmost part of width 20 puts the cut-off at -26.
                    deathPoint_x = (width * -1) - 6;
                }
            }
        }
    }

    public void SpawnNewPart()
    {
        // The leftmost part is deleted before SpawnPart runs, but SpawnPart attaches to the last
        // entry. Placement is therefore unaffected as long as at least two parts exist.
        ChooseLevelPart();

        DeleteExpiredPart();

        SpawnPart();

        spawnedCounter++;
        // With levelsLenght 4, the 4th, 8th and 12th regular spawns each raise the level and add a
        // between-levels part right after them.
        if (spawnedCounter % levelsLenght == 0)
        {
            currentGameLevel++;

            SpawnBetweenLevelPart();
        }

        var width = existParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = (width * -1) - 6;
    }

    public void ResetGameLevels()
    {
        // Order matters here. The state returns to Beginner and the counters reset before any part
        // is chosen. The old row is cleared so the starter part becomes both the first and the
        // last entry.
        ResetSpawnerVariables();
        DestroyExistParts();

        var starterPart = Instantiate(starterLevelPart, starterPosition, Quaternion.identity);
        existParts.Add(starterPart.transform);

        for (int i = 0; i < firstSpawnCount; i++)
        {
            ChooseLevelPart();
            SpawnPart();
            spawnedCounter++;

            // Only the first part of a fresh run comes from beginnerParts; the state switches to
            // Easy straight after it.
            if (GameController.gameState == GameState.Beginner)
            {
                GameController.gameState = GameState.Easy;
            }

            if (spawnedCounter % levelsLenght == 0)
            {
                currentGameLevel++;

                SpawnBetweenLevelPart();
            }
        }

        var width = existParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = (width * -1) - 6;

        // Asks Unity to unload assets that are no longer referenced.
        Resources.UnloadUnusedAssets();
    }

    public void FlashGameLevels()
    {
        DestroyExistParts();

        // The cloud part takes the starter part's place as the leftmost entry.
        var myCloud = Instantiate(cloudPart, starterPosition, Quaternion.identity);
        existParts.Add(myCloud.transform);

        currentGameLevel = passedLevel;
        // Example: passedLevel 3 and levelsLenght 4 give 12, so the next boundary comes at the
        // 16th spawn, four regular parts later.
        spawnedCounter = passedLevel * levelsLenght;
        // The loop starts at 1, so with firstSpawnCount 2 only one regular part follows the cloud
        // part. gameState is left as it is, except that Beginner is moved to Easy.
        for (int i = 1; i < firstSpawnCount; i++)
        {
            ChooseLevelPart();
            SpawnPart();
            spawnedCounter++;

            if (GameController.gameState == GameState.Beginner)
            {
                GameController.gameState = GameState.Easy;
            }

            if (spawnedCounter % levelsLenght == 0)
            {
                currentGameLevel++;

                SpawnBetweenLevelPart();
            }
        }

        var width = existParts[0].transform.GetComponent<City_Part_Boundry>().width;
        deathPoint_x = (width * -1) - 6;
    }

    public void DestroyExistParts()
    {
        for (int i = 0; i < existParts.Count; i++)
        {
            // Destroy takes effect at the end of the frame, while the list is cleared at once so
            // no later code reads these entries.
            Destroy(existParts[i].gameObject);
        }
        existParts.Clear();
    }

    void ResetSpawnerVariables()
    {
        GameController.gameState = GameState.Beginner;
        currentGameLevel = 1;
        spawnedCounter = 0;
    }

    void ChooseLevelPart()
    {
        // Beginner state: a uniform pick with no removal, counters or archiving.
        if (GameController.gameState == GameState.Beginner)
        {
            choosedLevelPart = beginnerParts[Random.Range(0, beginnerParts.Count)];
        }

        else if (GameController.gameState == GameState.Easy)
        {
            // Caps are checked in order, and the first one reached decides the pick; if none is
            // reached, the full weighted roll runs.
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
                // Example with weights 90 and 10: the roll is 0 to 99, where 0-89 chooses easy and
                // 90-99 chooses normal.
                chance = Random.Range(0, (easy_easyChance + easy_normalChance));
                if (chance < easy_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= easy_easyChance && chance < (easy_easyChance + easy_normalChance))
                {
                    ChooseOfNormal();
                }
            }
        }

        else if (GameController.gameState == GameState.Normal)
        {
            if (easyOvercomeCounter >= normal_easyMaxOvercome)
            {
                // Easy is left out, so the roll covers only the normal and hard weights. With 20
                // and 40 it runs 0 to 59: 0-19 chooses normal and 20-59 chooses hard.
                chance = Random.Range(0, (normal_normalChance + normal_hardChance));
                if (chance < normal_normalChance)
                {
                    ChooseOfNormal();
                }

                else if (chance >= normal_normalChance && chance < (normal_normalChance + normal_hardChance))
                {
                    ChooseOfHard();
                }
            }

            else if (normalOvercomeCounter >= normal_normalMaxOvercome)
            {
                // Normal is left out; with 40 and 40, 0-39 chooses easy and 40-79 chooses hard.
                chance = Random.Range(0, (normal_easyChance + normal_hardChance));
                if (chance < normal_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= normal_easyChance && chance < (normal_easyChance + normal_hardChance))
                {
                    ChooseOfHard();
                }
            }

            else if (hardOvercomeCounter >= normal_hardMaxOvercome)
            {
                chance = Random.Range(0, (normal_normalChance + normal_easyChance));
                if (chance < normal_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= normal_easyChance && chance < (normal_easyChance + normal_normalChance))
                {
                    ChooseOfNormal();
                }
            }

            else
            {
                // Example with weights 40, 20 and 40: 0-39 chooses easy, 40-59 normal and 60-99
                // hard.
                chance = Random.Range(0, (normal_easyChance + normal_normalChance + normal_hardChance));
                if (chance < normal_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= normal_easyChance && chance < (normal_easyChance + normal_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (normal_easyChance + normal_normalChance) && chance < (normal_easyChance + normal_normalChance + normal_hardChance))
                {
                    ChooseOfHard();
                }
            }
        }

        else if (GameController.gameState == GameState.Hard)
        {
            // Hard state has four caps, one per category, and each excluded category's weight is
            // dropped from the roll's range.
            if (easyOvercomeCounter >= hard_easyMaxOvercome)
            {
                chance = Random.Range(0, (hard_normalChance + hard_hardChance + hard_veryHardChance));
                if (chance < hard_normalChance)
                {
                    ChooseOfNormal();
                }

                else if (chance >= hard_normalChance && chance < (hard_normalChance + hard_hardChance))
                {
                    ChooseOfHard();
                }

                else if (chance >= (hard_normalChance + hard_hardChance) && chance < (hard_normalChance + hard_hardChance + hard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }

            else if (normalOvercomeCounter >= hard_normalMaxOvercome)
            {
                chance = Random.Range(0, (hard_easyChance + hard_hardChance + hard_veryHardChance));
                if (chance < hard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= hard_easyChance && chance < (hard_easyChance + hard_hardChance))
                {
                    ChooseOfHard();
                }

                else if (chance >= (hard_easyChance + hard_hardChance) && chance < (hard_easyChance + hard_hardChance + hard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }

            else if (hardOvercomeCounter >= hard_hardMaxOvercome)
            {
                chance = Random.Range(0, (hard_easyChance + hard_normalChance + hard_veryHardChance));
                if (chance < hard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= hard_easyChance && chance < (hard_easyChance + hard_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (hard_easyChance + hard_normalChance) && chance < (hard_easyChance + hard_normalChance + hard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }

            else if (veryHardOvercomeConter >= hard_veryHardMaxOvercome)
            {
                chance = Random.Range(0, (hard_easyChance + hard_normalChance + hard_hardChance));
                if (chance < hard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= hard_easyChance && chance < (hard_easyChance + hard_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (hard_easyChance + hard_normalChance) && chance < (hard_easyChance + hard_normalChance + hard_hardChance))
                {
                    ChooseOfHard();
                }
            }

            else
            {
                // Example with weights 10, 20, 30 and 40: 0-9 chooses easy, 10-29 normal, 30-59
                // hard and 60-99 very hard.
                chance = Random.Range(0, (hard_easyChance + hard_normalChance + hard_hardChance + hard_veryHardChance));
                if (chance < hard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= hard_easyChance && chance < (hard_easyChance + hard_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (hard_easyChance + hard_normalChance) && chance < (hard_easyChance + hard_normalChance + hard_hardChance))
                {
                    ChooseOfHard();
                }

                else if (chance >= (hard_easyChance + hard_normalChance + hard_hardChance) && chance < (hard_easyChance + hard_normalChance + hard_hardChance + hard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }
        }

        else if (GameController.gameState == GameState.VeryHard)
        {
            // Uses the same scheme as Hard, with the veryHard weights and caps.
            if (easyOvercomeCounter >= veryHard_easyMaxOvercome)
            {
                chance = Random.Range(0, (veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance));
                if (chance < veryHard_normalChance)
                {
                    ChooseOfNormal();
                }

                else if (chance >= veryHard_normalChance && chance < (veryHard_normalChance + veryHard_hardChance))
                {
                    ChooseOfHard();
                }

                else if (chance >= (veryHard_normalChance + veryHard_hardChance) && chance < (veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }

            else if (normalOvercomeCounter >= veryHard_normalMaxOvercome)
            {
                chance = Random.Range(0, (veryHard_easyChance + veryHard_hardChance + veryHard_veryHardChance));
                if (chance < veryHard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= veryHard_easyChance && chance < (veryHard_easyChance + veryHard_hardChance))
                {
                    ChooseOfHard();
                }

                else if (chance >= (veryHard_easyChance + veryHard_hardChance) && chance < (veryHard_easyChance + veryHard_hardChance + veryHard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }

            else if (hardOvercomeCounter >= veryHard_hardMaxOvercome)
            {
                chance = Random.Range(0, (veryHard_easyChance + veryHard_normalChance + veryHard_veryHardChance));
                if (chance < veryHard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= veryHard_easyChance && chance < (veryHard_easyChance + veryHard_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (veryHard_easyChance + veryHard_normalChance) && chance < (veryHard_easyChance + veryHard_normalChance + veryHard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }

            else if (veryHardOvercomeConter >= veryHard_veryHardMaxOvercome)
            {
                chance = Random.Range(0, (veryHard_easyChance + veryHard_normalChance + veryHard_hardChance));
                if (chance < veryHard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= veryHard_easyChance && chance < (veryHard_easyChance + veryHard_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (veryHard_easyChance + veryHard_normalChance) && chance < (veryHard_easyChance + veryHard_normalChance + veryHard_hardChance))
                {
                    ChooseOfHard();
                }
            }

            else
            {
                // Example with weights 5, 10, 40 and 45: 0-4 chooses easy, 5-14 normal, 15-54 hard
                // and 55-99 very hard.
                chance = Random.Range(0, (veryHard_easyChance + veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance));
                if (chance < veryHard_easyChance)
                {
                    ChooseOfEasy();
                }

                else if (chance >= veryHard_easyChance && chance < (veryHard_easyChance + veryHard_normalChance))
                {
                    ChooseOfNormal();
                }

                else if (chance >= (veryHard_easyChance + veryHard_normalChance) && chance < (veryHard_easyChance + veryHard_normalChance + veryHard_hardChance))
                {
                    ChooseOfHard();
                }

                else if (chance >= (veryHard_easyChance + veryHard_normalChance + veryHard_hardChance) && chance < (veryHard_easyChance + veryHard_normalChance + veryHard_hardChance + veryHard_veryHardChance))
                {
                    ChooseOfVeryHard();
                }
            }
        }

        // Repeats the whole choice while the pick is null, which happens when the drawn pool entry
        // is null. Each retry rolls again.
        if (choosedLevelPart == null)
        {
            ChooseLevelPart();
        }
    }

    void SpawnPart()
    {
        // Parts are placed edge to edge from their centers. A previous part at x 10 with width 20
        // and a new part of width 30 give x = 10 + 15 + 10 = 35. The y and z values are copied
        // from the previous part.
        var myWidth = choosedLevelPart.transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        var previousPartWidth = existParts[existParts.Count - 1].transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        var spawn_x = existParts[existParts.Count - 1].transform.position.x + myWidth + previousPartWidth;
        var spawn_y = existParts[existParts.Count - 1].transform.position.y;
        var spawn_z = existParts[existParts.Count - 1].transform.position.z;
        spawnPosition = new Vector3(spawn_x, spawn_y, spawn_z);

        var newPart = Instantiate(choosedLevelPart, spawnPosition, Quaternion.identity);
        existParts.Add(newPart.transform);
    }

    void SpawnBetweenLevelPart()
    {
        // Drawn uniformly, and not archived or counted, so the same between-levels part can follow
        // two levels in a row.
        GameObject spawnedBetweenLevelPart = betweenLevelParts[Random.Range(0, betweenLevelParts.Length)];

        var myWidth = spawnedBetweenLevelPart.transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        var previousPartWidth = existParts[existParts.Count - 1].transform.GetComponent<City_Part_Boundry>().width * 0.5f;
        var spawn_x = existParts[existParts.Count - 1].transform.position.x + myWidth + previousPartWidth;
        var spawn_y = existParts[existParts.Count - 1].transform.position.y;
        var spawn_z = existParts[existParts.Count - 1].transform.position.z;
        spawnPosition = new Vector3(spawn_x, spawn_y, spawn_z);

        var newPart = Instantiate(spawnedBetweenLevelPart, spawnPosition, Quaternion.identity);
        existParts.Add(newPart.transform);
    }

    void DeleteExpiredPart()
    {
        // Always removes index 0, the leftmost part.
        Destroy(existParts[0].gameObject);
        existParts.RemoveAt(0);
    }

    void ChooseOfEasy()
    {
        // Cleared first, so a null pool entry leaves choosedLevelPart null and ChooseLevelPart
        // retries.
        choosedLevelPart = null;

        choosedLevelPart = easyParts[Random.Range(0, easyParts.Count)];

        if (choosedLevelPart != null)
        {
            // A successful pick lengthens this category's run and ends the others. It then
            // archives the prefab with code 1 and takes it out of the pool until it is returned.
            easyOvercomeCounter++;
            normalOvercomeCounter = 0;
            hardOvercomeCounter = 0;
            veryHardOvercomeConter = 0;

            ArchiveCiyParts(choosedLevelPart, 1);

            easyParts.Remove(choosedLevelPart);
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

            normalParts.Remove(choosedLevelPart);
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

            hardParts.Remove(choosedLevelPart);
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

            veryHardParts.Remove(choosedLevelPart);
        }
    }

    void ArchiveCiyParts(GameObject cityPart, int category)
    {
        archivedCityParts.Add(cityPart);
        archivedCityPartsCat.Add(category);

        // Once the archive holds repitaionPermitRate entries, the oldest pick goes back to the
        // pool its code names. The archive then holds one fewer than that rate.
        if (archivedCityParts.Count >= repitaionPermitRate)
        {
            var cat = archivedCityPartsCat[0];
            var archCityPart = archivedCityParts[0];
            archivedCityParts.RemoveAt(0);
            archivedCityPartsCat.RemoveAt(0);
            // Codes 1 to 4 match the values passed in by ChooseOfEasy, ChooseOfNormal,
            // ChooseOfHard and ChooseOfVeryHard.
            switch (cat)
            {
                case 1:
                    easyParts.Add(archCityPart);
                    break;
                case 2:
                    normalParts.Add(archCityPart);
                    break;
                case 3:
                    hardParts.Add(archCityPart);
                    break;
                case 4:
                    veryHardParts.Add(archCityPart);
                    break;
            }
        }
    }
}
