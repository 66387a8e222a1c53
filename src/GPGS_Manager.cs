/*
 * Signs in to Google Play Games and sends leaderboard scores and achievement progress, turning the
 * game's own key names into platform ids through one static table. The static constructor fills
 * that table once, before the type is first used: first four leaderboard keys, then achievement
 * tiers whose keys carry their position in each list. ReportScore and ReportProgress look a key up
 * and drop the report when the key is missing. A successful login is recorded both in the loaded
 * GameData and in saved preferences.
 */
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// 구글 플레이 게임 로그인, 리더보드, 도전과제
/// </summary>
public class GPGS_Manager : MonoBehaviour
{
    public static GPGS_Manager Instance;

    /// <summary> GameManager 의 키 이름 -> GPGSIds 값 </summary>
    static Dictionary<string, string> m_Ids;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so every leaderboard name and every tier name must
    /// differ.
    /// </summary>
    static GPGS_Manager()
    {
        m_Ids = new Dictionary<string, string>();
        m_Ids.Add("LEADERBOARD_SCORE_ID", GPGSIds.leaderboard_high_score);
        m_Ids.Add("LEADERBOARD_ALLSTAGECLEAR_ID", GPGSIds.leaderboard_best_stage);
        m_Ids.Add("LEADERBOARD_BESTTRUCK_ID", GPGSIds.leaderboard_truck_grade);
        m_Ids.Add("LEADERBOARD_COMBO_ID", GPGSIds.leaderboard_star_collector);

        // 단계 순서대로
        AddTiers("STAGECLEAR", new string[] {
            GPGSIds.achievement_stage_20_clear, GPGSIds.achievement_stage_50_clear,
            GPGSIds.achievement_stage_100_clear, GPGSIds.achievement_stage_150_clear,
            GPGSIds.achievement_stage_200_clear, GPGSIds.achievement_stage_250_clear,
            GPGSIds.achievement_stage_300_clear });
        // Tier positions are not grades: index 0 is grade 5, index 1 is grade 10, index 2 is grade
        // 11, and so on up to index 21 for grade 30.
        AddTiers("TRUCKCLEAR", new string[] {
            GPGSIds.achievement_food_truck_5_grade, GPGSIds.achievement_food_truck_10_grade,
            GPGSIds.achievement_food_truck_11_grade, GPGSIds.achievement_food_truck_12_grade,
            GPGSIds.achievement_food_truck_13_grade, GPGSIds.achievement_food_truck_14_grade,
            GPGSIds.achievement_food_truck_15_grade, GPGSIds.achievement_food_truck_16_grade,
            GPGSIds.achievement_food_truck_17_grade, GPGSIds.achievement_food_truck_18_grade,
            GPGSIds.achievement_food_truck_19_grade, GPGSIds.achievement_food_truck_20_grade,
            GPGSIds.achievement_food_truck_21_grade, GPGSIds.achievement_food_truck_22_grade,
            GPGSIds.achievement_food_truck_23_grade, GPGSIds.achievement_food_truck_24_grade,
            GPGSIds.achievement_food_truck_25_grade, GPGSIds.achievement_food_truck_26_grade,
            GPGSIds.achievement_food_truck_27_grade, GPGSIds.achievement_food_truck_28_grade,
            GPGSIds.achievement_food_truck_29_grade, GPGSIds.achievement_food_truck_30_grade });
        AddTiers("GOLDC", new string[] {
            GPGSIds.achievement_collect_30_stars, GPGSIds.achievement_collect_50_stars,
            GPGSIds.achievement_collect_100_stars, GPGSIds.achievement_collect_150_stars,
            GPGSIds.achievement_collect_200_stars, GPGSIds.achievement_collect_300_stars,
            GPGSIds.achievement_collect_400_stars, GPGSIds.achievement_collect_500_stars,
            GPGSIds.achievement_collect_600_stars, GPGSIds.achievement_collect_700_stars });
        AddTiers("COMBO", new string[] {
            GPGSIds.achievement_5_combo, GPGSIds.achievement_7_combo, GPGSIds.achievement_9_combo,
            GPGSIds.achievement_12_combo, GPGSIds.achievement_15_combo });
        AddTiers("CLEARPOINT", new string[] {
            GPGSIds.achievement_clear_score_5000, GPGSIds.achievement_clear_score_10000,
            GPGSIds.achievement_clear_score_15000, GPGSIds.achievement_clear_score_20000,
            GPGSIds.achievement_clear_score_25000, GPGSIds.achievement_clear_score_30000,
            GPGSIds.achievement_clear_score_40000, GPGSIds.achievement_clear_score_50000 });
    }

    // "ACHIEVEMENT_{name}{단계}_ID"
    static void AddTiers(string name, string[] ids)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            // Indexes start at 0 and follow the array order, so the COMBO list gives
            // ACHIEVEMENT_COMBO0_ID for 5 combo through ACHIEVEMENT_COMBO4_ID for 15 combo.
            m_Ids.Add("ACHIEVEMENT_" + name + i + "_ID", ids[i]);
        }
    }

    public void LoginGPGS()
    {
        // OnLogin receives whether authentication succeeded; nothing changes on failure.
        PlayGamesPlatform.Instance.Authenticate(OnLogin);
    }

    void OnLogin(bool success)
    {
        Debug.Log("LoginGPGS : " + success);
        if (success)
        {
            // Setting the saved flag as well keeps the login for the next LoadData_PlayerPrefs,
            // which reads LoginChk from preferences.
            GameManager.Instance.m_GameData.LoginChk = true;
            SecurityPlayerPrefs.SetInt("LoginChk", 1);
        }
    }

    /// <summary> 리더보드 점수. 모르는 키(빈 문자열)는 보내지 않는다. </summary>
    public void ReportScore(string key, long value)
    {
        string id;
        if (!m_Ids.TryGetValue(key, out id))
            return;
        PlayGamesPlatform.Instance.ReportScore(value, id, OnReport);
    }

    /// <summary> 도전과제 진행 (100 이면 달성). 모르는 키(빈 문자열)는 보내지 않는다. </summary>
    public void ReportProgress(string key, float progress)
    {
        string id;
        if (!m_Ids.TryGetValue(key, out id))
            return;
        // The value is passed on as given, so callers work out the percentage themselves.
        PlayGamesPlatform.Instance.ReportProgress(id, progress, OnReport);
    }

    void OnReport(bool success)
    {
        // Results are only logged, and a failed report is not retried.
        Debug.Log("GPGS report : " + success);
    }
}
