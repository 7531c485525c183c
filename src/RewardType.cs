/// <summary>
/// Sent to the server as the reward's type (GetServerReward).
/// </summary>
public enum RewardType
{
    Leaderboard, Competition
}
