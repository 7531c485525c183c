/// <summary>
/// Three barrier kinds; the first, NissanHendonoe, is the default value.
/// </summary>
public enum BarrierType
{
    NissanHendonoe, Khak, TrashPride
}
