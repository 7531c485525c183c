using System;

/// <summary>
/// The Giftcode answer: type is a GiftType, index a CarModel or TelvelinStuff, amount the coins.
/// </summary>
[Serializable]
public class Gift
{
    public int type;
    public string amount;
    public int index;
    public string description;
}
