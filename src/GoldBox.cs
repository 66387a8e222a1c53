using UnityEngine;
using System.Collections;

/// <summary>
/// 스테이지 버튼의 골드박스. 열리면 골드를 주고 다음 스테이지로 이어간다.
/// </summary>
public class GoldBox : MonoBehaviour
{
    public void openAniSetting()
    {
        StartCoroutine(Co_Open());
    }

    IEnumerator Co_Open()
    {
        // 열리는 연출
        yield return new WaitForSeconds(1f);

        GameManager.Instance.m_GameData.MyGold += StageItemManager.Instance.Gold;
        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
        StageItemManager.Instance.goldboxchk = false;
        UI_WorldMap.Instance.MyDataSetting();

        // GoldBoxAchive 가 미뤄 둔 이동
        if (StageItemManager.Instance.nextplaychk == true && GameManager.Instance.m_ratepopchk == false && Popup_Manager.INSTANCE.addfree_popupchk == false)
            StageItemManager.Instance.NextStageMove();

        // 마지막에 숨김 (숨기면 이 코루틴도 멈춤)
        gameObject.SetActive(false);
    }
}
