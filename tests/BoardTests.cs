/*
 * Fires AbilityManager's clears on a seeded game board and checks which cells each one empties.
 * Each test calls Stage for a fresh game, plants pieces with GenItem, records the board with Mark,
 * fires one ability and sets the match step to Matching. It then waits with Idle until bursting
 * stops, compares the record against a 9x9 pattern, and waits in Settled for the refill to finish.
 * The statics mm, am, done and colours are shared by the helpers: Stage resets them and Mark
 * refills colours, so every test calls Stage first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// AbilityManager's clears on the board StartGame builds (9x9, cell x,y = m_ListBoard[y*9+x],
/// y down from the top). Shapes: 9 rows of 9, 'x' cleared, '.' kept, read when the clears are over
/// and before the refill's own runs can burst.
/// </summary>
public class BoardTests
{
    static MatchManager mm;
    static AbilityManager am;
    /// <summary>
    /// Set by Done, which some tests pass as the ability's complete callback; Stage clears it so
    /// one test's callback cannot satisfy the next.
    /// </summary>
    static bool done;
    /// <summary>
    /// Colour of each cell's piece at the last Mark, kept because those pieces may be gone by the
    /// time the colour is needed.
    /// </summary>
    static ColorType[] colours = new ColorType[81];

    static void Stage()
    {
        Play.Start();
        // A fixed seed gives the same starting board each run, so the colours Mark records repeat
        // from run to run.
        UnityEngine.Random.InitState(5);
        GameManager.Instance.GameStart(1);
        EngineLoop.Run(0.2f);
        mm = MatchManager.Instance;
        am = AbilityManager.Instance;
        done = false;
    }

    static Board B(int x, int y)
    {
        // Row-major: cell (4,4) is index 4*9+4 = 40, the index the paid-tool test reads directly.
        return mm.m_ListBoard[y * 9 + x];
    }

    static void Done()
    {
        done = true;
    }

    /// <summary> The pieces now on the board, by cell </summary>
    static Item[] Mark()
    {
        Item[] m = new Item[81];
        for (int i = 0; i < 81; i++)
        {
            // Every cell must hold a piece here, since its colour is read at once.
            m[i] = mm.m_ListBoard[i].m_Item;
            colours[i] = m[i].m_Color;
        }
        return m;
    }

    static void Until(Func<bool> cond)
    {
        // Runs at most 900 frames and stops as soon as cond holds; the assert re-checks cond, so a
        // timeout fails the test.
        for (int i = 0; i < 900 && !cond(); i++)
            EngineLoop.Frame();
        Assert.True(cond());
    }

    /// <summary> No combination playing and no cell bursting: the clears are over </summary>
    static void Idle()
    {
        // SpecialEffect covers a combination still playing, and the per-cell bursting flags cover
        // single bursts, so no clear is half done when a shape is read.
        Until(() => !mm.SpecialEffect && mm.m_ListBoard.TrueForAll(b => !b.m_ItemBrusting));
    }

    static void Shape(Item[] m, string shape)
    {
        // Spaces only group the rows; after they are removed the pattern has one character per
        // cell, in index order.
        shape = shape.Replace(" ", "");
        for (int i = 0; i < 81; i++)
            Assert.True((shape[i] == 'x') == (m[i] == null), "cell " + i % 9 + "," + i / 9);
    }

    /// <summary> Exactly the pieces of colour c are cleared </summary>
    static void Colour(Item[] m, ColorType c)
    {
        Assert.Contains(c, mm.m_AppearColor);
        string s = "";
        // Builds the expected pattern from the colours recorded at Mark: 'x' wherever the cell
        // held c.
        for (int i = 0; i < 81; i++)
            s += colours[i] == c ? 'x' : '.';
        Shape(m, s);
    }

    /// <summary> Whether the special of type t in cell i reaches cell j </summary>
    static bool Hit(ItemType t, int i, int j)
    {
        // Column and row distances; for example i = 40 (4,4) and j = 70 (7,7) give dx = dy = 3,
        // reached by Line_C but not by Line_X or Line_Y.
        int dx = Math.Abs(j % 9 - i % 9), dy = Math.Abs(j / 9 - i / 9);
        switch (t)
        {
            case ItemType.Line_X: return dy == 0;
            case ItemType.Line_Y: return dx == 0;
            case ItemType.Line_C: return dx == dy;
            // Any other type, bombs included, is taken to reach its 3x3 block, so Reached checks
            // only that block even where a clear is wider.
            default: return dx <= 1 && dy <= 1;
        }
    }

    /// <summary> Every cell the special of type t in cell i reaches was cleared </summary>
    static void Reached(Item[] m, ItemType t, int i)
    {
        // Only one direction is checked: reached cells must be cleared, while cells out of reach
        // may be cleared or kept.
        for (int j = 0; j < 81; j++)
            Assert.True(!Hit(t, i, j) || m[j] == null, "cell " + j % 9 + "," + j / 9);
    }

    /// <summary> The board full again, the step back to Wait, every pooled effect back </summary>
    static void Settled()
    {
        // Waits for Wait, runs 1.5 s more and requires Wait still, so a late cascade that restarts
        // the step fails the test.
        Until(() => mm.m_StepType == StepType.Wait);
        EngineLoop.Run(1.5f);
        Assert.Equal(StepType.Wait, mm.m_StepType);
        Assert.True(mm.m_ListBoard.TrueForAll(b => b.IsItemExist));
        Transform pool = ObjectPool.Instance.transform;
        // The pool must hold children, so the loop below cannot pass with nothing to check.
        Assert.True(pool.childCount > 0);
        for (int i = 0; i < pool.childCount; i++)
            Assert.False(pool.GetChild(i).gameObject.activeSelf, pool.GetChild(i).name);
        Assert.Null(EngineLoop.LastException);
    }

    /// <summary>
    /// Four kept rows, each closed by a space, so a pattern for the last five rows can be written
    /// as Dots plus those rows.
    /// </summary>
    const string Dots = "......... ......... ......... ......... ";

    /// <summary>
    /// Spiral: row 4 cleared from (4,4), the line's own cell kept and the run to the right ending
    /// with the spiral in (6,4). Chain: the Line_Y in row 2 is set off and clears column 6. Bomb:
    /// radius 2 clears the 5x5 block around (4,4).
    /// </summary>
    [Theory]
    [InlineData("Spiral", ItemType.Line_X, 4, 4, Dots + "xxxx.xx.. ......... ......... ......... .........")]
    [InlineData("Chain", ItemType.Line_X, 1, 2, "......x.. ......x.. x.xxxxxxx ......x.. ......x.. ......x.. ......x.. ......x.. ......x..")]
    [InlineData("Cross", ItemType.Line_C, 4, 4, "x.......x .x.....x. ..x...x.. ...x.x... ......... ...x.x... ..x...x.. .x.....x. x.......x")]
    [InlineData("Bomb", ItemType.Bomb, 4, 4, "......... ......... ..xxxxx.. ..xxxxx.. ..xxxxx.. ..xxxxx.. ..xxxxx.. ......... .........")]
    [InlineData("Rainbow", ItemType.Rainbow, 4, 4, null)]
    public void SinglePieceClearsItsShape(string name, ItemType type, int x, int y, string shape)
    {
        Stage();
        Board bd = B(x, y);
        bd.GenItem(type, ColorType.Red);
        if (name == "Spiral")
            B(6, 4).GenItem<SpiralItem>(ItemType.None, ColorType.None);
        if (name == "Chain")
            B(6, 2).GenItem(ItemType.Line_Y, ColorType.Red);
        // Mark comes after planting, so the planted pieces and their colours are in the record.
        Item[] m = Mark();
        switch (type)
        {
            case ItemType.Line_X: am.Ability_LineX(bd); break;
            case ItemType.Line_C: am.Ability_Cross(bd); break;
            case ItemType.Rainbow: am.Ability_Rainbow(bd); break;
            case ItemType.Bomb:
                // The caller's complete empties the bomb's own cell, as its burst does.
                am.Ability_Bomb(bd, 2, () => bd.CombineBrust(ItemType.None));
                // Waits until the complete callback has emptied the bomb's own cell.
                Until(() => !bd.IsItemExist);
                // While the bomb plays, the corner piece's sprite is off its rest position; after
                // settling every sprite must be back at zero.
                Assert.True(B(0, 0).m_Item.m_SpriteRender.transform.localPosition != Vector3.zero);
                break;
        }
        mm.SetStep(StepType.Matching);
        Idle();
        if (shape == null)
            Colour(m, colours[Array.FindIndex(m, it => it == null)]);
        else
            Shape(m, shape);
        Settled();
        Assert.True(mm.m_ListBoard.TrueForAll(b => b.m_Item.m_SpriteRender.transform.localPosition == Vector3.zero));
    }

    /// <summary>
    /// Pieces sit at (3,4) and (4,4). LineLine clears row and column 4; BombLine rows and columns 3
    /// to 5; BombBomb the 5x5 block around (4,4); RainbowRainbow every cell.
    /// </summary>
    [Theory]
    [InlineData("LineLine", ItemType.Line_X, ItemType.Line_Y, "....x.... ....x.... ....x.... ....x.... xxxxxxxxx ....x.... ....x.... ....x.... ....x....")]
    [InlineData("CrossLine", ItemType.Line_C, ItemType.Line_X, "x...x...x .x..x..x. ..x.x.x.. ...xxx... xxxxxxxxx ...xxx... ..x.x.x.. .x..x..x. x...x...x")]
    [InlineData("BombLine", ItemType.Bomb, ItemType.Line_X, "...xxx... ...xxx... ...xxx... xxxxxxxxx xxxxxxxxx xxxxxxxxx ...xxx... ...xxx... ...xxx...")]
    [InlineData("BombCross", ItemType.Bomb, ItemType.Line_C, "xx.....xx xxx...xxx .xxx.xxx. ..xxxxx.. ...xxx... ..xxxxx.. .xxx.xxx. xxx...xxx xx.....xx")]
    [InlineData("BombBomb", ItemType.Bomb, ItemType.Bomb, "......... ......... ..xxxxx.. ..xxxxx.. ..xxxxx.. ..xxxxx.. ..xxxxx.. ......... .........")]
    [InlineData("RainbowRainbow", ItemType.Rainbow, ItemType.Rainbow, "xxxxxxxxx xxxxxxxxx xxxxxxxxx xxxxxxxxx xxxxxxxxx xxxxxxxxx xxxxxxxxx xxxxxxxxx xxxxxxxxx")]
    public void CombinationClearsItsShape(string name, ItemType a, ItemType b, string shape)
    {
        Stage();
        // The combination calls get only a colour or one cell, so the swapped pair is handed over
        // through Swap_A and Swap_B.
        Item.Swap_A = B(3, 4).GenItem(a, ColorType.Blue);
        Item.Swap_B = B(4, 4).GenItem(b, ColorType.Blue);
        Item[] m = Mark();
        switch (name)
        {
            case "LineLine": am.Ability_LineLine(ColorType.Blue); break;
            case "CrossLine": am.Ability_CrossLine(ColorType.Blue); break;
            case "BombLine": am.Ability_BombLine(ColorType.Blue, Done); break;
            case "BombCross": am.Ability_BombCross(ColorType.Blue, Done); break;
            case "RainbowRainbow": am.Ability_RainbowRainbow(B(3, 4), Done); break;
            case "BombBomb":
                // Nothing bursts before complete: Matching set earlier would find the board full.
                am.Ability_BombBomb(B(4, 4), 2, Done);
                Until(() => done);
                break;
        }
        mm.SetStep(StepType.Matching);
        Idle();
        Shape(m, shape);
        // Only the bomb and rainbow-rainbow calls get Done, so done must be true for exactly those
        // names.
        Assert.Equal(name.Contains("Bomb") || name == "RainbowRainbow", done);
        Settled();
    }

    [Theory]
    [InlineData(ItemType.None)]
    [InlineData(ItemType.Line_X)]
    [InlineData(ItemType.Line_C)]
    [InlineData(ItemType.Bomb)]
    public void RainbowWithPartnerClearsThePartnersColour(ItemType partner)
    {
        Stage();
        Item.Swap_A = B(3, 4).GenItem(ItemType.Rainbow, ColorType.None);
        Item.Swap_B = B(4, 4).GenItem(partner, ColorType.Blue);
        Item[] m = Mark();
        Board r = B(3, 4);
        switch (partner)
        {
            case ItemType.None: am.Ability_RainbowNormal(r); break;
            case ItemType.Line_X: am.Ability_RainbowLine(r); break;
            case ItemType.Line_C: am.Ability_RainbowCross(r); break;
            case ItemType.Bomb: am.Ability_RainbowBomb(r); break;
        }
        mm.SetStep(StepType.Matching);
        if (partner == ItemType.None)
        {
            Idle();
            Colour(m, ColorType.Blue);
            Settled();
            return;
        }
        // Every blue piece turned into a new special of the partner's kind, then each set off.
        Until(() => !mm.SpecialEffect);
        Dictionary<int, Item> made = new Dictionary<int, Item>();
        for (int i = 0; i < 81; i++)
        {
            Item it = mm.m_ListBoard[i].m_Item;
            // Only cells that were blue at Mark are checked; each must now hold a new blue piece.
            if (colours[i] != ColorType.Blue)
                continue;
            Assert.True(it != null && it != m[i] && it.m_Color == ColorType.Blue);
            // A line partner may become either a row or a column line; the other partners give
            // their own type.
            Assert.True(partner == ItemType.Line_X ? it.m_ItemType == ItemType.Line_X || it.m_ItemType == ItemType.Line_Y : it.m_ItemType == partner);
            made[i] = it;
        }
        // More than one conversion shows the colour spread over the board, not a single piece.
        Assert.True(made.Count > 1);
        Idle();
        // After the clears, each made special must be gone and every cell its type reaches
        // cleared.
        foreach (KeyValuePair<int, Item> p in made)
        {
            Assert.True(p.Value == null);
            Reached(m, p.Value.m_ItemType, p.Key);
        }
        Settled();
    }

    /// <summary>
    /// Cross: the centre and its four diagonal neighbours. Bomb: the four side neighbours, the
    /// centre kept.
    /// </summary>
    [Theory]
    [InlineData("Cross", "......... ......... ......... ...x.x... ....x.... ...x.x... ......... ......... .........")]
    [InlineData("Bomb", "......... ......... ......... ....x.... ...x.x... ....x.... ......... ......... .........")]
    public void BonusPieceClearsItsShape(string name, string shape)
    {
        Stage();
        Item[] m = Mark();
        if (name == "Cross")
        {
            am.Ability_BonusCross(B(4, 4));
        }
        else
        {
            // The bonus bomb waits 0.3 s before its neighbours burst.
            am.Ability_BonusBomb(B(4, 4), 2);
            // Waiting for (4,3) to start bursting carries the test past that delay before Matching
            // is set.
            Until(() => B(4, 3).m_ItemBrusting);
        }
        mm.SetStep(StepType.Matching);
        Idle();
        Shape(m, shape);
        Settled();
    }

    /// <summary>
    /// Hammer clears only (4,4); CrossBomb clears row and column 4; ColorThunder, with no pattern,
    /// clears the colour cell 40 held.
    /// </summary>
    [Theory]
    [InlineData("Hammer", Dots + "....x.... ......... ......... ......... .........")]
    [InlineData("CrossBomb", "....x.... ....x.... ....x.... ....x.... xxxxxxxxx ....x.... ....x.... ....x.... ....x....")]
    [InlineData("ColorThunder", null)]
    public void PaidToolClearsAndCountsACombo(string name, string shape)
    {
        Stage();
        Item[] m = Mark();
        int combo = mm.m_ComboCount;
        Board bd = B(4, 4);
        if (name == "Hammer")
            am.StartCoroutine(am.Hammer(bd, null));
        else if (name == "CrossBomb")
            am.StartCoroutine(am.CrossBomb(bd, null));
        else
            am.StartCoroutine(am.ColorThunder(bd, null));
        // The count rises before the coroutine's first yield, which StartCoroutine runs at once,
        // so it is checked without running a frame.
        Assert.Equal(combo + 1, mm.m_ComboCount);
        mm.SetStep(StepType.Matching);
        Idle();
        if (shape == null)
            Colour(m, colours[40]);
        else
            Shape(m, shape);
        Settled();
    }

    [Fact]
    public void CakeClearsSevenRingsSparingItsCells()
    {
        Stage();
        // Marks the 2x2 block from (3,3) to (4,4) as cake cells; the expected pattern keeps only
        // these four.
        B(3, 3).m_IsCakeBoard = B(4, 3).m_IsCakeBoard = B(3, 4).m_IsCakeBoard = B(4, 4).m_IsCakeBoard = true;
        Item[] m = Mark();
        am.Ability_CakePanel(B(3, 3), Done);
        mm.SetStep(StepType.Matching);
        // The cake ability starts once Matching is set and is still running half a second later,
        // by which time complete has already been called.
        Until(() => CakePanel.IsCakeAbility);
        EngineLoop.Run(0.5f);
        Assert.True(CakePanel.IsCakeAbility && done);
        Idle();
        Assert.False(CakePanel.IsCakeAbility);
        string all = "xxxxxxxxx xxxxxxxxx xxxxxxxxx ";
        Shape(m, all + "xxx..xxxx xxx..xxxx " + all + "xxxxxxxxx");
        Settled();
    }

    [Fact]
    public void JellyMonFiresItsTypeAndClearsItsRings()
    {
        Stage();
        Board bd = B(4, 4);
        // A JellyMon carrying Line_X: all of row 4 is expected, plus every cell within two steps
        // of (4,4).
        bd.GenItem<JellyMon>(ItemType.Line_X, ColorType.None);
        Item[] m = Mark();
        am.Ability_JellyMon(bd, 2, () => bd.CombineBrust(ItemType.None));
        // The ability sets Matching itself, so this test never calls SetStep.
        Assert.Equal(StepType.Matching, mm.m_StepType);
        Idle();
        Shape(m, "......... ......... ....x.... ...xxx... xxxxxxxxx ...xxx... ....x.... ......... .........");
        Settled();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GhostTurnsUpToThreeNormalPiecesIntoBombs(bool few)
    {
        Stage();
        // few: every cell but the ghost's and the two bottom corners holds a spiral.
        for (int i = 0; few && i < 81; i++)
        {
            if (i != 40 && i != 72 && i != 80)
                mm.m_ListBoard[i].GenItem<SpiralItem>(ItemType.None, ColorType.None);
        }
        B(4, 4).GenItem<GhostItem>(ItemType.None, ColorType.None);
        Item[] m = Mark();
        am.Ability_Ghost(B(4, 4), Done, false);
        mm.SetStep(StepType.Matching);
        Func<List<int>> bombs = () =>
        {
            List<int> list = new List<int>();
            for (int i = 0; i < 81; i++)
            {
                if (mm.m_ListBoard[i].m_Item is NormalItem && mm.m_ListBoard[i].m_Item.m_ItemType == ItemType.Bomb)
                    list.Add(i);
            }
            return list;
        };
        // Polls until the first bomb appears; with spirals everywhere else only the two corners
        // can become bombs, otherwise exactly three cells must.
        Until(() => bombs().Count > 0);
        List<int> cells = bombs();
        if (few)
            Assert.Equal(new List<int> { 72, 80 }, cells);
        else
            Assert.Equal(3, cells.Count);
        Idle();
        Assert.True(done);
        foreach (int i in cells)
            Reached(m, ItemType.Bomb, i);
        Settled();
    }
}
