/*
 * Shows and hides the reward panel of the leaderboard. Other scripts reach it through the static
 * instance and fill in a title and five place rewards with Initialize. The open button shows the
 * panel and the okey button hides it. The open button itself can be hidden, which decides whether
 * the rewards can be reached at all.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardRewardPanel_Controller : MonoBehaviour
{
    public static LeaderboardRewardPanel_Controller instance;

    public GameObject rewardPanel;

    [Space(8)]
    public Text rewardTitle;
    [Space(8)]
    public Text firstPlaceReward;
    public Text SecondPlaceReward;
    public Text thirdPlaceReward;
    public Text forthPlaceReward;
    public Text fifthPlaceReward;

    [Space(8)]
    public Button openButton;
    public Button okeyButton;


    private void Awake()
    {
        // Set in Awake so the instance exists before any Start runs; a second copy in the scene
        // would replace the first.
        instance = this;
    }

    void Start()
    {
        openButton.onClick.AddListener(OpenRewardPanel);
        okeyButton.onClick.AddListener(CloseRewardPanel);
    }
    
    public void Initialize(string title , string numOneReward, string numTwoReward, string numThreeReward, string numFourReward, string numFiveReward)
    {
        // Each of the six strings goes through Fa.faConvert before it is shown, mapped in order to
        // the title and then places one to five.
        rewardTitle.text = Fa.faConvert(title);
        firstPlaceReward.text = Fa.faConvert(numOneReward);
        SecondPlaceReward.text = Fa.faConvert(numTwoReward);
        thirdPlaceReward.text = Fa.faConvert(numThreeReward);
        forthPlaceReward.text = Fa.faConvert(numFourReward);
        fifthPlaceReward.text = Fa.faConvert(numFiveReward);
    }

    public void OpenRewardPanel()
    {
        rewardPanel.SetActive(true);
    }

    public void CloseRewardPanel()
    {
        rewardPanel.SetActive(false);
    }

    public void ActiveOpenButton(bool active)
    {
        openButton.gameObject.SetActive(active);
    }
}
