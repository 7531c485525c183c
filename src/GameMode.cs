/// <summary>
/// Three game modes, valued 0, 1 and 2 in declaration order.
/// </summary>
public enum GameMode
{
    Singleplayer, MatchMaking, Compete
}
