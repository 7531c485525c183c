/*
 * Accumulates distance and score each frame while the world moves, and keeps best, session-best
 * and longest-distance records. Score, metre and both brake lengths live in fields registered with
 * DataHider in Awake and are read back through GetFloatTrueValue; combo and the records are held
 * as strings and parsed through Stringer. ResetScore starts a new run, ManageBestScore compares
 * the run's values with the records, and InitCombo sets the combo from the player level.
 */
using UnityEngine;
using DataHiderTool;

public class ScoreController : MonoBehaviour
{
    public static ScoreController instance;

    /// <summary>
    /// Plain player level, read from ExprienceController by GetMainCombo shortly after Start and by
    /// InitCombo.
    /// </summary>
    public static int mainCombo = 1;
    public int Combo
    {
        get
        {
            return Stringer.StringToInt(comboStr);
        }
        set
        {
            Stringer.AddToIntString(ref comboStr, value);
        }
    }

    public static bool newRecord;
    /// <summary>
    /// Car number stored when a new best score is set.
    /// </summary>
    public static int bestRecordCarNum;

    private float score;
    private float instantMetre;
    private float metre;
    private static float breakLenght;
    private static float totalBreakLenght;
    public static float BreakLenght
    {
        get
        {
            return DataHider.GetFloatTrueValue("breakLenght", ref breakLenght);
        }
    }
    public static float TotalBreakLenght
    {
        get
        {
            return DataHider.GetFloatTrueValue("totalBreakLenght", ref totalBreakLenght);
        }
    }

    private string comboStr = "1";
    private string bestScoreStr = "0";
    private string sessionBestScoreStr = "0";
    private string maxDrivedDistanceStr = "0";

    public float Score
    {
        get
        {
            return DataHider.GetFloatTrueValue("score_unique", ref score);
        }
    }

    public float Metre
    {
        get
        {
            return DataHider.GetFloatTrueValue("metre", ref metre);
        }
    }

    public float BestScore
    {
        get
        {
            return Stringer.StringToFloat(bestScoreStr);
        }
        set
        {
            bestScoreStr = value.ToString();
        }
    }

    public float MaxDrivedDistance
    {
        get
        {
            return Stringer.StringToFloat(maxDrivedDistanceStr);
        }
        set
        {
            maxDrivedDistanceStr = value.ToString();
        }
    }

    public float BestSessionScore
    {
        get
        {
            return Stringer.StringToFloat(sessionBestScoreStr);
        }
    }

    public float scoreRateScale = 1;
    /// <summary>
    /// Last score written by Update; starts at the same value Awake registers for score, and
    /// ResetScore restores it.
    /// </summary>
    private float prevScore = 2500;

    private bool newRecordSound;

    void Awake()
    {
        instance = this;
        DataHider.HideFloatVariable("breakLenght", ref breakLenght);
        DataHider.HideFloatVariable("totalBreakLenght", ref totalBreakLenght);
        DataHider.HideFloatVariable("score_unique", 2500f, ref score);
        DataHider.HideFloatVariable("metre", ref metre);
    }

    void Start()
    {
        // GetMainCombo is called by name 0.3 seconds after Start, so renaming it breaks this call.
        Invoke("GetMainCombo", .3f);
    }

    void Update()
    {
        if (GameController.GameStarted)
        {
            if (WorldSpeed_Controller.currentWorldSpeed > 0)
            {
                // If the score field no longer matches what was written last frame, it is put back
                // before adding, so only increments made here accumulate.
                if (score != prevScore)
                {
                    score = prevScore;
                }

                // Distance this frame: world speed 10, scale 1 and a 0.02 s frame give 0.2, which
                // with a combo of 3 adds 0.6 to the score.
                instantMetre = WorldSpeed_Controller.currentWorldSpeed * scoreRateScale * Time.deltaTime;

                metre += instantMetre;
                // Braking distance is added only while the car brakes, and each total only while
                // the mission database permits counting it.
                if (Car_Controller.carState == CarState.Brake)
                {                    
                    if (MissionDataBase.permitOfCountingBreakLenght)
                    {
                        breakLenght += instantMetre;
                    }

                    if (MissionDataBase.permitOfCountingTotalBreakLenght)
                    {
                        totalBreakLenght += instantMetre;
                    }
                }

                score += instantMetre * Combo;

                prevScore = score;
            }

            // No sound while there is no best score yet, and newRecordSound limits it to once per
            // run; any passenger voice is stopped for it.
            if (Score > BestScore && BestScore > 0 && !newRecordSound)
            {
                newRecordSound = true;
                DriverGeneralSounds.instance.PlayNewRecordSound();
                PassengerDialogVoice_Player.instance.StopSound();
            }
        }
    }

    public void ResetScore()
    {      
        DataHider.ResetFloatVariable("score_unique", ref score);
        DataHider.ResetFloatVariable("metre", ref metre);
        DataHider.ResetFloatVariable("breakLenght", ref breakLenght);
        DataHider.ResetFloatVariable("totalBreakLenght", ref totalBreakLenght);
        prevScore = 2500;
        newRecordSound = false;
        newRecord = false;
    }

    public void ManageBestScore()
    {
        if (Score > BestScore)
        {
            newRecord = true;
            // The best is rounded up, so 1234.2 is stored as 1235.
            BestScore = Mathf.Ceil(Score);
            bestRecordCarNum = (int)PlayerCarSpawner.currentCar;
        }
        else
        {
            newRecord = false;
        }

        if (Metre > MaxDrivedDistance)
        {
            MaxDrivedDistance = Metre;           
        }

        if (Score > BestSessionScore)
        {
            // The session best keeps the exact value, unlike BestScore.
            sessionBestScoreStr = Score.ToString();
        }
    }

    #region GetComboFromExprienceController
    //there is refrence to static variable from another object ... PlayerLevel replace combo
    public void InitCombo()
    {
        mainCombo = ExprienceController.PlayerLevel;
        if (ExtraPowers.ComboPlus)
        {
            // ComboPlus adds 2, so player level 4 gives a combo of 6.
            comboStr = (mainCombo + 2).ToString();
        }
        else
        {
            comboStr = mainCombo.ToString();
        }
    }

    //just to getMainCombo back
    public void GetMainCombo()
    {
        mainCombo = ExprienceController.PlayerLevel;
    }
    #endregion
}
