/// <summary>
/// Cast from the server's intStatus (FlierStatusList_Controller).
/// </summary>
public enum FlierStatus
{
    Lose, Win, Waiting
}
