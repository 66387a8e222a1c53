using UnityEngine;
using JsonFx.Json;

/// <summary>
/// 월드 데이터 로드와 JSON 저장/읽기
/// </summary>
public static class DataManager
{
    /// <summary> Resources/World/World{n} 를 읽는다 </summary>
    public static WorldData LoadWorld(int world)
    {
        TextAsset asset = Resources.Load<TextAsset>("World/World" + world);
        return Deserialize<WorldData>(asset.text);
    }

    public static void SaveToPlayerPrefs<T>(string key, T value)
    {
        PlayerPrefs.SetString(key, JsonWriter.Serialize(value));
    }

    /// <summary> 저장된 값이 없으면 default(T) </summary>
    public static T LoadFromPlayerPrefs<T>(string key)
    {
        if (!PlayerPrefs.HasKey(key))
            return default(T);
        return Deserialize<T>(PlayerPrefs.GetString(key));
    }

    public static T Deserialize<T>(string json)
    {
        return JsonReader.Deserialize<T>(json);
    }
}
