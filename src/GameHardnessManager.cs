/*
 * Picks the difficulty by passed level count, using three inspector counts as consecutive bands
 * and writing the result into GameController.gameState.
 */
using UnityEngine;

public class GameHardnessManager : MonoBehaviour {

    public static GameHardnessManager instance;

    public int easyLevelsCount;
    public int normalLevelsCount;
    public int hardLevelCounts;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Uses passedLevel - 1 as the level index. For example, with counts 3, 4 and 5, indexes 0 to 2
    /// leave gameState unchanged, 3 to 6 set Normal, 7 to 11 set Hard and 12 or more set VeryHard.
    /// </summary>
    public void ManageGameHardness()
    {
        if(LevelPooler.passedLevel-1 >= easyLevelsCount && LevelPooler.passedLevel-1 < easyLevelsCount + normalLevelsCount)
        {
            if(GameController.gameState != GameState.Normal)
            {
                GameController.gameState = GameState.Normal;
            }
        }
        else if(LevelPooler.passedLevel-1 >= easyLevelsCount + normalLevelsCount && LevelPooler.passedLevel-1 < easyLevelsCount + normalLevelsCount + hardLevelCounts)
        {
            if (GameController.gameState != GameState.Hard)
            {
                GameController.gameState = GameState.Hard;
            }
        }
        else if(LevelPooler.passedLevel-1 >= easyLevelsCount + normalLevelsCount + hardLevelCounts)
        {
            if (GameController.gameState != GameState.VeryHard)
            {
                GameController.gameState = GameState.VeryHard;
            }
        }
    }
}
