/// <summary>
/// Passenger kinds: five class levels of men, five of women, then ten characters.
/// </summary>
public enum PassengerName
{
    VeryLowClassMan, LowClassMan, NormalClassMan, HighClassMan, VeryHighClassMan,
    VeryLowClassWoman, LowClassWoman, NormalClassWoman, HighClassWoman, VeryHighClassWoman,
    Batman, SpiderMan, Looty, Mario, Sonic, Raphael, NMD, Undertaker, PinkPanther, Charlie
}
