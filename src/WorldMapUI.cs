using UnityEngine;

/// <summary>
/// 월드맵 위의 버튼들.
/// </summary>
public class WorldMapUI : MonoBehaviour
{
    public static WorldMapUI instance;

    // 트럭이 화면 밖일 때 보이는 버튼
    public UIButton mytruckpostion;

    void Awake()
    {
        instance = this;
        EventDelegate.Add(mytruckpostion.onClick, OnClickMyTruckPostion);
    }

    void OnClickMyTruckPostion()
    {
        StageItemManager.Instance.returnmypostion();
    }
}
