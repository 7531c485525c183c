/// <summary>
/// Cast from the server's gift index (GiftCodeController), so the order is that of its switch.
/// </summary>
public enum TelvelinStuff
{
    ParentPrays, RenPlusOne, RentPlusTwo, Providence, CoinMagnetPlus, NitroPlus, SlowMoPlus,
    SuperPowerPlus, HalfCoinItemWatchAds, HalfTicketTime, KingCasset, PinkPantherPass,
    SpiderManPass, UndertTakerPass, BatmanPass, SonicPass, MarioPass, RaphaelPass, NoMorDollsPass
}
