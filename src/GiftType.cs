/// <summary>
/// Cast from the server's gift type (GiftCodeController).
/// </summary>
public enum GiftType
{
    Coin, Car, TelvelinStuff
}
