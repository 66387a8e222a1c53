using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the board and settles it: pieces fall into emptied cells, new ones fill from the top,
/// and runs of three or more burst until the board is full and still.
/// </summary>
public class MatchManager : MonoBehaviour
{
    public static MatchManager Instance;

    const int Width = 9;
    const int Height = 9;
    const float CellSize = 0.72f;
    /// <summary> Time given to each fall and fill </summary>
    const float FallTime = 0.2f;

    /// <summary> All cells, row by row from the top left </summary>
    public List<Board> m_ListBoard = new List<Board>();
    public List<ColorType> m_AppearColor = new List<ColorType>();
    /// <summary> On while a combination plays; Matching waits for it </summary>
    public bool SpecialEffect;
    public int m_ComboCount;
    public StepType m_StepType;

    Coroutine m_Matching;

    void Awake()
    {
        Instance = this;
    }

    /// <summary> A combo for a match (true) or a paid tool (false); both count alike </summary>
    public void ComboPlus(bool isMatch)
    {
        m_ComboCount++;
    }

    public void SetStep(StepType step)
    {
        m_StepType = step;
        if (step == StepType.Matching)
        {
            if (m_Matching != null)
                StopCoroutine(m_Matching);
            m_Matching = StartCoroutine(Co_Matching());
        }
    }

    /// <summary> Every stage gets the same 9x9 board of five colours </summary>
    public void StartGame(int stage)
    {
        StopAllCoroutines();
        for (int i = 0; i < m_ListBoard.Count; i++)
        {
            Destroy(m_ListBoard[i].gameObject);
        }
        m_ListBoard.Clear();
        m_AppearColor = new List<ColorType> { ColorType.Red, ColorType.Yellow, ColorType.Green, ColorType.Blue, ColorType.Purple };
        SpecialEffect = false;
        m_ComboCount = 0;

        for (int y = 0; y < Height; y++)
        {
            for (int x = 0; x < Width; x++)
            {
                GameObject go = new GameObject("Board_" + x + "_" + y);
                go.transform.parent = transform;
                go.transform.localPosition = new Vector3((x - Width / 2) * CellSize, (Height / 2 - y) * CellSize, 0f);
                m_ListBoard.Add(go.AddComponent<Board>());
            }
        }
        for (int y = 0; y < Height; y++)
        {
            for (int x = 0; x < Width; x++)
            {
                Board[] near = GetBoard(x, y).m_Near;
                near[(int)SQR_DIR.TOP] = GetBoard(x, y - 1);
                near[(int)SQR_DIR.BOTTOM] = GetBoard(x, y + 1);
                near[(int)SQR_DIR.LEFT] = GetBoard(x - 1, y);
                near[(int)SQR_DIR.RIGHT] = GetBoard(x + 1, y);
                near[(int)SQR_DIR.TOPRIGHT] = GetBoard(x + 1, y - 1);
                near[(int)SQR_DIR.TOPLEFT] = GetBoard(x - 1, y - 1);
                near[(int)SQR_DIR.BOTTOMLEFT] = GetBoard(x - 1, y + 1);
                near[(int)SQR_DIR.BOTTOMRIGHT] = GetBoard(x + 1, y + 1);
            }
        }
        // Filled row by row, never giving a piece the colour of the two before it on its left or above.
        for (int y = 0; y < Height; y++)
        {
            for (int x = 0; x < Width; x++)
            {
                List<ColorType> colors = new List<ColorType>(m_AppearColor);
                if (x >= 2 && GetBoard(x - 1, y).m_Item.m_Color == GetBoard(x - 2, y).m_Item.m_Color)
                    colors.Remove(GetBoard(x - 1, y).m_Item.m_Color);
                if (y >= 2 && GetBoard(x, y - 1).m_Item.m_Color == GetBoard(x, y - 2).m_Item.m_Color)
                    colors.Remove(GetBoard(x, y - 1).m_Item.m_Color);
                GetBoard(x, y).GenItem(ItemType.None, colors[Random.Range(0, colors.Count)]);
            }
        }
        m_StepType = StepType.Wait;
    }

    Board GetBoard(int x, int y)
    {
        if (x < 0 || x >= Width || y < 0 || y >= Height)
            return null;
        return m_ListBoard[y * Width + x];
    }

    IEnumerator Co_Matching()
    {
        while (true)
        {
            while (SpecialEffect || IsBrusting())
                yield return null;
            if (Fall())
            {
                yield return new WaitForSeconds(FallTime);
                continue;
            }
            if (!BrustRuns())
                break;
        }
        m_StepType = StepType.Wait;
        m_Matching = null;
    }

    bool IsBrusting()
    {
        for (int i = 0; i < m_ListBoard.Count; i++)
        {
            if (m_ListBoard[i].m_ItemBrusting)
                return true;
        }
        return false;
    }

    /// <summary> Pieces drop into the empty cells below them and new ones fill each column from the top </summary>
    bool Fall()
    {
        bool moved = false;
        for (int x = 0; x < Width; x++)
        {
            int to = Height - 1;
            for (int y = Height - 1; y >= 0; y--)
            {
                Board bd = GetBoard(x, y);
                if (bd.m_Item == null)
                    continue;
                if (y != to)
                {
                    GetBoard(x, to).SetItem(bd.m_Item);
                    bd.m_Item = null;
                    moved = true;
                }
                to--;
            }
            for (int y = to; y >= 0; y--)
            {
                GetBoard(x, y).GenItem(ItemType.None, ColorType.Rnd);
                moved = true;
            }
        }
        return moved;
    }

    /// <summary> Bursts every run of three or more NormalItems of one colour in a row or column </summary>
    bool BrustRuns()
    {
        List<Board> list = new List<Board>();
        for (int y = 0; y < Height; y++)
        {
            for (int x = 0; x < Width; x++)
            {
                AddRun(list, x, y, 1, 0);
                AddRun(list, x, y, 0, 1);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Brust(false);
        }
        if (list.Count > 0)
            ComboPlus(true);
        return list.Count > 0;
    }

    /// <summary> Adds the run starting at x, y in the step's direction when it is three or longer </summary>
    void AddRun(List<Board> list, int x, int y, int stepX, int stepY)
    {
        ColorType color = RunColor(GetBoard(x, y));
        if (color == ColorType.None || RunColor(GetBoard(x - stepX, y - stepY)) == color)
            return;
        int len = 1;
        while (RunColor(GetBoard(x + stepX * len, y + stepY * len)) == color)
            len++;
        for (int i = 0; len >= 3 && i < len; i++)
        {
            Board bd = GetBoard(x + stepX * i, y + stepY * i);
            if (!list.Contains(bd))
                list.Add(bd);
        }
    }

    /// <summary> The colour a cell counts with in a run: only NormalItems have one </summary>
    ColorType RunColor(Board bd)
    {
        if (bd == null || !(bd.m_Item is NormalItem))
            return ColorType.None;
        return bd.m_Item.m_Color;
    }
}
