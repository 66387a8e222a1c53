/*
 * Tests that launch the game through Play.Start, advance simulated time with EngineLoop.Run, and
 * then check EngineLoop.LastException along with the state of the screens and saved data. Values
 * persist through SecurityPlayerPrefs, PlayerPrefs and PlayerPrefsX, so Play.Start(true) acts as a
 * later launch that must read back what the earlier one saved. Leaderboard and achievement reports
 * collect in lists on PlayGamesPlatform.Instance, and the tests clear those lists first so that
 * reports from startup don't count.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class StartupTests
{
    /// <summary>
    /// The order matches the due array in the first test. The first run must store a tick value in
    /// the future under each key, and the second run must leave each value unchanged.
    /// </summary>
    static readonly string[] Schedules = { "AddFreeTime", "SuperSaleTime", "MissionDayTime", "FoodTruckSaleTime" };

    /// <summary>
    /// Evaluated on every access, so after Play.Start(true) it returns whatever GameData the
    /// current GameManager holds.
    /// </summary>
    static GameData Data
    {
        get { return GameManager.Instance.m_GameData; }
    }

    [Fact]
    public void FirstRunSetsUpAndNextRunReadsItBack()
    {
        // The first launch picks English from the system language. The second launch, under
        // Korean, must keep English because the saved CurrenLanguage wins.
        Application.systemLanguage = SystemLanguage.English;
        Play.Start();
        Assert.Null(EngineLoop.LastException);
        Assert.Equal(1f, UI_Main.Instance.m_LoadingBar.fillAmount);
        Assert.False(UI_Main.Instance.m_LoadingBar.gameObject.activeSelf);
        Assert.True(GameObject.Find("BtnTouchStart") != null);

        // Read with default 1, so 0 shows that the first run wrote the flag rather than the key
        // being absent.
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("GamePalyFirst", 1));
        Assert.True(Data.LoginChk);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("LoginChk", 0));
        // Ticks are captured here so the second start can be checked against them exactly.
        long[] due = new long[4];
        for (int i = 0; i < 4; i++)
        {
            due[i] = PlayerPrefsX.GetLong(Schedules[i]);
            Assert.True(due[i] > DateTime.Now.Ticks);
        }
        // The first run creates exactly one truck grade. One more is added before saving, so the
        // reload must find 2.
        Assert.Single(DataManager.LoadFromPlayerPrefs<myfoodtruckdata>("myfoodtruckdata").gradelist);
        Assert.Equal(TableDataManager.Language.English, Singleton<TableDataManager>.Instance.currentLanguage);
        Assert.Equal((int)TableDataManager.Language.English, SecurityPlayerPrefs.GetInt("CurrenLanguage", -1));

        // 저장된 정수는 평문으로 읽히지 않는다
        Data.MyGold = 4321;
        Data.MyFoodTruckData.gradelist.Add(new Mytruck());
        Data.SaveData_PlayerPrefs();
        Assert.DoesNotContain("4321", PlayerPrefs.GetString("MyGold"));

        Application.systemLanguage = SystemLanguage.Korean;
        // The true argument marks a later launch that reads back saved data. It is not a fresh
        // install.
        Play.Start(true);
        Assert.Null(EngineLoop.LastException);
        Assert.True(GameObject.Find("BtnTouchStart") != null);
        Assert.False(Data.GamePlayFirst);
        Assert.True(Data.LoginChk);
        Assert.Equal(4321, Data.MyGold);
        Assert.Equal(2, Data.MyFoodTruckData.gradelist.Count);
        for (int i = 0; i < 4; i++)
            Assert.Equal(due[i], PlayerPrefsX.GetLong(Schedules[i]));
        Assert.Equal(TableDataManager.Language.English, Singleton<TableDataManager>.Instance.currentLanguage);

        // 따옴표 안의 쉼표는 값의 일부, 언어를 바꾸면 열이 바뀐다
        Assert.Equal("Backup failed, error code: ", Singleton<TableDataManager>.Instance.GetLocalizeText(193));
        // Switches the text column, so the same row 193 now returns the Korean text.
        Singleton<TableDataManager>.Instance.LocalTextSetting(TableDataManager.Language.Korean);
        Assert.Equal("백업하지 못했습니다, 오류 코드: ", Singleton<TableDataManager>.Instance.GetLocalizeText(193));
        // Restores English so later tests start from the same language as this one did.
        Application.systemLanguage = SystemLanguage.English;
    }

    [Fact]
    public void SetGameStateSwitchesScreens()
    {
        Play.Start();
        GameManager gm = GameManager.Instance;
        Assert.False(gm.m_WorldMap.activeSelf);

        gm.SetGameState(GAMESTATE.WorldMap);
        Assert.True(gm.WorldCamera.enabled);
        Assert.True(gm.m_WorldMap.activeSelf);
        Assert.Same(Scene.WorldMapRoot, gm.m_CrruntUI);
        Assert.True(Scene.WorldMapRoot.gameObject.activeSelf);
        Assert.False(Scene.MainRoot.gameObject.activeSelf);
        // StartUI reads MyGold when the state is entered, so the label still shows 0 here, before
        // gold changes.
        Assert.Equal("0", UI_WorldMap.Instance.m_lbGold.text);

        // 같은 상태를 다시 주면 StartUI 가 다시 돌지 않는다
        gm.m_GameData.MyGold = 50;
        gm.SetGameState(GAMESTATE.WorldMap);
        Assert.Equal("0", UI_WorldMap.Instance.m_lbGold.text);

        gm.SetGameState(GAMESTATE.ThreeMatch);
        Assert.False(gm.WorldCamera.enabled);
        Assert.False(gm.m_WorldMap.activeSelf);
        Assert.Same(Scene.ThreeMatchRoot, gm.m_CrruntUI);
        Assert.True(Scene.ThreeMatchRoot.gameObject.activeSelf);
        Assert.False(Scene.WorldMapRoot.gameObject.activeSelf);

        // Only a real change of state, here from ThreeMatch, runs StartUI again and picks up the
        // gold of 50.
        gm.SetGameState(GAMESTATE.WorldMap);
        Assert.Equal("50", UI_WorldMap.Instance.m_lbGold.text);
        Assert.Null(EngineLoop.LastException);
    }

    [Fact]
    public void LeaderBoardUpdateReportsWhileSignedIn()
    {
        Play.Start();
        List<KeyValuePair<string, long>> sent = PlayGamesPlatform.Instance.ReportedScores;
        sent.Clear();
        // Indices 0 to 3 map in order to the four leaderboard ids. Only index 0 also raises
        // MyBestScore and saves GPGSmybestscore.
        GameManager.Instance.GPGS_LeaderBoardUpdate(0, 1200);
        GameManager.Instance.GPGS_LeaderBoardUpdate(1, 9);
        GameManager.Instance.GPGS_LeaderBoardUpdate(2, 3);
        GameManager.Instance.GPGS_LeaderBoardUpdate(3, 40);
        Assert.Equal(1200, Data.MyBestScore);
        Assert.Equal(1200, SecurityPlayerPrefs.GetInt("GPGSmybestscore", 0));
        Assert.Equal(new[]
        {
            new KeyValuePair<string, long>(GPGSIds.leaderboard_high_score, 1200),
            new KeyValuePair<string, long>(GPGSIds.leaderboard_best_stage, 9),
            new KeyValuePair<string, long>(GPGSIds.leaderboard_truck_grade, 3),
            new KeyValuePair<string, long>(GPGSIds.leaderboard_star_collector, 40),
        }, sent);

        // Without LoginChk the call neither reports nor saves, so both the count and the stored
        // best stay the same.
        Data.LoginChk = false;
        GameManager.Instance.GPGS_LeaderBoardUpdate(0, 5000);
        Assert.Equal(4, sent.Count);
        Assert.Equal(1200, SecurityPlayerPrefs.GetInt("GPGSmybestscore", 0));
    }

    [Fact]
    public void AchievementUnlocksTheNextTierOnceReached()
    {
        Play.Start();
        List<KeyValuePair<string, double>> sent = PlayGamesPlatform.Instance.ReportedProgress;
        sent.Clear();
        GameManager gm = GameManager.Instance;

        // Kind 3 compares against combo rows: 4 is below the first row's 5, and 5 reaches it.
        // Reaching a row reports 100 and advances NowComboIndex and GPGScomboindex by one.
        gm.GPGS_AchivenmentCompare(3, 4);
        Assert.Empty(sent);
        gm.GPGS_AchivenmentCompare(3, 5);
        Assert.Equal(new KeyValuePair<string, double>(GPGSIds.achievement_5_combo, 100), Assert.Single(sent));
        Assert.Equal(1, Data.NowComboIndex);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("GPGScomboindex", 0));

        // 인덱스 2: 세 번째 콤보 행(9)을 본다
        Data.NowComboIndex = 2;
        gm.GPGS_AchivenmentCompare(3, 8);
        Assert.Single(sent);
        gm.GPGS_AchivenmentCompare(3, 9);
        Assert.Equal(GPGSIds.achievement_9_combo, sent[1].Key);
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("GPGScomboindex", 0));

        // 한 종류의 단계를 다 깨면 다음 종류의 행은 보지 않는다
        Data.NowClearStageIndex = 7;
        // With the stage index at 7, even 1000 reports nothing and leaves the index unchanged.
        gm.GPGS_AchivenmentCompare(0, 1000);
        Assert.Equal(2, sent.Count);
        Assert.Equal(7, Data.NowClearStageIndex);
    }

    [Fact]
    public void AdsAreCreatedAndTimedUnlessAdsFree()
    {
        Play.Start();
        GameManager gm = GameManager.Instance;
        Assert.True(((InterstitialClientStandIn)AdMob_Manager.Instance.m_Interstitial).Loaded);
        Assert.True(((NativeExpressAdClientStandIn)AdMob_Manager.Instance.m_Banner).Loaded);
        // 시작 때 ResumeAdsTimechk(0.05 s), GameResultAddChk: 60 s, 180 s 뒤
        EngineLoop.Run(59f);
        Assert.False(gm.m_add_displaychk);
        EngineLoop.Run(0.5f);
        Assert.True(gm.m_add_displaychk);
        gm.ResumeAdsTimechk();
        Assert.False(gm.m_add_displaychk);
        EngineLoop.Run(59.5f);
        Assert.False(gm.m_add_displaychk);
        EngineLoop.Run(0.5f);
        Assert.True(gm.m_add_displaychk);

        EngineLoop.Run(59f);
        Assert.False(gm.m_gameresult_add_displaychk);
        EngineLoop.Run(1f);
        Assert.True(gm.m_gameresult_add_displaychk);

        // With AdsFreeChk set before the restart, no ad clients are created and the display flag
        // stays false through 60 s.
        SecurityPlayerPrefs.SetInt("AdsFreeChk", 1);
        Play.Start(true);
        Assert.Null(AdMob_Manager.Instance.m_Interstitial);
        Assert.Null(AdMob_Manager.Instance.m_Banner);
        EngineLoop.Run(60f);
        Assert.False(GameManager.Instance.m_add_displaychk);
        Assert.Null(EngineLoop.LastException);
    }
}
