/// <summary>
/// Cast from the server's message type: 0 and 4 are the competition tab, 1 and 2 the system tab, 3
/// the follow tab (FetchMessageList).
/// </summary>
public enum MessageType
{
    CompetitionResult, LeaderboardReward, System, FollowFriend, CompetitionInvite
}
