/*
 * Fills one message card in the messages panel and wires up its buttons. Each instance has a
 * MessageType, and every Fill method returns at once unless that type matches, so one class serves
 * competition results, competition invites, leaderboard rewards, system messages and follow-friend
 * messages. Accepting an invite depends on InitCompetitionInviteButton storing the competition
 * data first. A click on the accept button then checks for a ticket, asks for confirmation and
 * passes that stored data to AcceptingCompetition. System cards hide their optional parts on
 * enable, and each system fill reveals only the parts it sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageController : MonoBehaviour
{
    public MessageType type;

    public Text titleText;
    public Image oponentCarImage;
    public Image playerCarImage;
    public Text oponentLevelText;
    public Text playerLevelText;
    public Text oponentNameText;
    public Text playerNameText;
    public Text oponentScoreText;
    public Text playerScoreText;
    public Text competitionRewardText;
    public Button getCompetitionRewardButton;

    public Image inviterCarImage;
    public Text inviterNameText;
    public Text inviterLevelText;
    public Text scoreRangeText;
    public Text coinRewardText;
    public Text expRewardText;
    public Button acceptButton;
    public Button declineButton;
    /// <summary>
    /// Only InitCompetitionInviteButton sets these, and only SureToAcceptCompetition reads them.
    /// Until the init call they keep their defaults: null strings and zero ints.
    /// </summary>
    private string competitionId;
    private string competitorName;
    private string competitionExactScore;
    private int competitorCarNum;
    private int randomSeed;

    public RawImage leaderboardRewardImage;
    public Text leaderboardRewardText;
    public Text leaderboardCoinCountText;
    public Button getLeaderboardCoinButton;

    public RawImage bigImage;
    public RawImage smallImage;
    public Text bigText;
    public Text smallText;
    public Button bigButton;
    public Button smallbutton;
    /// <summary>
    /// The URL opened by both system buttons. All three system fills write it, so the latest fill
    /// with a real link decides where either button goes.
    /// </summary>
    private string link;
    private string getCoinLink;

    public RawImage followimage;
    public Text followDescriptionText;
    public Button followVersusButton;
    /// <summary>
    /// The other player's id, kept so the follow button can request the versus panel for that
    /// player.
    /// </summary>
    private string followOtherID;

    // Use this for initialization
    void Start()
    {
    }

    #region Competition States UI Fill

    public void FillCompetitionResultMessage(string titleText, Sprite oponentCar, Sprite playerCar, string oponentLevel, string playerLevel,
                                             string oponentName, string playerName, string oponentScore, string playerScore, string rewardMessage, bool _isReward)
    {
        // A fill called on a controller of another type does nothing, so the caller has to fill
        // the controller that matches the message type.
        if (type != MessageType.CompetitionResult)
            return;

        // The parameter hides the titleText field. This check tests the incoming string, and the
        // field is reached through this.
        if (titleText != null)
        {
            this.titleText.text = titleText.faConvert();
        }

        if (oponentCarImage != null)
        {
            oponentCarImage.sprite = oponentCar;
        }
        if (playerCarImage != null)
        {
            playerCarImage.sprite = playerCar;
        }
        if (oponentLevelText != null)
        {
            oponentLevelText.text = oponentLevel;
        }
        if (playerLevelText != null)
        {
            playerLevelText.text = playerLevel;
        }
        if (oponentNameText != null)
        {
            oponentNameText.text = oponentName.faConvert();
        }
        if (playerNameText != null)
        {
            playerNameText.text = playerName.faConvert();
        }
        if (oponentScoreText != null)
        {
            oponentScoreText.text = oponentScore;
        }
        if (playerScoreText != null)
        {
            playerScoreText.text = playerScore;
        }
        if (competitionRewardText != null)
        {
            competitionRewardText.text = rewardMessage.faConvert();
        }
        // The reward button has no null check, so it must be assigned. Its visibility follows
        // _isReward directly.
        getCompetitionRewardButton.gameObject.SetActive(_isReward);
    }

    public void SetCompetitionGetRewardButton(UnityEngine.Events.UnityAction func)
    {
        // The click handler is replaced rather than added, so refilling a reused card never leaves
        // an earlier reward callback attached.
        getCompetitionRewardButton.onClick.RemoveAllListeners();
        getCompetitionRewardButton.onClick.AddListener(func);
    }

    public void FillCompetitionInviteMessage(Sprite flierCar, bool acceptBefore, string inviterName, string inviterLevel, string scoreRange, string coinAmount, string expAmount)
    {
        if (type != MessageType.CompetitionInvite)
            return;

        // Unlike the result fill, none of the invite fields are null-checked, so every one must be
        // assigned.
        inviterCarImage.sprite = flierCar;
        inviterNameText.text = inviterName.faConvert();
        inviterLevelText.text = inviterLevel;
        scoreRangeText.text = scoreRange;
        coinRewardText.text = coinAmount;
        expRewardText.text = expAmount;

        // If the invite was accepted before, the button becomes non-interactable and its listeners
        // are left untouched. Otherwise the old listeners are cleared, so one click runs
        // ClickCompetitionInvite exactly once.
        acceptButton.interactable = !acceptBefore;
        if (!acceptBefore)
        {
            acceptButton.onClick.RemoveAllListeners();
            acceptButton.onClick.AddListener(ClickCompetitionInvite);
        }
    }

    /// <summary>
    /// This must run before acceptance is confirmed, because SureToAcceptCompetition forwards these
    /// stored values unchanged.
    /// </summary>
    public void InitCompetitionInviteButton(string _competitionId, string _competitorName, string _competitionExactScore, int _competitorCarNum, int _randomSeed)
    {
        competitionId = _competitionId;
        competitorName = _competitorName;
        competitionExactScore = _competitionExactScore;
        competitorCarNum = _competitorCarNum;
        randomSeed = _randomSeed;
    }

    public void ClickCompetitionInvite()
    {
        // Without a ticket the click does nothing. With a ticket, a confirmation dialog opens:
        // confirming calls SureToAcceptCompetition, and cancelling closes the dialog.
        if (TicketSystem_Controller.instance.HaveTicket())
        {
            DialogBoxController.instance.ShowCompeteEnsureQuestion(SureToAcceptCompetition, DialogBoxController.instance.CloseDialogBox);
        }
    }

    public void SureToAcceptCompetition()
    {
        AcceptingCompetition.instance.Accept(competitionId, competitorName, competitionExactScore, competitorCarNum, randomSeed);
    }

    public void FillLeaderboardMessage(Texture2D texture, string rewardText, string coinCount)
    {
        if (type != MessageType.LeaderboardReward)
            return;

        if (leaderboardRewardImage != null)
        {
            leaderboardRewardImage.texture = texture;
        }
        if (leaderboardRewardText != null)
        {
            leaderboardRewardText.text = rewardText.faConvert();
        }
        // The coin button shows for any value other than an empty string or exactly "0". The test
        // compares strings rather than parsing a number, so "0" hides the button while "00" or
        // null shows it.
        if (coinCount != string.Empty && coinCount != "0")
        {
            getLeaderboardCoinButton.gameObject.SetActive(true);
        }
        else
        {
            getLeaderboardCoinButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Works like the texture overload but leaves the reward image untouched, so any texture it
    /// already held stays on screen.
    /// </summary>
    public void FillLeaderboardMessage(string rewardText, string coinCount)
    {
        if (type != MessageType.LeaderboardReward)
            return;

        if (leaderboardRewardText != null)
        {
            leaderboardRewardText.text = rewardText.faConvert();
        }
        if (coinCount != string.Empty && coinCount != "0")
        {
            getLeaderboardCoinButton.gameObject.SetActive(true);
        }
        else
        {
            getLeaderboardCoinButton.gameObject.SetActive(false);
        }
    }

    public void SetLeaderboardRewardButton(UnityEngine.Events.UnityAction func)
    {
        getLeaderboardCoinButton.onClick.RemoveAllListeners();
        getLeaderboardCoinButton.onClick.AddListener(func);
    }
    /// <summary>
    /// The one click handler shared by the big and small system buttons. It opens whatever link
    /// holds at click time.
    /// </summary>
    private void SystemMessageButtonClick()
    {
        Application.OpenURL(link);    // go to the link
    }
    /// <summary>
    /// Builds on OnEnable having hidden the image and disabled the button. It reveals the image
    /// and, unless the link is "not_found", enables the button. With "not_found" the button stays
    /// disabled and link keeps its earlier value.
    /// </summary>
    public void FillSystemMessage_BigImage(Texture bigImage, string buttonLink,string messageTitle)
    {
        if (type != MessageType.System)
            return;
        this.titleText.text = messageTitle.faConvert();
        if (this.bigImage != null)
        {
            this.bigImage.gameObject.SetActive(true);
            this.bigImage.texture = bigImage;
        }
        if (buttonLink != "not_found")
        {
            // Only the Button component is enabled, not its GameObject, matching OnEnable, which
            // disables the component instead of hiding the object.
            bigButton.enabled = true;
            link = buttonLink;
            bigButton.onClick.RemoveAllListeners();
            bigButton.onClick.AddListener(SystemMessageButtonClick);
        }
    }

    /// <summary>
    /// Reveals the small image and text and, for a link other than "not_found", activates the small
    /// button's GameObject. The big image and big text stay as OnEnable left them.
    /// </summary>
    public void FillSystemMessage_SmallImage(Texture smallImage, string smallText, string smallButtonLink,string messageTitle)
    {
        if (type != MessageType.System)
            return;

        this.titleText.text = messageTitle.faConvert();

        if (this.smallImage != null)
        {
            this.smallImage.gameObject.SetActive(true);
            this.smallImage.texture = smallImage;
        }
        if (this.smallText != null)
        {
            this.smallText.gameObject.SetActive(true);
            this.smallText.text = smallText.faConvert();
        }
        if (smallButtonLink != "not_found")
        {
            smallbutton.gameObject.SetActive(true);
            link = smallButtonLink;
            smallbutton.onClick.RemoveAllListeners();
            smallbutton.onClick.AddListener(SystemMessageButtonClick);
        }
    }
    /// <summary>
    /// A text-only variant. It reveals bigText and uses the small button for the link, leaving both
    /// images hidden.
    /// </summary>
    public void FillSystemMessage(string bigText, string smallButtonLink, string messageTitle)
    {
        if (type != MessageType.System)
            return;

        this.titleText.text = messageTitle.faConvert();
        if (this.bigText != null)
        {
            this.bigText.gameObject.SetActive(true);
            this.bigText.text = bigText.faConvert();
        }
        if (smallButtonLink != "not_found")
        {
            smallbutton.gameObject.SetActive(true);
            link = smallButtonLink;
            smallbutton.onClick.RemoveAllListeners();
            smallbutton.onClick.AddListener(SystemMessageButtonClick);
        }
    }
    #endregion

    #region another
    /// <summary>
    /// Sets the button's visibility directly and overrides whatever the last fill chose.
    /// </summary>
    public void ActiveLeaderboardRewardButton(bool active)
    {
        getLeaderboardCoinButton.gameObject.SetActive(active);
    }
    public void ActiveCompetitionRewardButton(bool active)
    {
        getCompetitionRewardButton.gameObject.SetActive(active);
    }
    #endregion

    #region Follow Friend Messages
    /// <summary>
    /// The handler is replaced on each fill, so the follow button always opens the versus panel for
    /// the most recently stored otherID.
    /// </summary>
    public void FillFollowFriendMessage(string descript, string otherID, Texture2D _tex)
    {
        if (type != MessageType.FollowFriend)
            return;

        followimage.texture = _tex;
        followDescriptionText.text = descript.faConvert();
        followOtherID = otherID;
        followVersusButton.onClick.RemoveAllListeners();
        followVersusButton.onClick.AddListener(OpenFollowVersusPanel);
    }
    /// <summary>
    /// Same as the overload above, but the image keeps its current texture.
    /// </summary>
    public void FillFollowFriendMessage(string descript, string otherID)
    {
        if (type != MessageType.FollowFriend)
            return;

        followDescriptionText.text = descript.faConvert();
        followOtherID = otherID;
        followVersusButton.onClick.RemoveAllListeners();
        followVersusButton.onClick.AddListener(OpenFollowVersusPanel);
    }

    public void OpenFollowVersusPanel()
    {
        GetVersusData.instance.GetVersusPanelData_OpenPanel(followOtherID);
    }
    #endregion

    /// <summary>
    /// This runs every time the object becomes active, so a system fill has to come after
    /// activation. Parts revealed by a fill made while the object was inactive are hidden again
    /// here. All six fields are used without null checks for the System type.
    /// </summary>
    private void OnEnable()
    {
        // hide the optional system message parts until a fill shows them
        if (MessageType.System == type)
        {
            this.bigImage.gameObject.SetActive(false);
            this.bigText.gameObject.SetActive(false);
            bigButton.enabled = false;

            smallText.gameObject.SetActive(false);
            smallImage.gameObject.SetActive(false);
            smallbutton.gameObject.SetActive(false);
        }
    }
}
