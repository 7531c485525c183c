/// <summary>
/// Four car types, each with its own saved accident total in MissionDataBase.
/// </summary>
public enum PeopleCarType
{
    Pride, Nissan, Bus, Minibus
}
