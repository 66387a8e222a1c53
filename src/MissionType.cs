/// <summary>
/// Six mission kinds numbered zero to five, starting with OrderN.
/// </summary>
public enum MissionType
{
    OrderN,
    OrderS,
    Wafer,
    Food,
    Bear,
    IceCream,
}
