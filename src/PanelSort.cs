/// <summary>
/// Five panel layering values; declared order, not name, sets each numeric value.
/// </summary>
public enum PanelSort
{
    B_Default,
    B_Bottom,
    I_Back,
    I_Front,
    B_Upper
}
