/// <summary>
/// Mystery item kinds numbered from zero; Last sits after Chameleon at 21, the count of members
/// before it.
/// </summary>
public enum MysteryItemType
{
    Normal = 0,
	Line,
	Bomb,
	XLine,
	Rainbow,
	Normal_Ice,
    Line_Ice,
    Bomb_Ice,
    XLine_Ice,
    Rainbow_Ice,
    Bread1,
    Bread2,
    Bread3,
    Bread4,
    Bread5,
    IceCream,
    JellyBear,
    Spiral,
    TimeBomb,
    Normal_Lolly,
    Chameleon,


    Last
}
