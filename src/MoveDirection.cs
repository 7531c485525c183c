/// <summary>
/// Two directions, up and down; ToUp, value 0, is the default.
/// </summary>
public enum MoveDirection
{
    ToUp, ToDown
}
