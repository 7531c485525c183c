/*
 * Drives one message row. Init stores the link, type and new flag and binds the click handler. A
 * click opens the matching view behind a wait panel and starts a coroutine that downloads the
 * message as JSON, parses it into that type's data class, may fetch one picture, fills the view
 * held in mc and hides the wait panel. mc and imageLoaded are set by the click and read by the
 * coroutine, so each click and its download work as a pair. A failed download closes the view and
 * shows the no-net dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class MessageButtonsController : MonoBehaviour {

    public Button myButton;
    public Text myTtileText;
    public GameObject newTagImage;
    /// <summary>
    /// The view controller picked on click; the coroutine writes the parsed message into it.
    /// </summary>
    private MessageController mc;
    private MessageType myType;
    private string myLink;
    private string myTitle;
    /// <summary>
    /// True until the first successful open; guards the one-time decrement of the shared
    /// new-message count.
    /// </summary>
    private bool newMessage;
    private Texture2D systemMessageImage;
    private Texture2D leaderboardImage;
    private Texture2D followFriendImage;
    private Texture2D competitionInviteImage;
    /// <summary>
    /// Reset on every click, so a picture left from an earlier open never selects an image layout
    /// for a later one.
    /// </summary>
    private bool imageLoaded;

    void Start () {
		
	}

    /// <summary>
    /// Removing listeners first leaves exactly one click handler, even when Init runs again on the
    /// same row.
    /// </summary>
    public void Init(string link, string title, bool isNew, MessageType type)
    {
        myLink = link;
        myTtileText.text = Fa.faConvert(title);
        newMessage = isNew;
        newTagImage.SetActive(isNew);
        myType = type;
        myButton.onClick.RemoveAllListeners();
        myButton.onClick.AddListener(myButtonOnClick);
    }
    void myButtonOnClick()
    {
        imageLoaded = false;

        // Each branch picks the view for this type, shows the wait panel and opens it before the
        // download starts. The wait panel is hidden after a successful parse. On a request error
        // the view closes with it and the no-net message shows.
        if (myType == MessageType.CompetitionResult)
        {
            mc = MessagesPanelController.instance.GetMessageContoller(MessageType.CompetitionResult);
            MessagesPanelController.instance.ActiveWaitPanel(true);
            MessagesPanelController.instance.OpenMessage(MessageType.CompetitionResult);
        }
        else if (myType == MessageType.CompetitionInvite)
        {
            mc = MessagesPanelController.instance.GetMessageContoller(MessageType.CompetitionInvite);
            MessagesPanelController.instance.ActiveWaitPanel(true);
            MessagesPanelController.instance.OpenMessage(MessageType.CompetitionInvite);
        }
        else if (myType == MessageType.LeaderboardReward)
        {
            mc = MessagesPanelController.instance.GetMessageContoller(MessageType.LeaderboardReward);
            MessagesPanelController.instance.ActiveWaitPanel(true);
            MessagesPanelController.instance.OpenMessage(MessageType.LeaderboardReward);
        }
        else if (myType == MessageType.System)
        {
            mc = MessagesPanelController.instance.GetMessageContoller(MessageType.System);
            MessagesPanelController.instance.ActiveWaitPanel(true);
            MessagesPanelController.instance.OpenMessage(MessageType.System);
        }
        else if (myType == MessageType.FollowFriend)
        {
            mc = MessagesPanelController.instance.GetMessageContoller(MessageType.FollowFriend);
            MessagesPanelController.instance.ActiveWaitPanel(true);
            MessagesPanelController.instance.OpenMessage(MessageType.FollowFriend);
        }

        ButtonSounds.instance.PlayNornalButtonClick();
        // The coroutine is started by its method name, so renaming cFetchDataFromServer breaks
        // this call with no compile error; each click starts a new run and does not stop earlier
        // ones.
        StartCoroutine("cFetchDataFromServer");
    }
    IEnumerator cFetchDataFromServer()
    {
        // A random integer is added as the kjn parameter with &, which assumes myLink already
        // carries a query string.
        WWW dataRequest = new WWW(myLink + "&kjn=" + Random.Range(545, 6498646).ToString());
        yield return dataRequest;
        // Only this JSON request decides success or failure; a failed picture download below falls
        // back to a text-only layout instead.
        if (dataRequest.error == null)
        {
            string jsonString = dataRequest.text;

            switch (myType)
            {
                case MessageType.CompetitionResult:
                    CompetitionResult cr = JsonUtility.FromJson<CompetitionResult>(jsonString);
                    mc.FillCompetitionResultMessage(
                        cr.title,
                        CarsImageController.instance.GetCarImage(cr.opponentCar),
                        CarsImageController.instance.GetCarImage(cr.myCar),
                        cr.opponentRank,
                        cr.myRank,
                        cr.opponentName,
                        cr.myName,
                        cr.opponentScore,
                        cr.myScore,
                        cr.rewardMessage,
                        cr.isReward);

                    // GetServerReward is initialized with the competition type and reward_id
                    // before its GetReward method is bound to the view's button, and this happens
                    // only when isReward is true.
                    if (cr.isReward)
                    {
                        GetServerReward.instance.Initialize(RewardType.Competition, cr.reward_id);
                        mc.SetCompetitionGetRewardButton(GetServerReward.instance.GetReward);
                    }
                    MessagesPanelController.instance.ActiveWaitPanel(false);
                    break;
                case MessageType.CompetitionInvite:
                    CompetitionInvite cim = JsonUtility.FromJson<CompetitionInvite>(jsonString);
                    // The invite button is set up before the view's text is filled.
                    mc.InitCompetitionInviteButton(cim.competitionId, cim.inviterName, cim.exactScore, cim.carNumber, cim.random_seed);
                    mc.FillCompetitionInviteMessage(
                        CarsImageController.instance.GetCarImage(cim.carNumber),
                        cim.acceptBefore,
                        cim.inviterName,
                        cim.inviterLevel,
                        cim.scoreRange,
                        cim.coinRewardAmount,
                        cim.expRewardAmount);
                    MessagesPanelController.instance.ActiveWaitPanel(false);
                    break;
                case MessageType.LeaderboardReward:
                    LeaderboardReward lr = JsonUtility.FromJson<LeaderboardReward>(jsonString);
                    // An empty or "-1" link skips the picture; otherwise a random r parameter is
                    // added with ?, which assumes this link has no query string of its own.
                    if (!string.IsNullOrEmpty(lr.imageLink) && lr.imageLink != "-1")
                    {
                        WWW getTextureRequest = new WWW(lr.imageLink + "?r=" + Random.Range(1, 99999));
                        yield return getTextureRequest;

                        if(getTextureRequest.error == null)
                        {
                            leaderboardImage = getTextureRequest.texture;
                            imageLoaded = true;
                        }              
                        getTextureRequest.Dispose();
                    }
                    // The overload with a texture is chosen only if the download worked. Unlike
                    // the competition result, the reward button is always wired here.
                    if(imageLoaded)
                    {
                        mc.FillLeaderboardMessage(leaderboardImage, lr.rewardMessage, lr.coinCount);
                    }
                    else
                    {
                        mc.FillLeaderboardMessage(lr.rewardMessage, lr.coinCount);
                    }
                    
                    GetServerReward.instance.Initialize(RewardType.Leaderboard, lr.reward_id);
                    mc.SetLeaderboardRewardButton(GetServerReward.instance.GetReward);
                    MessagesPanelController.instance.ActiveWaitPanel(false);
                    break;
                case MessageType.System:
                    SystemMessage sm = JsonUtility.FromJson<SystemMessage>(jsonString);
                    // Only the exact value "not_found" skips the download.
                    if(sm.imageLink != "not_found")
                    {
                        WWW imageRequest = new WWW(sm.imageLink + "?r=" + Random.Range(1, 99999));
                        yield return imageRequest;
                        if (imageRequest.error == null)
                        {
                            systemMessageImage = imageRequest.texture;
                            imageLoaded = true;
                        }
                        imageRequest.Dispose();
                    }
                    // With a picture, a text of "not_found" selects the big-image layout and any
                    // other text selects the small-image one; without a picture, the text layout
                    // is used whatever the text holds.
                    if(imageLoaded)
                    {
                        if(sm.text == "not_found")
                        {
                            mc.FillSystemMessage_BigImage(systemMessageImage, sm.link, sm.title);
                        }
                        else
                        {
                            mc.FillSystemMessage_SmallImage(systemMessageImage, sm.text, sm.link, sm.title);
                        }
                    }
                    else
                    {
                        mc.FillSystemMessage(sm.text, sm.link, sm.title);
                    }
                    MessagesPanelController.instance.ActiveWaitPanel(false);
                    break;
                case MessageType.FollowFriend:
                    FollowFriend ffm = JsonUtility.FromJson<FollowFriend>(jsonString);
                    if (!string.IsNullOrEmpty(ffm.imageLink) && ffm.imageLink != "-1")
                    {
                        // Requested as given, without the random parameter that the other picture
                        // downloads add.
                        WWW followFriendImageRequest = new WWW(ffm.imageLink);
                        yield return followFriendImageRequest;
                        if(followFriendImageRequest.error== null)
                        {
                            followFriendImage = followFriendImageRequest.texture;
                            imageLoaded = true;
                        }     
                        followFriendImageRequest.Dispose();
                    }
                    if(imageLoaded)
                    {
                        mc.FillFollowFriendMessage(ffm.description, ffm.player_id, followFriendImage);
                    }
                    else
                    {
                        mc.FillFollowFriendMessage(ffm.description, ffm.player_id);
                    }
                    MessagesPanelController.instance.ActiveWaitPanel(false);
                    break;
            }

            // Only a successful open of a new message lowers FetchMessageList.newMessagesCount and
            // updates the menu badge; clearing newMessage first stops a second open from lowering
            // it again, and a failed download leaves the flag set for the next try.
            if (newMessage)
            {
                newMessage = false;
                FetchMessageList.newMessagesCount--;
                MenuCanvasController.instance.SetNewMessageCountNotif(FetchMessageList.newMessagesCount);
                newTagImage.SetActive(false);
            }
        }
        else
        {
            MessagesPanelController.instance.ActiveWaitPanel(false);
            MessagesPanelController.instance.CloseMessage();
            DialogBoxController.instance.ShowNoNetMessage();
        }
        // Disposed on both paths, after the response has been read.
        dataRequest.Dispose();
    }
}
