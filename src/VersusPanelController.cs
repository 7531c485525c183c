/*
 * Drives a comparison panel between the local player and another player. OpenPanel shows the panel
 * with the wait overlay on and the other player's car image hidden, and callers later fill both
 * sides from VersusData and switch those pieces with ActiveWaitPanel and ActiveOtherCarImage. The
 * follow button's label follows a friend flag, both when the button is first set up and afterward
 * through SetFollowButtonState. The follow and send-flier buttons get the other player's uid
 * through their own controller components.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersusPanelController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that other code can call into the panel.
    /// </summary>
    public static VersusPanelController instance;

    public Transform followButton;
    public Transform sendFlierButton;
    public Text followText;
    /// <summary>
    /// Shown when the other player is not a friend. unfollowFaText is shown when they are; both go
    /// through Fa.faConvert.
    /// </summary>
    public string followFaText;
    public string unfollowFaText;

    [Space(15)]
    public GameObject versusPanel;
    public GameObject waitPanel;

    [Space(7)]
    public Image otherCarImage;

    [Space(7)]
    public Button closeButton;

    [Space(15)]
    public Text otherPlayerName;
    public Text otherPlayerLevel;

    [Space(7)]
    public Text otherDailyGold;
    public Text otherDailySilver;
    public Text otherDailyBronze;
    [Space(7)]
    public Text otherWeeklyGold;
    public Text otherWeeklySilver;
    public Text otherWeeklyBronze;
    [Space(7)]
    public Text otherEventGold;
    public Text otherEventSilver;
    public Text otherEventBronze;

    [Space(7)]
    public Text otherBestScore;
    public Text otherMaxDistance;
    [Space(7)]
    public Text otherOnlineWins;
    public Text otherOnlineLoses;
    public Text otherCarCount;

    [Space(20)]
    public Text myLevel;

    [Space(7)]
    public Text myGoldenCups;
    public Text mySilverCups;
    public Text myBronzeCups;

    [Space(7)]
    public Text myDailyGold;
    public Text myDailySilver;
    public Text myDailyBronze;
    [Space(7)]
    public Text myWeeklyGold;
    public Text myWeeklySilver;
    public Text myWeeklyBronze;
    [Space(7)]
    public Text myEventGold;
    public Text myEventSilver;
    public Text myEventBronze;

    [Space(7)]
    public Text myBestScore;
    public Text myMaxDistance;
    [Space(7)]
    public Text myOnlineWins;
    public Text myOnlineLoses;
    public Text myCarCount;


    private void Awake()
    {
        instance = this;
    }

    public void ClosePanel() {
        versusPanel.SetActive(false);
    }

    /// <summary>
    /// The wait overlay is turned on and the car image hidden, so stale data is not shown before
    /// the new data arrives.
    /// </summary>
    public void OpenPanel() {
        versusPanel.SetActive(true);
        waitPanel.SetActive(true);
        otherCarImage.gameObject.SetActive(false);
    }

    public void ActiveWaitPanel(bool active) {
        waitPanel.SetActive(active);
    }
    
    public void ActiveOtherCarImage(bool active) {
        otherCarImage.gameObject.SetActive(active);
    }

    /// <summary>
    /// Fills the other player's side. Only the name goes through Fa.faConvert; every other field is
    /// copied into its Text as it is.
    /// </summary>
    public void InitializeOtherPlayer(VersusData _versusData) {

        otherPlayerName.text = Fa.faConvert(_versusData.name);
        otherPlayerLevel.text = _versusData.level;

        otherDailyGold.text = _versusData.lbrewards_daily_gold;
        otherDailySilver.text = _versusData.lbrewards_daily_silver;
        otherDailyBronze.text = _versusData.lbrewards_daily_bronze;

        otherWeeklyGold.text = _versusData.lbrewards_weekly_gold;
        otherWeeklySilver.text = _versusData.lbrewards_weekly_silver;
        otherWeeklyBronze.text = _versusData.lbrewards_weekly_bronze;   

        otherEventGold.text = _versusData.lbrewards_events_gold;
        otherEventSilver.text = _versusData.lbrewards_events_silver;
        otherEventBronze.text = _versusData.lbrewards_events_bronze;

        otherBestScore.text = _versusData.best_score;
        otherMaxDistance.text = _versusData.best_distance;
        
        otherOnlineWins.text = _versusData.online_wins;
        otherOnlineLoses.text = _versusData.online_loses;
        otherCarCount.text = _versusData.car_count;

        // The sprite is looked up by the player's car number through CarsImageController, but the
        // image stays hidden until ActiveOtherCarImage(true) is called.
        otherCarImage.sprite = CarsImageController.instance.GetCarImage(_versusData.car_number);
    }

    /// <summary>
    /// Fills the local player's side from the same fields as the other side, except the name and
    /// car image, which are not set here.
    /// </summary>
    public void InitializeMyPlayer(VersusData _versusData) {

        myLevel.text = _versusData.level;

        myDailyGold.text = _versusData.lbrewards_daily_gold;
        myDailySilver.text = _versusData.lbrewards_daily_silver;
        myDailyBronze.text = _versusData.lbrewards_daily_bronze;

        myWeeklyGold.text = _versusData.lbrewards_weekly_gold;
        myWeeklySilver.text = _versusData.lbrewards_weekly_silver;
        myWeeklyBronze.text = _versusData.lbrewards_weekly_bronze;

        myEventGold.text = _versusData.lbrewards_events_gold;
        myEventSilver.text = _versusData.lbrewards_events_silver;
        myEventBronze.text = _versusData.lbrewards_events_bronze;

        myBestScore.text = _versusData.best_score;
        myMaxDistance.text = _versusData.best_distance;

        myOnlineWins.text = _versusData.online_wins;
        myOnlineLoses.text = _versusData.online_loses;
        myCarCount.text = _versusData.car_count;
    }

    /// <summary>
    /// A friend gets the unfollow label, anyone else the follow label.
    /// </summary>
    public void InitializeFollowButton(string _myUid, string _otherUid, bool isFriend) {

        if (isFriend)
        {
            followText.text = Fa.faConvert(unfollowFaText);
        }
        else {
            followText.text = Fa.faConvert(followFaText);
        }
        // The uids are passed as (_otherUid, _myUid), the reverse of this method's parameter
        // order.
        followButton.GetComponent<FollowButton_Controller>().Initialize(_otherUid, _myUid);
    }
    /// <summary>
    /// Only the other player's uid is handed to the send-flier button's controller.
    /// </summary>
    public void InitializeInviteCompetitionButton(string _otherUid)
    {
        sendFlierButton.GetComponent<SendFlierButton_Controller>().Initialize(_otherUid);
    }
    /// <summary>
    /// Updates only the label, without initializing the follow button's controller again.
    /// </summary>
    public void SetFollowButtonState(bool isFriend) {
        if (isFriend)
        {
            followText.text = Fa.faConvert(unfollowFaText);
        }
        else
        {
            followText.text = Fa.faConvert(followFaText);
        }
    }

    /// <summary>
    /// Shows or hides the whole follow button object, including its label.
    /// </summary>
    public void ActiveFollowButton(bool active) {
        followButton.gameObject.SetActive(active);
    }

    public void ActiveSendFlierButton(bool active)
    {
        sendFlierButton.gameObject.SetActive(active);
    }
}
