/// <summary>
/// Two contact kinds; Public comes first and is the default value.
/// </summary>
public enum ContactType
{
    Public, Friend
}
