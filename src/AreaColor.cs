/// <summary>
/// Three area colors; Green comes first and is the default value.
/// </summary>
public enum AreaColor
{
    Green, Yellow, Red
}
