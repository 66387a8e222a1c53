using UnityEngine;

/// <summary>
/// 팝업 공통.
/// </summary>
public class Parent_Pop : MonoBehaviour
{
    // 팝업 닫기
    public void MoveToBottom()
    {
        gameObject.SetActive(false);
    }
}

/// <summary>
/// 옵션 팝업 (쿠폰 입력 결과 표시).
/// </summary>
public class OptionPop : Parent_Pop
{
    public UILabel lb_InputField;
}

/// <summary>
/// 알림 팝업.
/// </summary>
public class NoticePop : Parent_Pop
{
    public UILabel lb_Notice;

    public void notice_setting(string text, System.Action callback)
    {
        lb_Notice.text = text;
    }
}
