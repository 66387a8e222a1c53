using UnityEngine;
using Xunit;

/// <summary>
/// The world map through the start's scene. Mission types (World0.json) differ between
/// neighbouring stages, so a button given its neighbour's key shows the wrong sprite.
/// </summary>
public class WorldMapTests
{
    static StageItemManager Sim { get { return StageItemManager.Instance; } }

    /// <summary> A next run with saved progress and stars for stages 1, 2, ... </summary>
    static void ToMapWith(int part, int stage, params int[] stars)
    {
        Play.Start();
        GameData d = GameManager.Instance.m_GameData;
        for (int i = 0; i < stars.Length; i++)
            d.SSD_GetData(i + 1).BestStartCnt = stars[i];
        d.SaveData_PlayerPrefs();
        SecurityPlayerPrefs.SetInt("CurrenPart", part);
        SecurityPlayerPrefs.SetInt("CurrentStage", stage);
        Play.ToWorldMap(true);
    }

    static StageItem Button(int oneBased)
    {
        return GameObject.Find("Stage" + oneBased).GetComponent<StageItem>();
    }

    static int Stars(StageItem s)
    {
        int n = 0;
        for (int i = 0; i < s.m_sprStar.Length; i++)
            if (s.m_sprStar[i].gameObject.activeSelf)
                n++;
        return n;
    }

    /// <summary> The current stage's button touched on the map, then the calls its result makes. </summary>
    static void ClearCurrent(int stars)
    {
        Play.Type("click Stage" + (Sim.TotalnowStage + 1));
        EngineLoop.Run(0.1f);
        GameManager.Instance.newstageclear = true;
        Sim.StageSartSetting(stars);
        GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
    }

    [Fact]
    public void EnteringTheMapBuildsButtonsMarksAndPlacesTheTruck()
    {
        ToMapWith(0, 2, 3, 2);

        Assert.Null(EngineLoop.LastException);
        for (int i = 1; i <= 10; i++)
            Assert.Equal(i.ToString(), Button(i).m_lbNumber.text);
        Assert.True(GameObject.Find("Stage11") == null);
        // Earlier and current: "button" sprites and saved stars; later: locked "g" sprites.
        Assert.Equal("button0", Button(1).m_sprBG.spriteName);
        Assert.Equal(3, Stars(Button(1)));
        Assert.Equal("button1", Button(2).m_sprBG.spriteName);
        Assert.Equal(2, Stars(Button(2)));
        Assert.Equal("button2", Button(3).m_sprBG.spriteName);
        Assert.Equal("g4", Button(4).m_sprBG.spriteName);
        Assert.Equal("g1", Button(7).m_sprBG.spriteName);
        Assert.Equal("g2", Button(10).m_sprBG.spriteName);
        // Gateway and gold-box marks from the tables.
        Assert.True(Button(6).m_sprGateWay.gameObject.activeSelf);
        Assert.Equal("12", Button(6).m_lbGateWay.text);
        Assert.False(Button(5).m_sprGateWay.gameObject.activeSelf);
        Assert.True(Button(3).cgoldbox.gameObject.activeSelf);
        Assert.True(Button(8).cgoldbox.gameObject.activeSelf);
        Assert.False(Button(4).cgoldbox.gameObject.activeSelf);
        // The truck at the current stage (nudged sideways only), the parts near the camera on.
        Assert.Equal(Button(3).transform.position.y, Sim.Character.transform.position.y, 3);
        Assert.True(Sim.part[0].activeSelf && Sim.part[1].activeSelf);
        Assert.Equal("5", UI_WorldMap.Instance.m_lbStar.text);
    }

    [Fact]
    public void StageButtonPlaysItsStageUnlessLocked()
    {
        Play.ToWorldMap();

        Play.Type("click Stage2");
        EngineLoop.Run(0.1f);
        Assert.Equal(GAMESTATE.WorldMap, GameManager.Instance.m_CrruntUI.m_GameState);
        Assert.Empty(MatchManager.Instance.m_ListBoard);

        Play.Type("click Stage1");
        EngineLoop.Run(0.1f);
        Assert.Equal(GAMESTATE.ThreeMatch, GameManager.Instance.m_CrruntUI.m_GameState);
        Assert.Equal(0, Sim.nowplaystage);
        Assert.NotEmpty(MatchManager.Instance.m_ListBoard);
        Assert.Null(EngineLoop.LastException);
    }

    [Fact]
    public void ClearOpensGoldBoxThenTruckUnlocksAndStartsTheNextStage()
    {
        ToMapWith(0, 2);
        StageItem s3 = Button(3);
        StageItem s4 = Button(4);
        int gold = GameManager.Instance.m_GameData.MyGold;
        Vector3 truck = Sim.Character.transform.position;

        ClearCurrent(2);
        Assert.Equal(2, Stars(s3));

        // The box opens first; the truck waits for it.
        EngineLoop.Run(0.9f);
        Assert.Equal(gold, GameManager.Instance.m_GameData.MyGold);
        Assert.Equal(truck, Sim.Character.transform.position);

        EngineLoop.Run(2.5f);
        Assert.Null(EngineLoop.LastException);
        Assert.Equal(gold + 100, GameManager.Instance.m_GameData.MyGold);
        Assert.Equal(gold + 100, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Equal(3, Sim.TotalnowStage);
        Assert.Equal("button3", s4.m_sprBG.spriteName);
        Assert.Equal(s4.transform.position.y, Sim.Character.transform.position.y, 3);
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
        Assert.Equal(GAMESTATE.ThreeMatch, GameManager.Instance.m_CrruntUI.m_GameState);
        Assert.Equal(3, Sim.nowplaystage);

        // Back on the map without a clear, an earlier stage played, then back again with the map
        // scrolled away: the truck stays and the camera comes back to it.
        GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
        Play.Type("click Stage1");
        Assert.Equal(0, Sim.nowplaystage);
        Transform cam = GameManager.Instance.WorldCamera.transform;
        Vector3 home = cam.position;
        cam.localPosition = new Vector3(0, 2000f, 0);
        GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
        Assert.Equal(home, cam.position);
        Assert.Equal(s4.transform.position.y, Sim.Character.transform.position.y, 3);
        Assert.Equal(3, Sim.TotalnowStage);
        Assert.Null(EngineLoop.LastException);
    }

    [Fact]
    public void PartsLastStopMovesOnToTheNextPath()
    {
        // Cleared through a move: 12 stars open the gateway at Stage6.
        ToMapWith(0, 4, 3, 3, 3, 3);
        StageItem s6 = Button(6);
        ClearCurrent(3);
        EngineLoop.Run(2f);
        Assert.Null(EngineLoop.LastException);
        Assert.Equal(1, Sim.CurrentPart);
        Assert.Equal(0, Sim.CurrentStage);
        Assert.Equal("button5", s6.m_sprBG.spriteName);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrenPart", -1));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
        Assert.Equal(GAMESTATE.ThreeMatch, GameManager.Instance.m_CrruntUI.m_GameState);

        // Starting up on part 0's last stage already starred: StageSetting moves on by itself.
        ToMapWith(0, 4, 3, 3, 3, 3, 1);
        Assert.Null(EngineLoop.LastException);
        Assert.Equal(1, Sim.CurrentPart);
        Assert.Equal(5, Sim.TotalnowStage);
        Assert.Equal("button5", Button(6).m_sprBG.spriteName);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrenPart", -1));
    }

    [Theory]
    [InlineData(0, 4, true)]   // Stage5 -> gateway Stage6 needs 12 stars, the player has 0
    [InlineData(1, 4, false)]  // Stage10, the last stage
    public void ClearWhereTheTruckCannotMoveKeepsItOnTheMap(int part, int stage, bool gatewayPopup)
    {
        ToMapWith(part, stage);
        int total = Sim.TotalnowStage;
        Vector3 truck = Sim.Character.transform.position;

        ClearCurrent(1);
        EngineLoop.Run(2f);

        Assert.Null(EngineLoop.LastException);
        Assert.Equal(gatewayPopup, Popup_Manager.INSTANCE.popup_list[11].activeSelf);
        Assert.Equal(total, Sim.TotalnowStage);
        Assert.Equal(truck, Sim.Character.transform.position);
        Assert.Equal(GAMESTATE.WorldMap, GameManager.Instance.m_CrruntUI.m_GameState);
    }

    [Fact]
    public void TruckPositionButtonShowsWhenFarAndBringsTruckAndCameraBack()
    {
        Play.ToWorldMap();
        Transform cam = GameManager.Instance.WorldCamera.transform;
        Vector3 home = cam.position;

        cam.localPosition = new Vector3(0, 2000f, 0);
        Sim.Character.transform.localPosition = new Vector3(0, -1000f, 0);
        Play.Type("wait 0.3");
        Assert.True(WorldMapUI.instance.mytruckpostion.gameObject.activeSelf);

        Play.Type("click BtnMyTruckPosition");
        Play.Type("wait 0.3");
        Assert.Equal(home, cam.position);
        Assert.Equal(Button(1).transform.position.y, Sim.Character.transform.position.y, 3);
        Assert.False(WorldMapUI.instance.mytruckpostion.gameObject.activeSelf);
        Assert.Null(EngineLoop.LastException);
    }
}
