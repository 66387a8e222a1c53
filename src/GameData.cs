/*
 * Holds the player's saved state and moves it to and from preferences. Scalar fields each go under
 * their own key through SecurityPlayerPrefs, while the food truck data and the per-stage star list
 * go as JSON through DataManager. LoadData_PlayerPrefs fills every field and then derives MyStar
 * by summing the stars of all stages; MyStar itself is never written back. SSD_GetData hands out
 * the live entry for a stage, so its changes reach storage on the next SaveData_PlayerPrefs.
 */
using System.Collections.Generic;

/// <summary>
/// 스테이지별 최고 별 개수
/// </summary>
[System.Serializable]
public class StageStarData
{
    public int stage;
    /// <summary>
    /// Best stars earned on the stage; their sum over the list becomes MyStar.
    /// </summary>
    public int BestStartCnt;
}

/// <summary>
/// 게임 저장 데이터. 백업/복원 때는 통째로 JSON 이 된다.
/// </summary>
[System.Serializable]
public class GameData
{
    public bool GamePlayFirst;
    public bool LoginChk;
    public bool AdsFreeChk;
    public bool BeforeSuperSale;
    public int NowMissionLevel;
    /// <summary>
    /// This is null after loading when its key was never saved, since LoadFromPlayerPrefs then
    /// returns default.
    /// </summary>
    public myfoodtruckdata MyFoodTruckData;

    // 도전과제/리더보드 진행
    public int MyBestScore;
    public int NowClearStageIndex;
    public int NowMyBestTruckIndex;
    public int NowMyStarIndex;
    public int NowComboIndex;
    public int NowClearPointIndex;

    /// <summary>
    /// It is stored under the key "CurrenPart", and Load and Save must keep that spelling for saved
    /// values to be read.
    /// </summary>
    public int CurrentPart;
    public int CurrentStage;
    /// <summary> 스테이지 별의 합 (읽을 때 계산) </summary>
    public int MyStar;
    public int MyGold;

    public int HotTimeDay;
    public bool HotTimeHour1;
    public bool HotTimeHour2;
    public bool HotTimeHour3;

    /// <summary> 저장 키 "stagestardata" </summary>
    public List<StageStarData> StageStarList = new List<StageStarData>();

    /// <summary> 스테이지(1부터)의 별 데이터. 없으면 0 별로 만들어 넣는다. </summary>
    public StageStarData SSD_GetData(int stage)
    {
        // Find returns the first entry for the stage; a missing entry is created with 0 stars and
        // added, so later calls return that same object.
        StageStarData data = StageStarList.Find(r => r.stage == stage);
        if (data == null)
        {
            data = new StageStarData();
            data.stage = stage;
            StageStarList.Add(data);
        }
        return data;
    }

    /// <summary> 저장된 값을 읽는다. 인자는 유일한 호출부(Process)가 false 만 넘기며 읽는 방식에 영향이 없다. </summary>
    public void LoadData_PlayerPrefs(bool reload)
    {
        // A missing key defaults to 1, so a fresh install starts as a first play; the key spelling
        // matches the one in SaveData_PlayerPrefs.
        GamePlayFirst = SecurityPlayerPrefs.GetInt("GamePalyFirst", 1) == 1;
        LoginChk = SecurityPlayerPrefs.GetInt("LoginChk", 0) == 1;
        AdsFreeChk = SecurityPlayerPrefs.GetInt("AdsFreeChk", 0) == 1;
        BeforeSuperSale = SecurityPlayerPrefs.GetInt("beforesupersale", 0) == 1;
        NowMissionLevel = SecurityPlayerPrefs.GetInt("nowmissionlevel", 0);

        MyBestScore = SecurityPlayerPrefs.GetInt("GPGSmybestscore", 0);
        NowClearStageIndex = SecurityPlayerPrefs.GetInt("GPGSclearstageindex", 0);
        NowMyBestTruckIndex = SecurityPlayerPrefs.GetInt("GPGSmybesttruckindex", 0);
        NowMyStarIndex = SecurityPlayerPrefs.GetInt("GPGSmystarindex", 0);
        NowComboIndex = SecurityPlayerPrefs.GetInt("GPGScomboindex", 0);
        NowClearPointIndex = SecurityPlayerPrefs.GetInt("GPGSclearpoint", 0);

        CurrentPart = SecurityPlayerPrefs.GetInt("CurrenPart", 0);
        CurrentStage = SecurityPlayerPrefs.GetInt("CurrentStage", 0);
        MyGold = SecurityPlayerPrefs.GetInt("MyGold", 0);

        HotTimeDay = SecurityPlayerPrefs.GetInt("HotTimeDay", 0);
        HotTimeHour1 = SecurityPlayerPrefs.GetInt("HotTimeHour1", 0) == 1;
        HotTimeHour2 = SecurityPlayerPrefs.GetInt("HotTimeHour2", 0) == 1;
        HotTimeHour3 = SecurityPlayerPrefs.GetInt("HotTimeHour3", 0) == 1;

        MyFoodTruckData = DataManager.LoadFromPlayerPrefs<myfoodtruckdata>("myfoodtruckdata");

        StageStarList = DataManager.LoadFromPlayerPrefs<List<StageStarData>>("stagestardata");
        // A missing list is replaced with an empty one so that the sum below and SSD_GetData can
        // use it.
        if (StageStarList == null)
            StageStarList = new List<StageStarData>();
        // MyStar is reset before summing: stages with 3 and 2 stars give MyStar 5.
        MyStar = 0;
        for (int i = 0; i < StageStarList.Count; i++)
        {
            MyStar += StageStarList[i].BestStartCnt;
        }
    }

    /// <summary> 모든 값을 다시 저장한다 </summary>
    public void SaveData_PlayerPrefs()
    {
        // 저장은 첫 실행 설정 뒤에만 있다: 첫 실행 중의 값(백업 포함)이 첫 실행을 다시 켜지 않게 0
        SecurityPlayerPrefs.SetInt("GamePalyFirst", 0);
        // Each value goes back under the same key and 1/0 encoding that LoadData_PlayerPrefs
        // reads.
        SecurityPlayerPrefs.SetInt("LoginChk", LoginChk ? 1 : 0);
        SecurityPlayerPrefs.SetInt("AdsFreeChk", AdsFreeChk ? 1 : 0);
        SecurityPlayerPrefs.SetInt("beforesupersale", BeforeSuperSale ? 1 : 0);
        SecurityPlayerPrefs.SetInt("nowmissionlevel", NowMissionLevel);

        SecurityPlayerPrefs.SetInt("GPGSmybestscore", MyBestScore);
        SecurityPlayerPrefs.SetInt("GPGSclearstageindex", NowClearStageIndex);
        SecurityPlayerPrefs.SetInt("GPGSmybesttruckindex", NowMyBestTruckIndex);
        SecurityPlayerPrefs.SetInt("GPGSmystarindex", NowMyStarIndex);
        SecurityPlayerPrefs.SetInt("GPGScomboindex", NowComboIndex);
        SecurityPlayerPrefs.SetInt("GPGSclearpoint", NowClearPointIndex);

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);
        SecurityPlayerPrefs.SetInt("MyGold", MyGold);

        SecurityPlayerPrefs.SetInt("HotTimeDay", HotTimeDay);
        SecurityPlayerPrefs.SetInt("HotTimeHour1", HotTimeHour1 ? 1 : 0);
        SecurityPlayerPrefs.SetInt("HotTimeHour2", HotTimeHour2 ? 1 : 0);
        SecurityPlayerPrefs.SetInt("HotTimeHour3", HotTimeHour3 ? 1 : 0);

        DataManager.SaveToPlayerPrefs<myfoodtruckdata>("myfoodtruckdata", MyFoodTruckData);
        // The whole star list is written as JSON, including entries created by SSD_GetData.
        DataManager.SaveToPlayerPrefs<List<StageStarData>>("stagestardata", StageStarList);
    }
}
