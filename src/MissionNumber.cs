/// <summary>
/// Three values, One to Three, held as 0 to 2 when cast.
/// </summary>
public enum MissionNumber
{
    One, Two, Three
}
