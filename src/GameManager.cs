/*
 * Central MonoBehaviour singleton that boots the game and switches screens. Awake fixes frame-rate
 * and sleep settings and enables the first two UI roots. Start then runs Process, a coroutine that
 * loads world data, the player's saved state (MyDataload), language and tables, advancing the
 * loading bar once per frame. SetGameState chooses the camera and world-map state and activates
 * the UI root whose m_GameState matches, ending the previous one. The GPGS methods report only
 * when m_GameData.LoginChk is set, and they keep per-category achievement progress indexes in both
 * m_GameData and SecurityPlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Game中心管理
/// </summary>
public class GameManager : MonoBehaviour {
    /// <summary> GameManager实例 </summary>
    public static GameManager Instance;

    public Camera   WorldCamera;
    public Camera   UICamera;
    public Camera   MatchCamera;

	public GameObject m_WorldMap;

    /// <summary>
    /// Root most recently started by SetGameState. It is null until the first call and is compared
    /// with the requested state to skip a redundant switch.
    /// </summary>
    [HideInInspector]
    public UI_Base m_CrruntUI;
    /// <summary>
    /// Filled in Process by DataManager.LoadWorld(0).
    /// </summary>
    public WorldData m_WorldData;

    // 변경 된 프리 사용 카 등급
    public int FreeUseTruckGrade;
    // 변경 된 프리 사용
    public int FreeUsecnt;
    // 에디터에서 플레이.체크표시를 해제합니다

    public bool isPlayFromEditor;
    /// <summary> 업그레이드 보상 후 등급 </summary>
    public int rewardTruckgrade;

    /// <summary>
    /// Set to true in MyDataload when TimeManager reports a food-truck sale day; it is not cleared
    /// in this class.
    /// </summary>
    public bool m_FoodTruckSalechk;
    public int m_FoodTruckAlbumIndex;
    public bool carportmovechk;

    public int m_fulladdisplaycnt;

    /// <summary>
    /// Becomes true 180 seconds after GameResultAddChk starts its timer; only Init sets it back to
    /// false here.
    /// </summary>
    public bool m_gameresult_add_displaychk;
    /// <summary>
    /// Cleared by ResumeAdsTimechk and set true again 60 seconds later by Add_Display_Time.
    /// </summary>
    public bool m_add_displaychk;

    public bool playstatechk;
    public bool gameresultchk;
    public bool resumechk;
    public bool OnResumechk;

    public bool dailyrewardchk;

    /// <summary> 일시중지 -> quit </summary>
    public bool playquitchk;
    /// <summary> 새 LV Clear </summary>
    public bool newstageclear;
    public bool unclokgoldchk;

    public bool m_specialmissionchk;

    public bool m_restatchk;
    public bool m_replaychk;

    /// <summary>
    /// Set in MyDataload when TimeManager.AddFreeCheck returns true; not cleared in this class.
    /// </summary>
    public bool m_addfreedisplaychk;

    public bool m_Achivementloginchk;
    public bool m_LeadBoardloginchk;

    public bool m_coupongoldechk;
    public int m_coupongold;

    /// <summary>
    /// Reset to 16 by Init on every Awake.
    /// </summary>
    public int m_rewardtrucklevel;

    /// <summary> 트럭 튜토리얼 </summary>
    public bool m_trucktutorialstatus;

    /// <summary> 세일 정보 </summary>
    public bool m_specialPopchk;

    public bool gamecontinuefree;
    public bool freemovechk;

    public bool m_ratechk;
    public bool m_ratepopchk;

    public bool m_startCarport;

    public int m_randomGrade;
    public bool m_randombestgrade;


    /// <summary> ui列表 </summary>
    public List<UI_Base> m_UIRootInfo = new List<UI_Base>();
    /// <summary> 游戏数据 </summary>
    public GameData m_GameData = new GameData();

    public bool m_isTouch = true;

    /// <summary>
    /// Registers this component as Instance. If more than one GameManager wakes, the last one to do
    /// so wins.
    /// </summary>
    void Awake() {
        Instance = this;
        
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Raises DOTween's pool limits up front to 3000 tweeners and 1000 sequences.
        DG.Tweening.DOTween.SetTweensCapacity(3000, 1000);

        // vSync is turned off so that the targetFrameRate of 60 governs frame pacing.
        QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;		
        Init();
    }

    /// <summary>
    /// Resets the ad and result flags and enables UI roots 0 and 1. m_UIRootInfo must already hold
    /// at least two entries, or the indexing throws.
    /// </summary>
    void Init() {
		m_gameresult_add_displaychk = false;
		m_add_displaychk = false;
        m_rewardtrucklevel = 16;
        playstatechk = false;
        gameresultchk = false;
        m_UIRootInfo[0].gameObject.SetActive(true);
        m_UIRootInfo[1].gameObject.SetActive(true);
        m_isTouch = true;
    }	

    void Start() {
        StartCoroutine(Process());
    }

    /// <summary> 加载数据 </summary>
    IEnumerator Process() {
        // Each TableLoadPlus followed by yield return null advances the loading bar one step and
        // lets a frame render. A normal start ticks eleven times and an editor start ten.
        if (!isPlayFromEditor) {
            //Loading 시작
            UI_Main.Instance.ProgressLoading();

            TableLoadPlus();
            yield return null;
        }
        //월드맵 데이터 Load
         m_WorldData = DataManager.LoadWorld(0);
        TableLoadPlus();
        yield return null;

        // Must run before the language step below, which reads m_GameData.GamePlayFirst as loaded
        // here.
        MyDataload();

        TableLoadPlus();
        yield return null;

        //Play from Editor 체크표시를 해제 여부
        if (isPlayFromEditor) {            
            // Editor play jumps straight to the match screen. UI_Main.ProgressLoading was not
            // called in this mode.
            SetGameState(GAMESTATE.ThreeMatch);
        } else {            
			SetGameState(GAMESTATE.Main);
		}

        TableLoadPlus();
        yield return null;

        // 기본 언어 설정
        if (m_GameData.GamePlayFirst) {
            // On first play the device language from Native_Brige chooses the localization. Later
            // runs restore the index saved under "CurrenLanguage", defaulting to 0.
            Singleton<TableDataManager>.Instance.LocalTextSetting(Native_Brige.GetLanguage());
        }else {
            Singleton<TableDataManager>.Instance.currentLanguage = (TableDataManager.Language)SecurityPlayerPrefs.GetInt ("CurrenLanguage", 0);
        }

        // Table loading starts only after currentLanguage has been set above.
        Singleton<TableDataManager>.Instance.Load_LocalizingTable();
        Singleton<TableDataManager>.Instance.Load_GateWay();
        Singleton<TableDataManager>.Instance.Load_GoldBox();

        TableLoadPlus();
        yield return null;

        Singleton<TableDataManager>.Instance.Load_Shop();
        Singleton<TableDataManager>.Instance.Load_DailyReward();
        Singleton<TableDataManager>.Instance.Load_FoodTruck();
        Singleton<TableDataManager>.Instance.Load_MissionGold();
        Singleton<TableDataManager>.Instance.Load_BuyGold();
        Singleton<TableDataManager>.Instance.Load_Achivement();
        Singleton<TableDataManager>.Instance.Load_Cp();
        Singleton<TableDataManager>.Instance.Load_FreeCoinReward();
        Singleton<TableDataManager>.Instance.Load_PackageItem();

        TableLoadPlus();
        yield return null;        

        TableLoadPlus();
        yield return null;

        // 메일 리스트 갱신
        NetWorkManager.instance.requestGetMailList();
        // 로컬타임 갱신
        NetWorkManager.instance.requestGetCurrentTime();

        TableLoadPlus();
        yield return null;

        TableLoadPlus();
        yield return null;
        
        //임시 트럭팝업.
        m_UIRootInfo[3].gameObject.SetActive(true);
        // Root 3 is switched on and straight back off, so its GameObject is activated once and its
        // Unity initialization callbacks run before the popup is used. This requires at least four
        // roots.
        m_UIRootInfo[3].gameObject.SetActive(false);

        TableLoadPlus();
        yield return null;

        // Audio is preloaded last, just before the loading screen closes.
        Singleton<SoundManager>.Instance.PreLoadAudioData();

        TableLoadPlus();
        yield return null;

        //Loading 종료
        UI_Main.Instance.ProgressLoadingEnd();
    }

    /// <summary>
    /// Starts a 180-second timer, after which m_gameresult_add_displaychk becomes true. Each call
    /// starts an independent coroutine.
    /// </summary>
    public void GameResultAddChk()
    {
        StartCoroutine(AddTimechk());
    }

    private IEnumerator AddTimechk()
    {
        yield return new WaitForSeconds(180f);
        m_gameresult_add_displaychk = true;
    }

    IEnumerator Add_Display_Time()
    {
        yield return new WaitForSeconds(60f);
        m_add_displaychk = true;
    }

    /// <summary>
    /// Clears m_add_displaychk and starts a new 60-second timer. Timers from earlier calls are not
    /// stopped, so a pending one can set the flag before this call's 60 seconds pass.
    /// </summary>
    public void ResumeAdsTimechk()
    {
        Debug.Log("ResumeAdsTimechk::::::::" + m_add_displaychk);
        m_add_displaychk = false;
        StartCoroutine(Add_Display_Time());
    }

    /// <summary>
    /// Advances the loading progress UI one step, so UI_Main.Instance must already exist.
    /// </summary>
    public void TableLoadPlus() {
        UI_Main.Instance.ProgressState();
    }

    // 나의 변경된 데이터
    private void MyDataload()
    {
        // Loads the saved GameData first, because every check below reads its fields.
        m_GameData.LoadData_PlayerPrefs(false);

        FreeUseTruckGrade = SecurityPlayerPrefs.GetInt("FreeUseTruckGrade", 0);
        FreeUsecnt = SecurityPlayerPrefs.GetInt("FreeUsecnt", 0);
        // Stored as an int where 1 means true and any other value means false.
        m_specialPopchk = SecurityPlayerPrefs.GetInt("SpecialPopchk", 0) == 1? true : false;

        // On first run this logs in, clears the saved first-play marker and seeds all four
        // TimeManager schedules. On later runs it logs in only if a previous login was recorded.
        if (m_GameData.GamePlayFirst)
        {
			//최초 실행시 로그인
			GPGS_Manager.Instance.LoginGPGS();
            SecurityPlayerPrefs.SetInt("GamePalyFirst", 0);
            Singleton<TimeManager>.Instance.AddFreeSetting();
            Singleton<TimeManager>.Instance.SuperSaleDaySetting();
            Singleton<TimeManager>.Instance.MissionDaySetting();
            Singleton<TimeManager>.Instance.FoodTruckSaleSetting();
        }else if(m_GameData.LoginChk)
        {
			GPGS_Manager.Instance.LoginGPGS();
        }

        //광고 미구매시 광고 생성
        if (!m_GameData.AdsFreeChk)
        {
            // When ads were not purchased, both ad-display timers start and AdMob initializes.
            // With ads bought, neither flag becomes true through this path.
            GameResultAddChk();
            ResumeAdsTimechk();

            AdMob_Manager.Instance.Init();
        }

        if (Singleton<TimeManager>.Instance.AddFreeCheck())
        {
            m_addfreedisplaychk = true;
        }
        
        // When the super-sale day has come and the previous cycle had no sale, a sale timer (slot
        // 0) starts and the marker is set. If the previous cycle did have a sale, a new one starts
        // with a 50% chance: Random.Range(0, 100) gives 0..99, and 50 of those values are below
        // 50. The marker then records whether a sale started. In either case the next super-sale
        // day is scheduled.
        if (Singleton<TimeManager>.Instance.SuperSaleDayChk())
        {
            if (!m_GameData.BeforeSuperSale)
            {
                Singleton<TimeManager>.Instance.SetSaleTimer(0);
                SecurityPlayerPrefs.SetInt("beforesupersale", 1);
            }else if (m_GameData.BeforeSuperSale)
            {
                int ran = UnityEngine.Random.Range(0, 100);

                if (ran < 50)
                {
                    Singleton<TimeManager>.Instance.SetSaleTimer(0);
                    SecurityPlayerPrefs.SetInt("beforesupersale", 1);
                }else
                {
                    SecurityPlayerPrefs.SetInt("beforesupersale", 0);
                }
            }

            Singleton<TimeManager>.Instance.SuperSaleDaySetting();
        }

        // A new mission day starts the slot 1 timer and schedules the next mission day. It also
        // resets the mission level to 0 in both storage and memory, so the two stay in agreement.
        if (Singleton<TimeManager>.Instance.MissionDayChk())
        {
            Singleton<TimeManager>.Instance.SetSaleTimer(1);
            Singleton<TimeManager>.Instance.MissionDaySetting();
            SecurityPlayerPrefs.SetInt("nowmissionlevel", 0);
            m_GameData.NowMissionLevel = 0;
        }

        // A food-truck sale day always sets m_FoodTruckSalechk, but the slot 2 timer starts only
        // on a 50% roll. The next sale day is scheduled in both cases.
        if (Singleton<TimeManager>.Instance.FoodTruckSalechk())
        {
            Instance.m_FoodTruckSalechk = true;

            int ran1 = UnityEngine.Random.Range(0, 100);

            if (ran1 < 50)
            {
                Singleton<TimeManager>.Instance.SetSaleTimer(2);
            }
            Singleton<TimeManager>.Instance.FoodTruckSaleSetting();
        }
        //트럭컬렉션이 없을때...
        if(m_GameData.MyFoodTruckData == null || m_GameData.MyFoodTruckData.gradelist.Count <= 0)
        {
            // With no saved collection, a default holding one truck (index 0, grade 0) is created
            // and saved at once under "myfoodtruckdata".
            m_GameData.MyFoodTruckData = new myfoodtruckdata();
            m_GameData.MyFoodTruckData.m_MyFoodTruckGrade = 0;

            Mytruck mytruck = new Mytruck();
            mytruck.truckgrade = 0;
            mytruck.truckindex = 0;

            m_GameData.MyFoodTruckData.gradelist.Add(mytruck);

            DataManager.SaveToPlayerPrefs<myfoodtruckdata>("myfoodtruckdata", Instance.m_GameData.MyFoodTruckData);
        }
        // Raises m_MyFoodTruckGrade to the highest truckgrade in the list and never lowers it. A
        // stored 3 with grades {1, 5, 2} becomes 5; a stored 7 with grades {1, 5} stays 7.
        for (int i = 0; i < m_GameData.MyFoodTruckData.gradelist.Count; i++)
        {
            if (m_GameData.MyFoodTruckData.gradelist[i].truckgrade >= m_GameData.MyFoodTruckData.m_MyFoodTruckGrade)
            {
                m_GameData.MyFoodTruckData.m_MyFoodTruckGrade = m_GameData.MyFoodTruckData.gradelist[i].truckgrade;
            }
        }
    }
    /// <summary>
    /// Cameras and the world map are set before the early return below, so they take effect even
    /// when the requested state is already current.
    /// </summary>
    public void SetGameState(GAMESTATE gamestate) {
        switch (gamestate){
            case GAMESTATE.Main:
                WorldCamera.enabled = true;
                m_WorldMap.SetActive(false);
                break;
            case GAMESTATE.WorldMap:
                WorldCamera.enabled = true;
                m_WorldMap.SetActive(true);
                break;
            case GAMESTATE.ThreeMatch:
                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;
            case GAMESTATE.CarPort:
                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;
        }
        // If the current UI already has this state, nothing restarts. A different state ends the
        // old UI before the roots are toggled.
        if (m_CrruntUI != null) {
            if (m_CrruntUI.m_GameState != gamestate) {
                m_CrruntUI.EndUI();
            } else {
                return;
            }
        }
        // Null roots are skipped. Every root whose m_GameState matches is activated, and the last
        // match becomes current; all other roots are deactivated.
        for (int i = 0, icnt = m_UIRootInfo.Count; i < icnt; i++) {
            if (m_UIRootInfo[i] == null)
            {
                continue;
            }
            if (m_UIRootInfo[i].m_GameState == gamestate) {
                m_UIRootInfo[i].gameObject.SetActive(true);
                m_CrruntUI = m_UIRootInfo[i];
            } else {
                m_UIRootInfo[i].gameObject.SetActive(false);
            }
        }        
        // If no root matched, m_CrruntUI still holds its earlier value at this point, and on the
        // very first call that value is null.
        m_CrruntUI.StartUI();
    }

    /// <summary> 게임 시작 </summary>
    public void GameStart(int stage) {
        // Calls MatchManager.StartGame one frame later through a coroutine instead of immediately.
        StartCoroutine(Co_GameStart(stage));
    }

    IEnumerator Co_GameStart(int stage) {
        yield return null;
        MatchManager.Instance.StartGame(stage);
    }

    /// <summary> 게임 랭크보드 데이터 업데이트 </summary>
    public void GPGS_LeaderBoardUpdate(int type, int value)
    {
        // Does nothing unless a login is recorded. Type 0 also stores value as the local best
        // score, overwriting the old one without comparing them. Types outside 0..3 report
        // nothing.
        if (!m_GameData.LoginChk)
            return;

        switch (type)
        {
            case 0:
                Instance.m_GameData.MyBestScore = value;
                SecurityPlayerPrefs.SetInt("GPGSmybestscore", Instance.m_GameData.MyBestScore);
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_SCORE_ID", value);
                break;
            case 1:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ALLSTAGECLEAR_ID", value);
                break;
            case 2:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_BESTTRUCK_ID", value);
                break;
            case 3:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_COMBO_ID", value);
                break;
        }
    }

    // 게임도전과제 업데이트
    public void GPGS_AchivenmentCompare(int type, int value)
    {
        if (!m_GameData.LoginChk)
            return;

        bool achivementreturn = false;
        // For each table entry i of the given type, this checks the entry at i plus that
        // category's progress index. The flag is set when that entry is in bounds, has the same
        // type, and value is at or above its value. For example, if type 3 entries sit at 10..14
        // and NowComboIndex is 2, then i = 10 compares against entry 12. Any single match is
        // enough, and at most one achievement step is granted per call.
        for (int i = 0; i < Singleton<TableDataManager>.Instance.m_achivement.Count; i++)
        {
            if (type == Singleton<TableDataManager>.Instance.m_achivement[i].type)
            {
                switch (type)
                {
                    case 0:
                        // An offset past the end of the table is skipped without effect.
                        if (i + m_GameData.NowClearStageIndex >= Singleton<TableDataManager>.Instance.m_achivement.Count)
                        {
                        }else if (Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowClearStageIndex].type == type && value >= Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowClearStageIndex].value)
                        {
                            achivementreturn = true;
                        }
                        break;
                    case 1:
                        if (i + m_GameData.NowMyBestTruckIndex>= Singleton<TableDataManager>.Instance.m_achivement.Count)
                        {
                        }else if (Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowMyBestTruckIndex].type == type && value >= Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowMyBestTruckIndex].value)
                        {
                            achivementreturn = true;
                        }
                        break;
                    case 2:
                        if (i + m_GameData.NowMyStarIndex >= Singleton<TableDataManager>.Instance.m_achivement.Count)
                        {
                        }else if (Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowMyStarIndex].type == type && value >= Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowMyStarIndex].value)
                        {
                            achivementreturn = true;
                        }
                        break;
                    case 3:
                        if (i + m_GameData.NowComboIndex >= Singleton<TableDataManager>.Instance.m_achivement.Count)
                        {
                        }else if (Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowComboIndex].type == type && value >= Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowComboIndex].value)
                        {
                            achivementreturn = true;
                        }
                        break;
                    case 4:
                        if (i + m_GameData.NowClearPointIndex >= Singleton<TableDataManager>.Instance.m_achivement.Count)
                        {
                        }else if (Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowClearPointIndex].type == type && value >= Singleton<TableDataManager>.Instance.m_achivement[i + m_GameData.NowClearPointIndex].value)
                        {
                            achivementreturn = true;
                        }
                        break;
                }
            }
        }
        if (achivementreturn)
        {
            GPGS_AchivementUpdate(type);
        }
    }

    // 게임도전과제 업데이트
    public void GPGS_AchivementUpdate(int type)
    {
        // Maps the category's current progress index to a GPGS achievement id, then advances and
        // saves that index so the next unlock targets the next id. An index with no case leaves
        // game_id at its initial value, while the index still advances and ReportProgress is still
        // called.
        string game_id = string.Empty;

        switch (type)
        {
            case 0:
                switch (m_GameData.NowClearStageIndex)
                {
                    case 0:
                        game_id = "ACHIEVEMENT_STAGECLEAR0_ID";
                        break;
                    case 1:
                        game_id = "ACHIEVEMENT_STAGECLEAR1_ID";
                        break;
                    case 2:
                        game_id = "ACHIEVEMENT_STAGECLEAR2_ID";
                        break;
                    case 3:
                        game_id = "ACHIEVEMENT_STAGECLEAR3_ID";
                        break;
                    case 4:
                        game_id = "ACHIEVEMENT_STAGECLEAR4_ID";
                        break;
                    case 5:
                        game_id = "ACHIEVEMENT_STAGECLEAR5_ID";
                        break;
                    case 6:
                        game_id = "ACHIEVEMENT_STAGECLEAR6_ID";
                        break;
                }
                // The index advances after the id is chosen. Index 0 reports the STAGECLEAR0 id,
                // and the stored value becomes 1.
                m_GameData.NowClearStageIndex++;
                SecurityPlayerPrefs.SetInt("GPGSclearstageindex", m_GameData.NowClearStageIndex);
                break;
            case 1:
                switch (m_GameData.NowMyBestTruckIndex)
                {
                    case 0:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR0_ID";
                        break;
                    case 1:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR1_ID";
                        break;
                    case 2:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR2_ID";
                        break;
                    case 3:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR3_ID";
                        break;
                    case 4:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR4_ID";
                        break;
                    case 5:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR5_ID";
                        break;
                    case 6:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR6_ID";
                        break;
                    case 7:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR7_ID";
                        break;
                    case 8:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR8_ID";
                        break;
                    case 9:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR9_ID";
                        break;
                    case 10:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR10_ID";
                        break;
                    case 11:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR11_ID";
                        break;
                    case 12:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR12_ID";
                        break;
                    case 13:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR13_ID";
                        break;
                    case 14:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR14_ID";
                        break;
                    case 15:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR15_ID";
                        break;
                    case 16:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR16_ID";
                        break;
                    case 17:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR17_ID";
                        break;
                    case 18:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR18_ID";
                        break;
                    case 19:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR19_ID";
                        break;
                    case 20:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR20_ID";
                        break;
                    case 21:
                        game_id = "ACHIEVEMENT_TRUCKCLEAR21_ID";
                        break;
                }
                m_GameData.NowMyBestTruckIndex++;
                SecurityPlayerPrefs.SetInt("GPGSmybesttruckindex", m_GameData.NowMyBestTruckIndex);
                break;
            case 2:
                switch (m_GameData.NowMyStarIndex)
                {
                    case 0:
                        game_id = "ACHIEVEMENT_GOLDC0_ID";
                        break;
                    case 1:
                        game_id = "ACHIEVEMENT_GOLDC1_ID";
                        break;
                    case 2:
                        game_id = "ACHIEVEMENT_GOLDC2_ID";
                        break;
                    case 3:
                        game_id = "ACHIEVEMENT_GOLDC3_ID";
                        break;
                    case 4:
                        game_id = "ACHIEVEMENT_GOLDC4_ID";
                        break;
                    case 5:
                        game_id = "ACHIEVEMENT_GOLDC5_ID";
                        break;
                    case 6:
                        game_id = "ACHIEVEMENT_GOLDC6_ID";
                        break;
                    case 7:
                        game_id = "ACHIEVEMENT_GOLDC7_ID";
                        break;
                    case 8:
                        game_id = "ACHIEVEMENT_GOLDC8_ID";
                        break;
                    case 9:
                        game_id = "ACHIEVEMENT_GOLDC9_ID";
                        break;
                }
                m_GameData.NowMyStarIndex++;
                SecurityPlayerPrefs.SetInt("GPGSmystarindex", m_GameData.NowMyStarIndex);
                break;
            case 3:
                switch (m_GameData.NowComboIndex)
                {
                    case 0:
                        game_id = "ACHIEVEMENT_COMBO0_ID";
                        break;
                    case 1:
                        game_id = "ACHIEVEMENT_COMBO1_ID";
                        break;
                    case 2:
                        game_id = "ACHIEVEMENT_COMBO2_ID";
                        break;
                    case 3:
                        game_id = "ACHIEVEMENT_COMBO3_ID";
                        break;
                    case 4:
                        game_id = "ACHIEVEMENT_COMBO4_ID";
                        break;
                }
                m_GameData.NowComboIndex++;
                SecurityPlayerPrefs.SetInt("GPGScomboindex", m_GameData.NowComboIndex);
                break;
            case 4:
                switch (m_GameData.NowClearPointIndex)
                {
                    case 0:
                        game_id = "ACHIEVEMENT_CLEARPOINT0_ID";
                        break;
                    case 1:
                        game_id = "ACHIEVEMENT_CLEARPOINT1_ID";
                        break;
                    case 2:
                        game_id = "ACHIEVEMENT_CLEARPOINT2_ID";
                        break;
                    case 3:
                        game_id = "ACHIEVEMENT_CLEARPOINT3_ID";
                        break;
                    case 4:
                        game_id = "ACHIEVEMENT_CLEARPOINT4_ID";
                        break;
                    case 5:
                        game_id = "ACHIEVEMENT_CLEARPOINT5_ID";
                        break;
                    case 6:
                        game_id = "ACHIEVEMENT_CLEARPOINT6_ID";
                        break;
                    case 7:
                        game_id = "ACHIEVEMENT_CLEARPOINT7_ID";
                        break;
                }
                m_GameData.NowClearPointIndex++;
                SecurityPlayerPrefs.SetInt("GPGSclearpoint", m_GameData.NowClearPointIndex);
                break;
        }
        // Progress 100 marks the chosen achievement as complete.
        GPGS_Manager.Instance.ReportProgress(game_id, 100f);
    }
}
