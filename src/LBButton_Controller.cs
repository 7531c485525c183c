/*
 * Fills one leaderboard row with a player's name, score and optional rank, and stores that row's
 * user id so a click opens the versus panel for it; ResetMe returns the row to its default texts
 * and clears the id.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LBButton_Controller : MonoBehaviour {

    public Button myButton;
    public Text myRank;
    public Text myName;
    public Text myScore;

    [Space(8)]
    public string defaultName;
    public string defaultScore;

    string myUid;

    void Start()
    {
        myButton.onClick.AddListener(ClickButton);
    }

    public void Initialize(string name, string score, string uID)
    {
        myName.text = System.Collections.Fa.faConvert(name);
        myScore.text = score;
        myUid = uID;
    }

    public void Initialize(string name, string score, string uID, string rank)
    {
        // Rows whose prefab has no rank Text leave myRank unassigned, and this overload then skips
        // the rank.
        if (myRank != null)
        {
            myRank.text = rank;
        }

        myName.text = System.Collections.Fa.faConvert(name);
        myScore.text = score;
        myUid = uID;
    }

    public void ResetMe()
    {
        myName.text = System.Collections.Fa.faConvert(defaultName);
        myScore.text = System.Collections.Fa.faConvert(defaultScore);

        myUid = string.Empty;
    }

    void ClickButton()
    {
        // ResetMe leaves the id empty, so a reset row ignores clicks instead of opening a panel.
        if (myUid != string.Empty)
        {
            GetVersusData.instance.GetVersusPanelData_OpenPanel(myUid);
            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }
}
