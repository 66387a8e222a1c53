using System;
using UnityEngine;

/// <summary>
/// 기간 이벤트: 다음 시각을 PlayerPrefs 에 (ticks) 저장하고 기기 시계로 확인한다
/// </summary>
public class TimeManager
{
    // 광고 제거 안내 하루, 슈퍼 세일 일주일, 미션 하루, 푸드트럭 세일 사흘
    const int ADDFREE_DAYS = 1;
    const int SUPERSALE_DAYS = 7;
    const int MISSION_DAYS = 1;
    const int FOODTRUCKSALE_DAYS = 3;
    // 세일 타이머 길이
    const int SALE_DAYS = 1;

    public void AddFreeSetting()
    {
        PlayerPrefsX.SetLong("AddFreeTime", DateTime.Now.AddDays(ADDFREE_DAYS).Ticks);
    }

    public bool AddFreeCheck()
    {
        return IsDue("AddFreeTime");
    }

    public void SuperSaleDaySetting()
    {
        PlayerPrefsX.SetLong("SuperSaleTime", DateTime.Now.AddDays(SUPERSALE_DAYS).Ticks);
    }

    public bool SuperSaleDayChk()
    {
        return IsDue("SuperSaleTime");
    }

    public void MissionDaySetting()
    {
        PlayerPrefsX.SetLong("MissionDayTime", DateTime.Now.AddDays(MISSION_DAYS).Ticks);
    }

    public bool MissionDayChk()
    {
        return IsDue("MissionDayTime");
    }

    public void FoodTruckSaleSetting()
    {
        PlayerPrefsX.SetLong("FoodTruckSaleTime", DateTime.Now.AddDays(FOODTRUCKSALE_DAYS).Ticks);
    }

    public bool FoodTruckSalechk()
    {
        return IsDue("FoodTruckSaleTime");
    }

    /// <summary> 세일 끝 시각 저장: 0 슈퍼 세일, 1 미션, 2 푸드트럭 ("SaleTimer0".."SaleTimer2") </summary>
    public void SetSaleTimer(int kind)
    {
        PlayerPrefsX.SetLong("SaleTimer" + kind, DateTime.Now.AddDays(SALE_DAYS).Ticks);
    }

    // 저장된 시각이 없으면 (0) 이미 지난 것으로 본다
    bool IsDue(string key)
    {
        return DateTime.Now.Ticks >= PlayerPrefsX.GetLong(key);
    }
}
