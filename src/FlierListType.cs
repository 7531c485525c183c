/// <summary>
/// Names the two flier lists, public and friends, one value each.
/// </summary>
public enum FlierListType
{
    Public, Friends
}
