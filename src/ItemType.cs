/// <summary>
/// None is 0, a plain piece. The others are the special pieces, each firing its own ability when burst.
/// </summary>
public enum ItemType
{
    None,
    Line_X,
    Line_Y,
    Line_C,
    Bomb,
    Rainbow
}
