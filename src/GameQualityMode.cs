/// <summary>
/// Two graphics quality settings; High, value 0, is the default.
/// </summary>
public enum GameQualityMode
{
    High, Low
}
