/*
 * Fetches the leaderboard for a chosen period from a server and fills the rank buttons with the
 * reply. Each Open method clears the buttons, hides the reward panel and its open button, shows a
 * wait panel, cancels any running request and starts cGetLeaderboard. The coroutine posts the
 * player id, rounded-up scores, the period, a row count and an MD5 hash. It then parses the JSON
 * into AllJsonClasses and fills the best list, the same-rank list, the player's own row and, for
 * periodic boards, the reward panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Root of the JSON reply. JsonUtility reads each field from the JSON key of the same name, so
/// renaming a field here stops it from being read.
/// </summary>
[Serializable]
public class AllJsonClasses
{
    public string status;
    public string error_text;

    public MyRank myRankClass;
    public LeaderboardRewards rewards;
    public RankData[] bestRanksData;
    public RankData[] sameRanksData;
}

/// <summary>
/// Reward title and texts for places one to five, passed in that order to
/// LeaderboardRewardPanel_Controller.Initialize.
/// </summary>
[Serializable]
public class LeaderboardRewards
{
    public string title;
    public string gold_reward;
    public string silver_reward;
    public string bronze_reward;
    public string fourth_reward;
    public string fifth_reward;
}

[Serializable]
public class LeaderboardStatus
{
    public string status;
}

/// <summary>
/// One ranking row; best-list buttons get name, score and player_id, and same-rank buttons also get
/// rank.
/// </summary>
[Serializable]
public class RankData
{
    public string rank;
    public string name;
    public string score;
    public string level;
    public string player_id;
}

/// <summary>
/// The requesting player's row; its name replaces the locally saved player name when they differ.
/// </summary>
[Serializable]
public class MyRank
{
    public string rank;
    public string name;
    public string score;
    
}

public class Leaderboard_Controller : MonoBehaviour
{
    public static Leaderboard_Controller instance;

    public GameObject waitPanel;

    //UI
    [Space(8)]
    public Transform myRankButton;
    public Text myRankText;
    public Text myNameText;
    public Text myScoreText;
    [Space(8)]
    public Transform[] bestsRankButtons;
    public Transform[] samesRankButtons;

    private string secretKey = "YOUR_SECRET_KEY";

    /// <summary>
    /// Built once from InitializeOnline.baseUrl when the component is created, so a later change to
    /// baseUrl does not reach this field.
    /// </summary>
    string getLeaderboardLink = InitializeOnline.baseUrl + "Leaderboard";

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Runs before each request so both lists start from ResetMe's state; buttons that a shorter
    /// reply does not reach stay that way.
    /// </summary>
    private void ResetLeaderboardButtons()
    {
        for (int i = 0; i < bestsRankButtons.Length; i++)
        {
            bestsRankButtons[i].GetComponent<LBButton_Controller>().ResetMe();
        }

        for (int i = 0; i < samesRankButtons.Length; i++)
        {
            samesRankButtons[i].GetComponent<LBButton_Controller>().ResetMe();
        }
    }

    public void OpenOverallLeaderboard()
    {
        ResetLeaderboardButtons();
        LeaderboardRewardPanel_Controller.instance.CloseRewardPanel();
        LeaderboardRewardPanel_Controller.instance.ActiveOpenButton(false);

        waitPanel.SetActive(true);

        // Stopping all coroutines keeps one request in flight, so a quick switch of period drops
        // the earlier reply before it can overwrite the newer board.
        StopAllCoroutines();
        StopCoroutine("cGetLeaderboard");

        StartCoroutine(cGetLeaderboard("overall", 25));
    }

    public void OpenWeeklyLeaderboard()
    {
        ResetLeaderboardButtons();
        LeaderboardRewardPanel_Controller.instance.CloseRewardPanel();
        LeaderboardRewardPanel_Controller.instance.ActiveOpenButton(false);

        waitPanel.SetActive(true);

        StopAllCoroutines();
        StopCoroutine("cGetLeaderboard");

        StartCoroutine(cGetLeaderboard("weekly", 25));
    }

    public void OpenDailyLeaderboard()
    {
        ResetLeaderboardButtons();
        LeaderboardRewardPanel_Controller.instance.CloseRewardPanel();
        LeaderboardRewardPanel_Controller.instance.ActiveOpenButton(false);

        waitPanel.SetActive(true);

        StopAllCoroutines();
        StopCoroutine("cGetLeaderboard");

        StartCoroutine(cGetLeaderboard("daily", 25));
    }
    
    IEnumerator cGetLeaderboard(string period, int lbcount)
    {
        string playerId = InitializeOnline.Instance.data.return_values.player_id.ToString();
        // Mathf.Ceil rounds up before sending, so a session best of 12.3 is sent as 13, while 12.0
        // stays 12.
        string bestSessionScore = Mathf.Ceil(ScoreController.instance.BestSessionScore).ToString();
        string bestScore = Mathf.Ceil(ScoreController.instance.BestScore).ToString();

        string previewHash;
        string hash;

        // The hash input joins the player id, the rounded session best and secretKey with no
        // separator; id 42 and score 13 give 4213 followed by the key.
        previewHash = playerId + bestSessionScore + secretKey;
        hash = MD5Test.Md5Sum(previewHash);

        // An empty or null period is sent as 0, and a negative count is sent as 0.
        if(string.IsNullOrEmpty(period))
        {
            period = "0";
        }

        if(lbcount < 0)
        {
            lbcount = 0;
        }

        WWWForm form = new WWWForm();

        form.AddField("player_id", playerId);
        form.AddField("best_score_overall", bestScore);
        form.AddField("best_score_session", bestSessionScore);
        form.AddField("period", period);
        form.AddField("lbcount", lbcount);
        form.AddField("hash", hash);

        WWW getLeaderboardRequest = new WWW(getLeaderboardLink, form);
        yield return getLeaderboardRequest;

        if (getLeaderboardRequest.error == null)
        {
            string response = getLeaderboardRequest.text;
            
            AllJsonClasses lBoardResponse = JsonUtility.FromJson<AllJsonClasses>(response);
            
            if (lBoardResponse.status == "ok")
            {
                // An ok reply with an empty best list skips all filling, including the same-rank
                // list and the player's row, and only hides the wait panel.
                if (lBoardResponse.bestRanksData.Length > 0)
                {
                    string uName;
                    string uScore;
                    string uPlayerId;
                    string uRank;
                   
                    // Runs from the last index both arrays share down to 0. With 10 buttons and 25
                    // rows it fills buttons 9 to 0 and ignores rows 10 to 24. With 3 rows it fills
                    // buttons 2 to 0, and the others stay reset.
                    for (int i = Mathf.Min(bestsRankButtons.Length - 1, lBoardResponse.bestRanksData.Length - 1); i >= 0; i--)
                    {
                        uName   = lBoardResponse.bestRanksData[i].name;
                        uScore  = lBoardResponse.bestRanksData[i].score;
                        uPlayerId = lBoardResponse.bestRanksData[i].player_id;

                        bestsRankButtons[i].GetComponent<LBButton_Controller>().Initialize(uName, uScore, uPlayerId);
                    }

                    for (int i = Mathf.Min(samesRankButtons.Length - 1, lBoardResponse.sameRanksData.Length - 1); i >= 0; i--)
                    {
                        uName = lBoardResponse.sameRanksData[i].name;
                        uScore = lBoardResponse.sameRanksData[i].score;
                        uPlayerId = lBoardResponse.sameRanksData[i].player_id;
                        uRank = lBoardResponse.sameRanksData[i].rank;

                        samesRankButtons[i].GetComponent<LBButton_Controller>().Initialize(uName, uScore, uPlayerId, uRank);
                    }

                    // The server's name wins: a differing local name is replaced and saved before
                    // the row is shown.
                    if(SetPlayerName.playerName != lBoardResponse.myRankClass.name)
                    {
                        SetPlayerName.playerName = lBoardResponse.myRankClass.name;
                        SaveLoad_Controller.instance.SavePlayerName();
                    }
                    myRankButton.GetComponent<LBButton_Controller>().Initialize(lBoardResponse.myRankClass.name, lBoardResponse.myRankClass.score, playerId, lBoardResponse.myRankClass.rank);

                    // Only these periods fill and show the reward panel; for overall the open
                    // button stays hidden as the Open method left it.
                    if(period == "daily" || period == "weekly" || period == "event")
                    {
                        LeaderboardRewardPanel_Controller.instance.Initialize(lBoardResponse.rewards.title, lBoardResponse.rewards.gold_reward, lBoardResponse.rewards.silver_reward, lBoardResponse.rewards.bronze_reward, lBoardResponse.rewards.fourth_reward, lBoardResponse.rewards.fifth_reward);
                        LeaderboardRewardPanel_Controller.instance.ActiveOpenButton(true);
                    }

                    waitPanel.gameObject.SetActive(false);
                }
                else
                {
                    waitPanel.gameObject.SetActive(false);
                }
            }
                        
            else if(lBoardResponse.status == "block")
            {
                waitPanel.gameObject.SetActive(false);
                DialogBoxController.instance.ShowCustomeMessage(lBoardResponse.error_text, DialogBoxController.instance.normalOkeyButtonText , DialogBoxController.instance.CloseDialogBox);
            }
            else if (lBoardResponse.status == "hash_miss")
            {
                waitPanel.gameObject.SetActive(false);
                Debug.Log("Hash Not Match");
            }
          
        }
        else
        {
            // On a network error the leaderboard page is closed and the no-connection message is
            // shown, and no button is filled.
            MenuCanvasController.instance.CloseLeaderboardPage();
            DialogBoxController.instance.ShowNoNetMessage();
        }
        getLeaderboardRequest.Dispose();
    }
}
