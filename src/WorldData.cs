using System.Collections.Generic;

/// <summary>
/// 월드맵 데이터: 스테이지(1부터)별 미션 종류
/// </summary>
[System.Serializable]
public class WorldData
{
    public Dictionary<string, MissionType> m_DicMissionType = new Dictionary<string, MissionType>();
}
