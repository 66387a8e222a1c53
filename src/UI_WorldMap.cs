/*
 * Shows the world map: each StartUI builds the stages on first entry only, then places them,
 * refreshes the gold and star labels and, after a new clear, runs the gold box step.
 */
using UnityEngine;

/// <summary>
/// 월드맵 화면.
/// </summary>
public class UI_WorldMap : UI_Base
{
    public static UI_WorldMap Instance;

    public UILabel m_lbGold;
    public UILabel m_lbStar;

    bool m_Initchk;

    void Awake()
    {
        Instance = this;
    }

    public override void StartUI()
    {
        // 처음 들어올 때만 스테이지를 만든다
        if (m_Initchk == false)
        {
            StageItemManager.Instance.Init();
            m_Initchk = true;
        }

        // These run on every entry, so positions and labels follow the current game data.
        StageItemManager.Instance.EnterWorldMap();
        StageItemManager.Instance.MyPostionSetting();
        MyDataSetting();

        // 새로 클리어했으면 골드박스 후 다음 스테이지로
        if (GameManager.Instance.newstageclear)
            StageItemManager.Instance.GoldBoxAchive();
    }

    public void MyDataSetting()
    {
        m_lbGold.text = GameManager.Instance.m_GameData.MyGold.ToString();
        m_lbStar.text = GameManager.Instance.m_GameData.MyStar.ToString();
    }
}
