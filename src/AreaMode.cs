/// <summary>
/// Four area modes; PickUp comes first and is the default value.
/// </summary>
public enum AreaMode
{
    PickUp, Hide, Expired, Drop
}
