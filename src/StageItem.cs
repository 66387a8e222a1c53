using UnityEngine;

/// <summary>
/// 월드맵 스테이지 버튼. StageItemManager 가 복제해서 경로의 정거장마다 둔다.
/// 복제본은 Awake 전에(비활성 상태로) 설정되므로 모든 참조는 씬에서 연결해 둔다.
/// </summary>
public class StageItem : MonoBehaviour
{
    public int theme;
    public int StageNumber;
    public int stagePart;
    public int NeedStar;
    public int acquiredStar;
    public int gold;

    public GoldBox cgoldbox;

    public UILabel m_lbNumber;
    public UISprite[] m_sprStar;
    public UISprite m_sprGateWay;
    public UILabel m_lbGateWay;
    public UISprite m_sprBG;

    // 번호 표시 (1 부터)
    public void StageNumberSetting()
    {
        m_lbNumber.text = (StageNumber + 1).ToString();
        gameObject.name = "Stage" + (StageNumber + 1);
    }

    // 관문 표시와 필요한 별 수
    public void GateWaySetting(int theme)
    {
        m_sprGateWay.spriteName = "gateway" + theme;
        m_lbGateWay.text = NeedStar.ToString();
        m_sprGateWay.gameObject.SetActive(true);
    }

    public void stagestarsetting(int n)
    {
        acquiredStar = n;
        for (int i = 0; i < m_sprStar.Length; i++)
        {
            m_sprStar[i].gameObject.SetActive(i < n);
        }
    }

    public void GoldBoxSetting()
    {
        cgoldbox.gameObject.SetActive(true);
    }

    public void BGSetting(string sprite)
    {
        m_sprBG.spriteName = sprite;
    }

    // 클리어 후 별 갱신 (최고 기록만 남김)
    public void aquiredStarSetting(int cnt)
    {
        if (cnt > acquiredStar)
            stagestarsetting(cnt);
    }

    void OnClick()
    {
        // 잠긴 스테이지는 반응 없음
        if (StageNumber > StageItemManager.Instance.TotalnowStage || GameManager.Instance.m_isTouch == false)
            return;

        // 현재 스테이지는 클리어 후 다음 스테이지로 이어간다
        if (StageNumber == StageItemManager.Instance.TotalnowStage)
        {
            StageItemManager.Instance.NextStagePlay();
            return;
        }

        StageItemManager.Instance.nowplaystage = StageNumber;
        StageItemManager.Instance.nowPart = stagePart;

        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        GameManager.Instance.GameStart(StageNumber + 1);
    }
}
