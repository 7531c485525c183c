/// <summary>
/// Compared with PassengerClass through int casts, so both start at One = 0.
/// </summary>
public enum CarClass
{
    One, Two, Three, Four, Five
}
