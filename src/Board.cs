using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of the board. Its piece is a child object at the cell's origin.
/// </summary>
public class Board : MonoBehaviour
{
    public Item m_Item;
    /// <summary> On from Brust until the piece is gone </summary>
    public bool m_ItemBrusting;
    public bool m_IsCakeBoard;
    /// <summary> Neighbours indexed by SQR_DIR (null past the edge), linked by MatchManager </summary>
    public Board[] m_Near = new Board[9];

    public bool IsItemExist
    {
        get { return m_Item != null; }
    }

    public Board this[SQR_DIR dir]
    {
        get { return m_Near[(int)dir]; }
    }

    /// <summary> This cell and those beyond it in dir: depth 0 runs to the edge, n takes n cells. </summary>
    public List<Board> GetBoardDir(SQR_DIR dir, int depth)
    {
        List<Board> list = new List<Board>();
        for (Board bd = this; bd != null && (depth == 0 || list.Count < depth); bd = bd[dir])
        {
            list.Add(bd);
        }
        return list;
    }

    /// <summary>
    /// The ring of cells at distance from this one: with flag the square ring (most steps along
    /// either axis), without it the diamond ring (straight steps added up).
    /// </summary>
    public List<Board> GetBoardAround(int distance, bool flag = true)
    {
        List<Board> list = new List<Board>();
        for (int dy = -distance; dy <= distance; dy++)
        {
            for (int dx = -distance; dx <= distance; dx++)
            {
                int d = flag ? Mathf.Max(Mathf.Abs(dx), Mathf.Abs(dy)) : Mathf.Abs(dx) + Mathf.Abs(dy);
                Board bd = d == distance ? Offset(dx, dy) : null;
                if (bd != null)
                    list.Add(bd);
            }
        }
        return list;
    }

    /// <summary> The square ring at distance round the 2x2 block whose top-left cell this is </summary>
    public List<Board> GetBoardAround2X2(int distance)
    {
        List<Board> list = new List<Board>();
        for (int dy = -distance; dy <= distance + 1; dy++)
        {
            for (int dx = -distance; dx <= distance + 1; dx++)
            {
                bool edge = dx == -distance || dx == distance + 1 || dy == -distance || dy == distance + 1;
                Board bd = edge ? Offset(dx, dy) : null;
                if (bd != null)
                    list.Add(bd);
            }
        }
        return list;
    }

    /// <summary> The cell dx to the right and dy down, walked through the neighbours </summary>
    Board Offset(int dx, int dy)
    {
        Board bd = this;
        for (int i = 0; bd != null && i < Mathf.Abs(dx); i++)
            bd = bd[dx > 0 ? SQR_DIR.RIGHT : SQR_DIR.LEFT];
        for (int i = 0; bd != null && i < Mathf.Abs(dy); i++)
            bd = bd[dy > 0 ? SQR_DIR.BOTTOM : SQR_DIR.TOP];
        return bd;
    }

    /// <summary>
    /// After delay (at least one frame) the piece bursts; a special NormalItem fires its ability first.
    /// The flags tell where the burst comes from (a ray or ring, a combination, the ghost); every
    /// kind bursts alike here. A cell already bursting or empty does nothing.
    /// </summary>
    public void Brust(bool isAbility, float delay = 0f, bool isCombine = false, bool isGhost = false)
    {
        if (m_ItemBrusting || m_Item == null)
            return;
        m_ItemBrusting = true;
        StartCoroutine(Co_Brust(delay));
    }

    IEnumerator Co_Brust(float delay)
    {
        if (delay > 0f)
            yield return new WaitForSeconds(delay);
        else
            yield return null;

        ItemType type = m_Item is NormalItem ? m_Item.m_ItemType : ItemType.None;
        switch (type)
        {
            case ItemType.Line_X:
                AbilityManager.Instance.Ability_LineX(this);
                break;
            case ItemType.Line_Y:
                AbilityManager.Instance.Ability_LineY(this);
                break;
            case ItemType.Line_C:
                AbilityManager.Instance.Ability_Cross(this);
                break;
            case ItemType.Bomb:
                // The bomb's cell empties when its blast goes off.
                AbilityManager.Instance.Ability_Bomb(this, 1, EndBrust);
                yield break;
            case ItemType.Rainbow:
                AbilityManager.Instance.Ability_Rainbow(this);
                break;
        }
        EndBrust();
    }

    void EndBrust()
    {
        RemoveItem();
        m_ItemBrusting = false;
    }

    /// <summary> The piece goes without firing; a type other than None leaves a new piece of its colour </summary>
    public void CombineBrust(ItemType type)
    {
        ColorType color = m_Item != null ? m_Item.m_Color : ColorType.Rnd;
        RemoveItem();
        if (type != ItemType.None)
            GenItem(type, color);
    }

    void RemoveItem()
    {
        if (m_Item != null)
            Destroy(m_Item.gameObject);
        m_Item = null;
    }

    /// <summary> A new NormalItem replaces the cell's piece; a rainbow has no colour </summary>
    public NormalItem GenItem(ItemType type, ColorType color)
    {
        return GenItem<NormalItem>(type, type == ItemType.Rainbow ? ColorType.None : color);
    }

    /// <summary> A new piece of class T replaces the cell's piece; Rnd takes an appearing colour </summary>
    public T GenItem<T>(ItemType type, ColorType color) where T : Item
    {
        if (color == ColorType.Rnd)
        {
            List<ColorType> colors = MatchManager.Instance.m_AppearColor;
            color = colors[Random.Range(0, colors.Count)];
        }
        GameObject go = new GameObject(typeof(T).Name);
        T item = go.AddComponent<T>();
        item.m_ItemType = type;
        item.m_Color = color;
        GameObject sprite = new GameObject("Sprite");
        sprite.transform.parent = go.transform;
        item.m_SpriteRender = sprite.AddComponent<SpriteRenderer>();
        SetItem(item);
        return item;
    }

    /// <summary> Puts the piece in this cell, replacing what it held </summary>
    public void SetItem(Item item)
    {
        if (m_Item != null && m_Item != item)
            Destroy(m_Item.gameObject);
        m_Item = item;
        item.m_Board = this;
        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
    }
}
