/// <summary>
/// Three result values, Win, Lose and UnsuccessSend; Win is the default.
/// </summary>
public enum CompeteResultType
{
    Win, Lose, UnsuccessSend
}
