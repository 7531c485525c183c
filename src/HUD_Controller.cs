/*
 * Refreshes the in-race labels every LateUpdate and, in compete mode, shows how many points the
 * player still needs to pass the competitor, firing a victory effect once they pass.
 */
using UnityEngine;
using DataHiderTool;

public class HUD_Controller : MonoBehaviour
{

    public static HUD_Controller instance;

    public GameObject competeDataPanel;
    public UnityEngine.UI.Text competitorName;
    public UnityEngine.UI.Text competitorScore;

    [Space(8)]
    public UnityEngine.UI.Text metreLabel;
    public UnityEngine.UI.Text moneyLabel;

    private bool competeHUDIsActive = false;
    private int competitorScoreHolder = 0;
    private bool competeVictory = false;

    /// <summary>
    /// Writes go through DataHider.HideIntegerVariable and reads through GetIntTrueValue under the
    /// same key, so use this property rather than the backing field.
    /// </summary>
    public int CompetitorScore
    {
        get
        {
            return DataHider.GetIntTrueValue("competitorScoreHolder", ref competitorScoreHolder);
        }
        set
        {
            competitorScoreHolder = value;

            DataHider.HideIntegerVariable("competitorScoreHolder", ref competitorScoreHolder);
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        DataHider.HideIntegerVariable("competitorScoreHolder", ref competitorScoreHolder);
    }

    public void ActiveCompeteHUD(bool active, string _competitorName, int _competitorScore)
    {
        competeDataPanel.SetActive(active);
        competeHUDIsActive = active;

        if (active)
        {
            competitorName.text = _competitorName;
            competitorScore.text = _competitorScore.ToString();
            CompetitorScore = _competitorScore;
            // Reset so the victory effect can fire again in the new compete session.
            competeVictory = false;
        }
    }

    /// <summary>
    /// This overload toggles the panel without touching the name, score or victory flag.
    /// </summary>
    public void ActiveCompeteHUD(bool active)
    {
        competeDataPanel.SetActive(active);
        competeHUDIsActive = active;
    }

    private void LateUpdate()
    {
        metreLabel.text = Mathf.Ceil(ScoreController.instance.Metre).ToString();
        moneyLabel.text = PlayerProperty_Controller.instance.SessionMoneyStr.ToString();

        if (competeHUDIsActive)
        {
            // Remaining points, rounded up, e.g. 120 minus 100.4 gives 20. Victory needs a lead of
            // at least 1, since a gap between -1 and 0 rounds to -0, which is not below zero.
            float remainScore = Mathf.Ceil(CompetitorScore - ScoreController.instance.Score);

            competitorScore.text = remainScore.ToString();

            if(!competeVictory && remainScore < 0)
            {
                competeVictory = true;
                CompeteWinParticleCtrl.instance.ShowVictory();
            }
        }
    }


}
