/// <summary>
/// Compared with CarClass through int casts, so One..Five match CarClass; Special is above every
/// car class.
/// </summary>
public enum PassengerClass
{
    One, Two, Three, Four, Five, Special
}
