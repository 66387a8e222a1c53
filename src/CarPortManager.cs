using UnityEngine;

/// <summary>
/// 차고 화면.
/// </summary>
public class CarPortManager : UI_Base
{
    public static CarPortManager Instance;

    public CarPortTruck m_Truck;

    void Awake()
    {
        Instance = this;
    }

    // 저장된 최고 등급 트럭 표시
    public void MyFoodTruckSetting()
    {
        FoodTruckinfo info = new FoodTruckinfo();
        info.grade = GameManager.Instance.m_GameData.MyFoodTruckData.m_MyFoodTruckGrade;
        m_Truck.SetInfo(info);
    }
}
