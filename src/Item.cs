using UnityEngine;

/// <summary>
/// A piece in a board cell. Its picture is m_SpriteRender on a child, so a shake can move it alone.
/// </summary>
public class Item : MonoBehaviour
{
    /// <summary> The two pieces of the last swap, read by the combinations </summary>
    public static Item Swap_A;
    public static Item Swap_B;

    public Board m_Board;
    public ColorType m_Color;
    public ItemType m_ItemType;
    public SpriteRenderer m_SpriteRender;
}

/// <summary> A coloured piece, plain (ItemType.None) or special </summary>
public class NormalItem : Item
{
}

/// <summary> An obstacle: a line ray stops once it has burst a spiral </summary>
public class SpiralItem : Item
{
}

/// <summary> An obstacle whose m_ItemType names the ability Ability_JellyMon fires </summary>
public class JellyMon : Item
{
}
