/*
 * A singleton that owns the messages panel and its five type-specific card panels. A caller looks
 * up the MessageController for a MessageType, fills it, and shows the card with OpenMessage.
 * CloseMessage hides every card and then the parent panel. Awake stores the instance, so instance
 * is only set once this object has awoken.
 */
using UnityEngine;

public class MessagesPanelController : MonoBehaviour
{
    public static MessagesPanelController instance;

    public GameObject messagesPanel;
    public GameObject waitPanelObject;

    [Space(8)]
    public GameObject competitionMessagePanel;
    public GameObject competitionInviteMessagePanel;
    public GameObject leaderboardRewardMessagePanel;
    public GameObject systemMessagePanel;
    public GameObject followFriendMessagePanel;

    [Space(8)]
    public MessageController competitionMessageController;
    public MessageController competitionInviteMessageController;
    public MessageController leaderboardRewardMessageController;
    public MessageController systemMessageController;
    public MessageController followFriendMessageController;

    void Awake()
    {
        instance = this;
    }

    public MessageController GetMessageContoller(MessageType type)
    {
        if (type == MessageType.CompetitionResult)
        {
            return competitionMessageController;
        }
        else if (type == MessageType.CompetitionInvite)
        {
            return competitionInviteMessageController;
        }
        else if (type == MessageType.LeaderboardReward)
        {
            return leaderboardRewardMessageController;
        }
        else if (type == MessageType.System)
        {
            return systemMessageController;
        }
        else if (type == MessageType.FollowFriend)
        {
            return followFriendMessageController;
        }

        // A type not listed falls back to the competition result controller instead of null. That
        // controller's fills then return early unless the type is CompetitionResult.
        return competitionMessageController;
    }

    public void OpenMessage(MessageType type)
    {
        // OpenMessage only turns panels on and never hides a card opened earlier. Calling
        // CloseMessage between two opens is what keeps just one card visible.
        messagesPanel.SetActive(true);

        switch (type)
        {
            case MessageType.CompetitionResult:
                competitionMessagePanel.SetActive(true);
                break;
            case MessageType.CompetitionInvite:
                competitionInviteMessagePanel.SetActive(true);
                break;
            case MessageType.LeaderboardReward:
                leaderboardRewardMessagePanel.SetActive(true);
                break;
            case MessageType.System:
                systemMessagePanel.SetActive(true);
                break;
            case MessageType.FollowFriend:
                followFriendMessagePanel.SetActive(true);
                break;
        }
    }

    public void CloseMessage()
    {
        // Every card is hidden before the parent, so the next OpenMessage starts with only its
        // chosen card turning on.
        competitionMessagePanel.SetActive(false);
        competitionInviteMessagePanel.SetActive(false);
        leaderboardRewardMessagePanel.SetActive(false);
        systemMessagePanel.SetActive(false);
        followFriendMessagePanel.SetActive(false);

        messagesPanel.SetActive(false);
    }

    public void ActiveWaitPanel(bool active)
    {
        waitPanelObject.SetActive(active);
    }
}
