/// <summary>
/// Three plain string fields: name, error and status.
/// </summary>
public class NameJSONContent
{
    public string name;
    public string error;
    public string status;
}
