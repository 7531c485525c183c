/// <summary>
/// A lane of a cross street; (int)line + 1 is its number for draw order.
/// </summary>
public enum StreetLine
{
    One, Two, Three, Four
}
