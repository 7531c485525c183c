/// <summary>
/// Two passenger sides, up and down; UpSide, value 0, is the default.
/// </summary>
public enum PassengerSide
{
    UpSide, DownSide
}
