using UnityEngine;

/// <summary>
/// 기기 정보와 종료
/// </summary>
public static class Native_Brige
{
    public static string GetUUID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary> 기기 언어가 한국어면 Korean, 그 밖에는 English </summary>
    public static TableDataManager.Language GetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
            return TableDataManager.Language.Korean;
        return TableDataManager.Language.English;
    }

    public static void Application_Quit()
    {
        Application.Quit();
    }
}
