using UnityEngine;

/// <summary>
/// 메인 화면: 로딩 바와 터치 시작 버튼
/// </summary>
public class UI_Main : UI_Base
{
    public static UI_Main Instance;

    /// <summary> GameManager.Process 가 TableLoadPlus 를 부르는 횟수 </summary>
    public const int LOADING_STEP_MAX = 11;

    public UISprite m_LoadingBar;
    public UIButton m_BtnTouchStart;
    public int m_LoadingStep;

    void Awake()
    {
        Instance = this;
        EventDelegate.Add(m_BtnTouchStart.onClick, OnClickTouchStart);
    }

    /// <summary> 로딩 시작: 바를 0 에서 보인다 </summary>
    public void ProgressLoading()
    {
        m_LoadingStep = 0;
        m_LoadingBar.fillAmount = 0f;
        m_LoadingBar.gameObject.SetActive(true);
        m_BtnTouchStart.gameObject.SetActive(false);
    }

    /// <summary> 한 단계 진행, 마지막 단계에서 1 </summary>
    public void ProgressState()
    {
        m_LoadingStep++;
        m_LoadingBar.fillAmount = (float)m_LoadingStep / LOADING_STEP_MAX;
    }

    /// <summary> 로딩 종료: 터치 시작 버튼을 보인다 </summary>
    public void ProgressLoadingEnd()
    {
        m_LoadingBar.gameObject.SetActive(false);
        m_BtnTouchStart.gameObject.SetActive(true);
    }

    void OnClickTouchStart()
    {
        GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
    }
}
