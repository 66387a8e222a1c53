/*
 * Schedules the board-clearing effects of special items, item combinations, purchasable tools,
 * obstacles and the ghost. It starts Unity coroutines that play visuals and sounds, then call
 * Brust on chosen boards with staggered delays. Most public entry points only start a coroutine,
 * so they return at once while bursts continue over later frames. Combination abilities read the
 * two swapped items from the static Item.Swap_A and Item.Swap_B, so both must still be set when
 * the ability starts. Several longer sequences hold MatchManager.SpecialEffect true for their
 * duration, and many invoke a complete callback partway through, before the surrounding bursts are
 * scheduled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Scene-wide component that other scripts reach through Instance.
/// </summary>
public class AbilityManager : MonoBehaviour
{
    #region Singleton
    /// <summary>
    /// Assigned in Awake by the last instance to wake.
    /// </summary>
    public static AbilityManager Instance;
    private void Awake()
    {
        Instance = this;
    }
    #endregion

    #region Field
    /// <summary>
    /// Overwritten in Start from MatchManager.Instance, so any value set in the Inspector is
    /// replaced.
    /// </summary>
    public MatchManager m_MatchMgr;
    public EffectManager m_EffectMgr;

    /// <summary>
    /// Seconds added per step along a line or per ring outward, so the cell at index 2 in a line
    /// bursts 0.16 s after the one at index 0.
    /// </summary>
    const float SerialBrustDelay = 0.08f;
    /// <summary>
    /// Extra per-step delay used only by the bonus cross, which makes its diagonals step every 0.11
    /// s.
    /// </summary>
    float BC_adddelay = 0.03f;
    #endregion

    #region BasicMethod
    /// <summary>
    /// Start runs after every Awake, so the other managers' Instance fields are already assigned
    /// when read here.
    /// </summary>
    void Start()
    {
        m_MatchMgr = MatchManager.Instance;
        m_EffectMgr = EffectManager.Instance;
    }
    #endregion

    #region Ability_SingleItem
    /// <summary>
    /// Clears the row through board. The effect is drawn centred on board, and shots go out from
    /// its left and right neighbours; this method does not burst board itself.
    /// </summary>
    public void Ability_LineX(Board board)
    {
        StartCoroutine(Co_Ability_LineX(board));
    }
    IEnumerator Co_Ability_LineX(Board board)
    {
        LineEffect effect = m_EffectMgr.GetLineEffect();
        // With no item on board the effect falls back to ColorType.None.
        effect.LineXEffect(board.transform.position, board.IsItemExist ? board.m_Item.m_Color : ColorType.None);
        Singleton<SoundManager>.Instance.PlayEffect("line");

        Shot_Dir(board[SQR_DIR.LEFT], SQR_DIR.LEFT);
        Shot_Dir(board[SQR_DIR.RIGHT], SQR_DIR.RIGHT);
        yield return null;
    }

    /// <summary>
    /// Column counterpart of Ability_LineX, shooting from the top and bottom neighbours.
    /// </summary>
    public void Ability_LineY(Board board)
    {
        StartCoroutine(Co_Ability_LineY(board));
    }
    IEnumerator Co_Ability_LineY(Board board)
    {
        LineEffect effect = m_EffectMgr.GetLineEffect();
        effect.LineYEffect(board.transform.position, board.IsItemExist ? board.m_Item.m_Color : ColorType.None);
        Singleton<SoundManager>.Instance.PlayEffect("line");

        Shot_Dir(board[SQR_DIR.TOP], SQR_DIR.TOP);
        Shot_Dir(board[SQR_DIR.BOTTOM], SQR_DIR.BOTTOM);
        yield return null;
    }
    /// <summary>
    /// Bursts the boards that GetBoardDir returns from board in direction dir, each 0.08 s after
    /// the previous one. A null start, as at the edge of the grid, does nothing.
    /// </summary>
    void Shot_Dir(Board board, SQR_DIR dir)
    {
        if(board == null)
        {
            return;
        }
        List<Board> boards = board.GetBoardDir(dir, 0);
        for (int i = 0; i < boards.Count; i++)
        {
            boards[i].Brust(true, SerialBrustDelay * i);
            // The SpiralItem board is still burst before the loop stops, so a spiral ends the shot
            // at its own cell.
            if (boards[i].m_Item is SpiralItem)
            {
                break;
            }
        }
    }

    public void Ability_LineLine(ColorType color)
    {
        StartCoroutine(Co_Ability_LineLine(color));
    }
    /// <summary>
    /// Bursts both swapped boards, then fires a row shot and a column shot from Swap_B's board.
    /// </summary>
    IEnumerator Co_Ability_LineLine(ColorType color)
    {
        Board Board_A = Item.Swap_A.m_Board;
        Board Board_B = Item.Swap_B.m_Board;

        Board_A.CombineBrust(ItemType.None);
        Board_B.CombineBrust(ItemType.None);

        Ability_LineX(Board_B);
        Ability_LineY(Board_B);
        yield return null;
    }

    public void Ability_Cross(Board board)
    {
        StartCoroutine(Co_Ability_Cross(board));
    }
    /// <summary>
    /// Diagonal version: shots go out from the four diagonal neighbours, each along its own
    /// diagonal.
    /// </summary>
    IEnumerator Co_Ability_Cross(Board board)
    {
        LineEffect effect = m_EffectMgr.GetLineEffect();
        effect.LineCEffect(board.transform.position, board.IsItemExist ? board.m_Item.m_Color : ColorType.None);
        Singleton<SoundManager>.Instance.PlayEffect("line");

        Shot_Dir(board[SQR_DIR.TOPLEFT], SQR_DIR.TOPLEFT);
        Shot_Dir(board[SQR_DIR.TOPRIGHT], SQR_DIR.TOPRIGHT);
        Shot_Dir(board[SQR_DIR.BOTTOMLEFT], SQR_DIR.BOTTOMLEFT);
        Shot_Dir(board[SQR_DIR.BOTTOMRIGHT], SQR_DIR.BOTTOMRIGHT);

        yield return null;
    }
    public void Ability_CrossLine(ColorType color)
    {
        StartCoroutine(Co_Ability_CrossLine(color));
    }
    /// <summary>
    /// Combines row, column and diagonal shots from Swap_B's board, covering eight directions.
    /// </summary>
    IEnumerator Co_Ability_CrossLine(ColorType color)
    {
        Board Board_A = Item.Swap_A.m_Board;
        Board Board_B = Item.Swap_B.m_Board;

        Board_A.CombineBrust(ItemType.None);
        Board_B.CombineBrust(ItemType.None);

        Ability_LineX(Board_B);
        Ability_LineY(Board_B);
        Ability_Cross(Board_B); 
        yield return null;
    }
    public void Ability_Bomb(Board board, int range, System.Action complete)
    {
        StartCoroutine(Co_Ability_Bomb(board, range, complete));
    }

    /// <summary>
    /// Reads the bomb item's sprite first, so board must still hold an item. After two 0.3 s pauses
    /// the shake, sound and complete callback fire. Rings 1 to range from GetBoardAround then
    /// burst, ring i+1 at SerialBrustDelay*i: with range 2 the inner ring bursts at 0 s and the
    /// outer at 0.08 s, and with range 0 nothing bursts.
    /// </summary>
    IEnumerator Co_Ability_Bomb(Board board, int range, System.Action complete)
    {
        m_EffectMgr.SignEffect(board.m_Item.m_SpriteRender, 0.5f);
        yield return new WaitForSeconds(0.3f);
        m_EffectMgr.BombEffect(board.transform.position);
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(Co_Shake());
        Singleton<SoundManager>.Instance.PlayEffect("bomb");
        complete();

        List<List<Board>> list_boundary = new List<List<Board>>();
        for (int i = 0; i < range; i++)
        {
            List<Board> list = board.GetBoardAround(i + 1);
            list_boundary.Add(list);
        }

        for (int i = 0; i < list_boundary.Count; i++)
        {
            for (int j = 0; j < list_boundary[i].Count; j++)
            {
                list_boundary[i][j].Brust(true, SerialBrustDelay * i);
            }
        }
    }

    /// <summary>
    /// Shakes every item sprite by the same random offset each frame, then sets each one back to
    /// the local origin. Each axis gets a magnitude between 0.02 and power with a coin-flip sign.
    /// Hammer passes 0.02, so its shake always moves each axis by exactly 0.02.
    /// </summary>
    IEnumerator Co_Shake(float power = 0.05f)
    {
        int cnt = 0;
        while (true)
        {
            // Checked before moving, so offsets are applied on six frames and the reset happens on
            // the next pass without a further yield.
            if (cnt == 6)
            {
                for (int i = 0, len = MatchManager.Instance.m_ListBoard.Count; i < len; i++)
                {
                    // Boards with no item are skipped.
                    if (MatchManager.Instance.m_ListBoard[i].m_Item != null)
                    {
                        MatchManager.Instance.m_ListBoard[i].m_Item.m_SpriteRender.transform.localPosition = Vector3.zero;
                    }
                }
                break;
            }
            
            float x = UnityEngine.Random.Range(0, 2) == 0 ? UnityEngine.Random.Range(0.02f, power) : -UnityEngine.Random.Range(0.02f, power);
            float y = UnityEngine.Random.Range(0, 2) == 0 ? UnityEngine.Random.Range(0.02f, power) : -UnityEngine.Random.Range(0.02f, power);
            for (int i = 0, len = MatchManager.Instance.m_ListBoard.Count; i < len; i++)
            {
                if (MatchManager.Instance.m_ListBoard[i].m_Item != null)
                {
                    MatchManager.Instance.m_ListBoard[i].m_Item.m_SpriteRender.transform.localPosition = new Vector3(x, y, 0);
                }
            }
            cnt++;
            yield return null;
        }
    }
    #endregion

    #region Ability_CombineItem
    public void Ability_BombLine(ColorType color, System.Action complete)
    {
        StartCoroutine(Co_Ability_BombLine(color, complete));
    }
    /// <summary>
    /// Line plus bomb: sweeps a band three cells wide vertically, then a band three cells tall
    /// horizontally, around Swap_B's board. SpecialEffect stays true for the whole sequence, about
    /// 0.1 + 1.04 + 1.15 + 0.3 = 2.59 s.
    /// </summary>
    IEnumerator Co_Ability_BombLine(ColorType color, System.Action complete)
    {
        m_MatchMgr.SpecialEffect = true;

        Board Board_A = Item.Swap_A.m_Board;
        Board Board_B = Item.Swap_B.m_Board;

        yield return new WaitForSeconds(0.1f);

        LineEffect effect1 = m_EffectMgr.GetLineEffect();
        effect1.CombineBrust_Sprite1(Board_B.transform.position, color, false);

        yield return new WaitForSeconds(1.04f);

        EffectManager.Instance.BigShotEffect(Board_B.transform.position);
        LineEffect effect = m_EffectMgr.GetLineEffect();
        effect.LineShotBigEffect(Board_B.transform.position, color, LineType.LineY);

        // Both swapped boards are cleared and complete is called before the first band of shots is
        // scheduled.
        Board_A.CombineBrust(ItemType.None);
        Board_B.CombineBrust(ItemType.None);
        complete();

        // The left, top and right neighbours each fire upward, sweeping three adjacent columns
        // above Swap_B's row. The next three calls fire the same columns downward.
        BigShot_Dir(Board_B[SQR_DIR.LEFT], SQR_DIR.TOP);
        BigShot_Dir(Board_B[SQR_DIR.TOP], SQR_DIR.TOP);
        BigShot_Dir(Board_B[SQR_DIR.RIGHT], SQR_DIR.TOP);

        BigShot_Dir(Board_B[SQR_DIR.LEFT], SQR_DIR.BOTTOM);
        BigShot_Dir(Board_B[SQR_DIR.BOTTOM], SQR_DIR.BOTTOM);
        BigShot_Dir(Board_B[SQR_DIR.RIGHT], SQR_DIR.BOTTOM);

        LineEffect effect3 = m_EffectMgr.GetLineEffect();
        effect3.CombineBrust_Sprite2(Board_B.transform.position, color, false);

        yield return new WaitForSeconds(1.15f);

        EffectManager.Instance.BigShotEffect(Board_B.transform.position);
        LineEffect effect4 = m_EffectMgr.GetLineEffect();
        effect4.LineShotBigEffect(Board_B.transform.position, color, LineType.LineX);
        
        // After the second wait the same pattern runs sideways: the top, right and bottom
        // neighbours fire right, then left.
        BigShot_Dir(Board_B[SQR_DIR.TOP], SQR_DIR.RIGHT);
        BigShot_Dir(Board_B[SQR_DIR.RIGHT], SQR_DIR.RIGHT);
        BigShot_Dir(Board_B[SQR_DIR.BOTTOM], SQR_DIR.RIGHT);

        BigShot_Dir(Board_B[SQR_DIR.TOP], SQR_DIR.LEFT);
        BigShot_Dir(Board_B[SQR_DIR.LEFT], SQR_DIR.LEFT);
        BigShot_Dir(Board_B[SQR_DIR.BOTTOM], SQR_DIR.LEFT);

        yield return new WaitForSeconds(0.3f);
        m_MatchMgr.SpecialEffect = false;
        yield return null;
    }

    /// <summary>
    /// The first board GetBoardDir returns bursts with no delay argument. For straight directions,
    /// later index i bursts at 0.08*(i-1), so index 1 also gets 0 s and index 3 gets 0.16 s. For
    /// diagonals the delay is 0.08*i - 0.04, giving 0.04 s at index 1 and 0.12 s at index 2.
    /// </summary>
    void BigShot_Dir(Board board, SQR_DIR dir)
    {
        if (board == null)
        {
            return;
        }
        List<Board> boards = board.GetBoardDir(dir, 0);
        switch (dir)
        {
            //십자로 발사.
            case SQR_DIR.TOP:
            case SQR_DIR.BOTTOM:
            case SQR_DIR.LEFT:
            case SQR_DIR.RIGHT:
                if (boards.Count > 0)
                {
                    boards[0].Brust(true);
                    for (int i = 1; i < boards.Count; i++)
                    {
                        boards[i].Brust(true, SerialBrustDelay * (i - 1));
                        // The SpiralItem check starts at index 1, and a spiral board is burst
                        // before the loop stops.
                        if (boards[i].m_Item is SpiralItem)
                        {
                            break;
                        }
                    }
                }
                break;
            //대각으로 발사
            case SQR_DIR.TOPRIGHT:
            case SQR_DIR.TOPLEFT:
            case SQR_DIR.BOTTOMLEFT:
            case SQR_DIR.BOTTOMRIGHT:
                if (boards.Count > 0)
                {
                    boards[0].Brust(true);
                    for (int i = 1; i < boards.Count; i++)
                    {
                        boards[i].Brust(true, SerialBrustDelay * i - 0.04f);
                        if (boards[i].m_Item is SpiralItem)
                        {
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    public void Ability_BombCross(ColorType color, System.Action complete)
    {
        StartCoroutine(Co_Ability_BombCross(color, complete));
    }
    /// <summary>
    /// Same timing as Co_Ability_BombLine, but along diagonals. The top, left and top-left
    /// neighbours fire toward top-left, and the bottom, right and bottom-right neighbours toward
    /// bottom-right. After the second wait the other diagonal is swept the same way.
    /// </summary>
    IEnumerator Co_Ability_BombCross(ColorType color, System.Action complete)
    {
        m_MatchMgr.SpecialEffect = true;

        Board Board_A = Item.Swap_A.m_Board;
        Board Board_B = Item.Swap_B.m_Board;

        yield return new WaitForSeconds(0.1f);

        LineEffect effect1 = m_EffectMgr.GetLineEffect();
        effect1.CombineBrust_Sprite1(Board_B.transform.position, color, true);

        yield return new WaitForSeconds(1.04f);

        EffectManager.Instance.BigShotEffect(Board_B.transform.position);
        LineEffect effect2 = m_EffectMgr.GetLineEffect();
        effect2.LineShotBigEffect(Board_B.transform.position, color, LineType.CrossLT);
        
        Board_A.CombineBrust(ItemType.None);
        Board_B.CombineBrust(ItemType.None);
        complete();

        BigShot_Dir(Board_B[SQR_DIR.TOP], SQR_DIR.TOPLEFT);
        BigShot_Dir(Board_B[SQR_DIR.LEFT], SQR_DIR.TOPLEFT);
        BigShot_Dir(Board_B[SQR_DIR.TOPLEFT], SQR_DIR.TOPLEFT);

        BigShot_Dir(Board_B[SQR_DIR.BOTTOM], SQR_DIR.BOTTOMRIGHT);
        BigShot_Dir(Board_B[SQR_DIR.RIGHT], SQR_DIR.BOTTOMRIGHT);
        BigShot_Dir(Board_B[SQR_DIR.BOTTOMRIGHT], SQR_DIR.BOTTOMRIGHT);

        LineEffect effect3 = m_EffectMgr.GetLineEffect();
        effect3.CombineBrust_Sprite2(Board_B.transform.position, color, true);

        yield return new WaitForSeconds(1.15f);

        EffectManager.Instance.BigShotEffect(Board_B.transform.position);
        LineEffect effect4 = m_EffectMgr.GetLineEffect();
        effect4.LineShotBigEffect(Board_B.transform.position, color, LineType.CrossRT);

        BigShot_Dir(Board_B[SQR_DIR.TOP], SQR_DIR.TOPRIGHT);
        BigShot_Dir(Board_B[SQR_DIR.RIGHT], SQR_DIR.TOPRIGHT);
        BigShot_Dir(Board_B[SQR_DIR.TOPRIGHT], SQR_DIR.TOPRIGHT);

        BigShot_Dir(Board_B[SQR_DIR.BOTTOM], SQR_DIR.BOTTOMLEFT);
        BigShot_Dir(Board_B[SQR_DIR.LEFT], SQR_DIR.BOTTOMLEFT);
        BigShot_Dir(Board_B[SQR_DIR.BOTTOMLEFT], SQR_DIR.BOTTOMLEFT);

        yield return new WaitForSeconds(0.3f);
        m_MatchMgr.SpecialEffect = false;
        yield return null;
    }

    public void Ability_BombBomb(Board board, int range, System.Action complete)
    {
        StartCoroutine(Co_Ability_BombBomb(board, range, complete));
    }
    /// <summary>
    /// Swap_A's item is scaled to 2.5 and shifted by -1 on z over 0.3 s before the sign and
    /// big-bomb effects, a 0.9 s lead-in in total. Swap_B's board is burst with CombineBrust before
    /// complete runs, and the rings are taken around Swap_B's board.
    /// </summary>
    IEnumerator Co_Ability_BombBomb(Board board, int range, System.Action complete)
    {
        Board Board_B = Item.Swap_B.m_Board;

        Item.Swap_A.transform.position += new Vector3(0f, 0f, -1f);
        Item.Swap_A.transform.DOScale(2.5f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        m_EffectMgr.SignEffect(Item.Swap_A.m_SpriteRender, 0.5f);
        yield return new WaitForSeconds(0.3f);
        m_EffectMgr.BombBigEffect(Board_B.transform.position);
        yield return new WaitForSeconds(0.3f);
        Singleton<SoundManager>.Instance.PlayEffect("bomb");
        Board_B.CombineBrust(ItemType.None);
        complete();

        List<List<Board>> list_boundary = new List<List<Board>>();
        for (int i = 0; i < range; i++)
        {
            List<Board> list = Board_B.GetBoardAround(i + 1);
            list_boundary.Add(list);
        }

        for (int i = 0; i < list_boundary.Count; i++)
        {
            for (int j = 0; j < list_boundary[i].Count; j++)
            {
                list_boundary[i][j].Brust(true, SerialBrustDelay * i);
            }
        }
    }

    public void Ability_Rainbow(Board board)
    {
        StartCoroutine(Co_Ability_Rainbow(board));
    }
    /// <summary>
    /// Picks one color at random from MatchManager.m_AppearColor; every index is equally likely
    /// because the integer Random.Range excludes its upper bound. Every board holding an item of
    /// that color bursts after 1 s, with an effect drawn from the rainbow item to each. Boards
    /// without an item are skipped.
    /// </summary>
    IEnumerator Co_Ability_Rainbow(Board board)
    {
        Singleton<SoundManager>.Instance.PlayEffect("lightning");
        ColorType color = m_MatchMgr.m_AppearColor[UnityEngine.Random.Range(0, m_MatchMgr.m_AppearColor.Count)];

        RainbowEffect eff = EffectManager.Instance.GetRainbowEffect();
        eff.SetInfo(board.m_Item.gameObject, board.m_Item.gameObject, Vector3.Distance(board.transform.position, board.transform.position), -2f);

        Board _bd;
        for (int i = 0; i < MatchManager.Instance.m_ListBoard.Count; i++)
        {
            _bd = MatchManager.Instance.m_ListBoard[i];
            if(_bd.m_Item != null && _bd.m_Item.m_Color == color)
            {
                _bd.Brust(false, 1f);
                RainbowEffect eff2 = EffectManager.Instance.GetRainbowEffect();
                eff2.SetInfo(board.m_Item.gameObject, _bd.m_Item.gameObject, Vector3.Distance(board.transform.position, _bd.transform.position), -2f);
            }
        }
        yield return null;
    }

    public void Ability_RainbowNormal(Board board)
    {
        StartCoroutine(Co_Ability_RainbowNormal(board));
    }
    /// <summary>
    /// Works out which swapped board holds the rainbow. Swap_A's board is assumed, and the roles
    /// flip when board is not that one. The other item's color then picks the boards to burst, each
    /// after 1 s with an effect from the rainbow item.
    /// </summary>
    IEnumerator Co_Ability_RainbowNormal(Board board)
    {
        Singleton<SoundManager>.Instance.PlayEffect("lightning");

        Board Board_R = Item.Swap_A.m_Board;
        Board Board_N = Item.Swap_B.m_Board;

        //레인보우 보드가 Swap_B인 경우.
        if(!board.Equals(Board_R))
        {
            Board_R = Item.Swap_B.m_Board;
            Board_N = Item.Swap_A.m_Board;
        }

        Board _bd;
        for (int i = 0; i < MatchManager.Instance.m_ListBoard.Count; i++)
        {
            _bd = MatchManager.Instance.m_ListBoard[i];
            if (_bd.m_Item != null && _bd.m_Item.m_Color == Board_N.m_Item.m_Color)
            {
                _bd.Brust(false, 1f);
                RainbowEffect _eff = EffectManager.Instance.GetRainbowEffect();
                _eff.SetInfo(Board_R.m_Item.gameObject, _bd.m_Item.gameObject, Vector3.Distance(Board_R.transform.position, _bd.transform.position), -2f);
            }
        }
        yield return null;
    }

    public void Ability_RainbowLine(Board board)
    {
        // Line_X here stands for a random row-or-column line; see the branch inside
        // Co_Ability_RainBowChangeItem.
        StartCoroutine(Co_Ability_RainBowChangeItem(board, ItemType.Line_X, 0.8f));
    }

    public void Ability_RainbowCross(Board board)
    {
        StartCoroutine(Co_Ability_RainBowChangeItem(board, ItemType.Line_C, 0.8f));
    }
    public void Ability_RainbowBomb(Board board)
    {
        StartCoroutine(Co_Ability_RainBowChangeItem(board, ItemType.Bomb, 0.5f));
    }

    /// <summary>
    /// Converts each eligible board of the partner item's color into the given special item, one
    /// every 0.07 s. It then bursts them in that order, 0.05 s apart. For example, ten conversions
    /// take 0.7 s, and the tenth item bursts 0.45 s after the first. Boards already bursting and
    /// JellyMon items are left alone.
    /// </summary>
    IEnumerator Co_Ability_RainBowChangeItem(Board board, ItemType type, float delay)
    {
        m_MatchMgr.SpecialEffect = true; 
        Board Board_R = Item.Swap_A.m_Board;
        Board Board_L = Item.Swap_B.m_Board;

        //레인보우 보드가 Swap_B인 경우.
        if (!board.Equals(Board_R))
        {
            Board_R = Item.Swap_B.m_Board;
            Board_L = Item.Swap_A.m_Board;
        }

        ColorType _color = Board_L.m_Item.m_Color;
        List<Item> listBrustItem = new List<Item>();

        for (int i = 0; i < MatchManager.Instance.m_ListBoard.Count; i++)
        {
            Board _bd = MatchManager.Instance.m_ListBoard[i];
            // Checked as the loop reaches each board; the loop yields between conversions, so
            // board state can change between checks.
            if (_bd.m_Item != null && !_bd.m_ItemBrusting && _bd.m_Item.m_Color == _color)
            {
                if (_bd.m_Item is JellyMon)
                {
                    continue;
                }

                Singleton<SoundManager>.Instance.PlayEffect("tm");

                if (type == ItemType.Line_X)
                {
                    // For line combinations each converted item becomes a row or a column line
                    // with even odds.
                    _bd.GenItem(UnityEngine.Random.Range(0, 2) == 0 ? ItemType.Line_Y : ItemType.Line_X, _bd.m_Item.m_Color);
                }
                else
                {
                    _bd.GenItem(type, _bd.m_Item.m_Color);
                }
                EffectManager.Instance.ItemChangeEffect(_bd.transform.position);
                // Read after GenItem, so the stored item is whatever the board holds after
                // conversion, and its m_Board is used for the later burst.
                listBrustItem.Add(_bd.m_Item);
                yield return new WaitForSeconds(0.07f);
            }
        }

        for (int a = 0; a < listBrustItem.Count; a++)
        {
            listBrustItem[a].m_Board.Brust(false, a * 0.05f);
        }
        m_MatchMgr.SpecialEffect = false;
        yield return null;
    }

    public void Ability_RainbowRainbow(Board board, System.Action complete)
    {
        StartCoroutine(Co_Ability_RainbowRainbow(board, complete));
    }
    /// <summary>
    /// Two rainbows: after the same 0.9 s lead-in as Co_Ability_BombBomb, both swapped boards
    /// burst, followed by eight rings around Swap_B's board at 0.1*i s. The closing wait of (8 - 1)
    /// * 0.1 = 0.7 s matches the start of the last ring, after which SpecialEffect is cleared.
    /// </summary>
    IEnumerator Co_Ability_RainbowRainbow(Board board, System.Action complete)
    {
        m_MatchMgr.SpecialEffect = true;

        Board Board_R1 = Item.Swap_A.m_Board;
        Board Board_R2 = Item.Swap_B.m_Board;

        //레인보우 보드가 Swap_B인 경우.
        if (!board.Equals(Board_R1))
        {
            Board_R1 = Item.Swap_B.m_Board;
            Board_R2 = Item.Swap_A.m_Board;
        }

        Item.Swap_A.transform.position += new Vector3(0f, 0f, -1f);
        Item.Swap_A.transform.DOScale(2.5f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        m_EffectMgr.SignEffect(Item.Swap_A.m_SpriteRender, 0.5f);
        yield return new WaitForSeconds(0.3f);
        m_EffectMgr.BombBigEffect(Board_R2.transform.position);
        yield return new WaitForSeconds(0.3f);

        // complete may be null here.
        if(complete != null)
        {
            complete();
        }
        Board_R1.CombineBrust(ItemType.None);
        Board_R2.CombineBrust(ItemType.None);

        List<List<Board>> list_boundary = new List<List<Board>>();
        // Always eight rings; no range parameter applies here.
        for (int i = 0; i < 8; i++)
        {
            List<Board> list = Item.Swap_B.m_Board.GetBoardAround(i + 1);
            list_boundary.Add(list);
        }

        for (int i = 0; i < list_boundary.Count; i++)
        {
            for (int j = 0; j < list_boundary[i].Count; j++)
            {
                list_boundary[i][j].Brust(true, 0.1f * i);
            }
        }
        yield return new WaitForSeconds((list_boundary.Count - 1) * 0.1f);
        m_MatchMgr.SpecialEffect = false;
        yield return null;
    }
    #endregion

    #region Ability_BonusMission
    public void Ability_BonusCross(Board board)
    {
        StartCoroutine(Co_Ability_BonusCross(board));
    }
    /// <summary>
    /// Bursts along the four diagonals from board, each step 0.11 s after the last. Unlike Shot_Dir
    /// there is no SpiralItem stop. board must hold an item, whose color tints the effect.
    /// </summary>
    IEnumerator Co_Ability_BonusCross(Board board)
    {
        LineEffect effect = m_EffectMgr.GetLineEffect();
        effect.LineCEffect(board.transform.position, board.m_Item.m_Color, true);
        Singleton<SoundManager>.Instance.PlayEffect("line");

        List<Board> list_TL = board.GetBoardDir(SQR_DIR.TOPLEFT, 2);
        List<Board> list_TR = board.GetBoardDir(SQR_DIR.TOPRIGHT, 2);
        List<Board> list_BL = board.GetBoardDir(SQR_DIR.BOTTOMLEFT, 2);
        List<Board> list_BR = board.GetBoardDir(SQR_DIR.BOTTOMRIGHT, 2);

        for (int i = 0; i < list_TL.Count; i++)
        {
            list_TL[i].Brust(true, (SerialBrustDelay + BC_adddelay) * i);
        }
        for (int i = 0; i < list_TR.Count; i++)
        {
            list_TR[i].Brust(true, (SerialBrustDelay + BC_adddelay) * i);
        }
        for (int i = 0; i < list_BL.Count; i++)
        {
            list_BL[i].Brust(true, (SerialBrustDelay + BC_adddelay) * i);
        }
        for (int i = 0; i < list_BR.Count; i++)
        {
            list_BR[i].Brust(true, (SerialBrustDelay + BC_adddelay) * i);
        }
        yield return null;
    }

    public void Ability_BonusBomb(Board board, int range)
    {
        StartCoroutine(Co_Ability_BonusBomb(board, range));
    }
    /// <summary>
    /// After the bomb effect and a 0.3 s pause, bursts just the orthogonal neighbours that exist,
    /// all at once, with a lighter shake of 0.03.
    /// </summary>
    IEnumerator Co_Ability_BonusBomb(Board board, int range)
    {
        m_EffectMgr.BombEffect(board.transform.position);
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(Co_Shake(0.03f));
        Singleton<SoundManager>.Instance.PlayEffect("bomb");
        
        if (board[SQR_DIR.TOP] != null)
        {
            board[SQR_DIR.TOP].Brust(true);
        }
        if (board[SQR_DIR.BOTTOM] != null)
        {
            board[SQR_DIR.BOTTOM].Brust(true);
        }
        if (board[SQR_DIR.LEFT] != null)
        {
            board[SQR_DIR.LEFT].Brust(true);
        }
        if (board[SQR_DIR.RIGHT] != null)
        {
            board[SQR_DIR.RIGHT].Brust(true);
        }
    }
    #endregion
    
    #region Item
    /// <summary>
    /// Returned as an IEnumerator, so nothing runs until the caller starts or iterates it. Bursts
    /// the single target board with a small shake and adds to the combo through ComboPlus(false).
    /// </summary>
    public IEnumerator Hammer(Board board, System.Action complete)
    {
        m_EffectMgr.CashItemEffect(board.transform.position);
        Singleton<SoundManager>.Instance.PlayEffect("bomb");
        StartCoroutine(Co_Shake(0.02f));
        board.Brust(false);
        m_MatchMgr.ComboPlus(false);
        yield return null;
    }

    /// <summary>
    /// Bursts the target, then fires a row shot and a column shot from it. Because the burst comes
    /// first, the line effect uses ColorType.None if the item is already gone by then.
    /// </summary>
    public IEnumerator CrossBomb(Board board, System.Action complete)
    {
        m_EffectMgr.CashItemEffect(board.transform.position);
        Singleton<SoundManager>.Instance.PlayEffect("bomb");
        StartCoroutine(Co_Shake());
        board.Brust(false);
        Ability_LineX(board);
        Ability_LineY(board);
        m_MatchMgr.ComboPlus(false);
        yield return null;
    }

    /// <summary>
    /// board must hold an item, whose color selects every matching board to burst after 1 s, each
    /// linked to the target by an effect.
    /// </summary>
    public IEnumerator ColorThunder(Board board, System.Action complete)
    {
        m_EffectMgr.CashItemEffect(board.transform.position);
        Singleton<SoundManager>.Instance.PlayEffect("lightning");

        Board _bd;
        for (int i = 0; i < MatchManager.Instance.m_ListBoard.Count; i++)
        {
            _bd = MatchManager.Instance.m_ListBoard[i];
            if (_bd.m_Item != null && _bd.m_Item.m_Color == board.m_Item.m_Color)
            {
                _bd.Brust(false, 1f);
                RainbowEffect eff2 = EffectManager.Instance.GetRainbowEffect();
                eff2.SetInfo(board.m_Item.gameObject, _bd.m_Item.gameObject, Vector3.Distance(board.transform.position, _bd.transform.position), -2f);
            }
        }
        m_MatchMgr.ComboPlus(false);


        yield return null;
    }
    #endregion

    #region Obstacle
    /// <summary>
    /// 케이크 4*4 블럭  어빌리티 
    /// </summary>
    /// <param name="board"></param>
    /// <param name="complete"></param>
    public void Ability_CakePanel(Board board, System.Action complete)
    {
        StartCoroutine(Co_Ability_CakePanel(board, complete));
    }
    /// <summary>
    /// Sweeps seven rings from GetBoardAround2X2 outward, 0.15 s apart, skipping boards flagged as
    /// cake. SpecialEffect and CakePanel.IsCakeAbility stay true throughout. complete runs after
    /// 0.3 s, before any ring bursts. The final wait of 6 * 0.15 = 0.9 s lines up with the last
    /// ring's start, after which both flags are cleared.
    /// </summary>
    IEnumerator Co_Ability_CakePanel(Board board, System.Action complete)
    {
        m_MatchMgr.SpecialEffect = true;
        m_EffectMgr.BombBigEffect(board.transform.position + new Vector3(0.36f, -0.36f));
        yield return new WaitForSeconds(0.3f);
        if (complete != null)
        {
            complete();
        }

        CakePanel.IsCakeAbility = true;

        List<List<Board>> list_boundary = new List<List<Board>>();
        for (int i = 0; i < 7; i++)
        {
            List<Board> list = board.GetBoardAround2X2(i + 1);
            list_boundary.Add(list);
        }

        for (int i = 0; i < list_boundary.Count; i++)
        {
            for (int j = 0; j < list_boundary[i].Count; j++)
            {
                if (list_boundary[i][j].m_IsCakeBoard)
                {
                    continue;
                }

                list_boundary[i][j].Brust(true, 0.15f * i);
            }
        }
        yield return new WaitForSeconds((list_boundary.Count - 1) * 0.15f);
        m_MatchMgr.SpecialEffect = false;
        CakePanel.IsCakeAbility = false;
        yield return null;
    }
    public void Ability_JellyMon(Board board, int range, System.Action complete)
    {
        StartCoroutine(Co_Ability_JellyMon(board, range, complete));
    }
    /// <summary>
    /// The jelly's own item type picks an extra ability from this class; Bomb and unlisted types
    /// add nothing beyond the rings. complete runs before the rings, which come from GetBoardAround
    /// with false as its second argument. Afterwards the match step is set to Matching unless it
    /// already is.
    /// </summary>
    IEnumerator Co_Ability_JellyMon(Board board, int range, System.Action complete)
    {
        m_EffectMgr.SmokeEffect(board.transform.position);
        StartCoroutine(Co_Shake());
        Singleton<SoundManager>.Instance.PlayEffect("bomb");

        switch (board.m_Item.m_ItemType)
        {
            case ItemType.Line_X:
                Ability_LineX(board);
                break;
            case ItemType.Line_Y:
                Ability_LineY(board);
                break;
            case ItemType.Line_C:
                Ability_Cross(board);
                break;
            case ItemType.Bomb:
                break;
            case ItemType.Rainbow:
                Ability_Rainbow(board);
                break;
            default:
                break;
        }

        complete();
        List<List<Board>> list_boundary = new List<List<Board>>();
        for (int i = 0; i < range; i++)
        {
            List<Board> list = board.GetBoardAround(i + 1, false);
            list_boundary.Add(list);
        }

        for (int i = 0; i < list_boundary.Count; i++)
        {
            for (int j = 0; j < list_boundary[i].Count; j++)
            {
                list_boundary[i][j].Brust(true, SerialBrustDelay * i);
            }
        }
        if(m_MatchMgr.m_StepType != StepType.Matching)
        {
            m_MatchMgr.SetStep(StepType.Matching);
        }
        yield return null;
    }
    #endregion
    #region Endless
    public void Ability_Ghost(Board board, System.Action complete, bool iscombine)
    {
        StartCoroutine(Co_Ability_Ghost(board, complete, iscombine));
    }
    /// <summary>
    /// In a combination the partner board, whichever of Swap_A's or Swap_B's board is not board,
    /// bursts first. board must hold a GhostItem, or the cast throws InvalidCastException.
    /// </summary>
    IEnumerator Co_Ability_Ghost(Board board, System.Action complete, bool iscombine)
    {
        m_MatchMgr.SpecialEffect = true;
        if (iscombine)
        {
            Board _bd = Item.Swap_B.m_Board;
            if (Item.Swap_B.m_Board.Equals(board))
            {
                _bd = Item.Swap_A.m_Board;
            }
            _bd.Brust(false, 0, true, true);
        }
        GhostItem ghost = (GhostItem)board.m_Item;
        ghost.SetBrustSprite();
        ghost.transform.position += new Vector3(0f, 0f, -2.5f);
        ghost.transform.DOScale(2f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        ghost.Animation_play();
        Board _nomalBd;
        List<Board> list_normal_bd = new List<Board>();
        List<Board> list_bomb_bd = new List<Board>();
        for (int i = 0; i < MatchManager.Instance.m_ListBoard.Count; i++)
        {
            _nomalBd = MatchManager.Instance.m_ListBoard[i];
            if (_nomalBd.m_Item is NormalItem)
            {
                list_normal_bd.Add(_nomalBd);
            }
        }
        // With more than three normal items, three distinct ones are drawn at random; the loop
        // ends because at least four are available to draw from. With three or fewer, all of them
        // are used, possibly none.
        int rnd = 0;
        if (list_normal_bd.Count > 3)
        {
            while (list_bomb_bd.Count < 3)
            {
                rnd = UnityEngine.Random.Range(0, list_normal_bd.Count);
                if (!list_bomb_bd.Contains(list_normal_bd[rnd]))
                {
                    list_bomb_bd.Add(list_normal_bd[rnd]);
                }
            }
        }else
        {
            list_bomb_bd = list_normal_bd;
        }

        for (int i = 0; i < list_bomb_bd.Count; i++)
        {
            // Each chosen board becomes a bomb of ColorType.Rnd, linked to the ghost by an effect,
            // and all the bombs burst together after 0.5 s.
            list_bomb_bd[i].GenItem(ItemType.Bomb, ColorType.Rnd);
            RainbowEffect _eff = EffectManager.Instance.GetRainbowEffect();
            _eff.SetInfo(ghost.gameObject, list_bomb_bd[i].m_Item.gameObject, Vector3.Distance(ghost.transform.position, list_bomb_bd[i].m_Item.transform.position), 0.5f, -2f);
        }

        for (int i = 0; i < list_bomb_bd.Count; i++)
        {
            list_bomb_bd[i].Brust(false, 0.5f);
        }

        // complete runs one second after the bursts are scheduled, and SpecialEffect is cleared
        // after it.
        yield return new WaitForSeconds(1f);
        if (complete != null)
        {
            complete();
        }
        m_MatchMgr.SpecialEffect = false;
        
    }
    #endregion
}
