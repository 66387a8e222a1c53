/*
 * Holds a Resources-loaded ScriptableObject of game data and the serializable truck records saved
 * with it. Instance reloads the asset through LoadScriptableObject on every read. myfoodtruckdata
 * pairs a chosen grade with a list of Mytruck index/grade entries.
 */
using UnityEngine;

/// <summary>
/// 게임 데이터
/// </summary>
public class Data : ScriptableObject {

	private static Data	_Instance;

	public static Data Instance{
		get{
			_Instance = LoadScriptableObject<Data>("Data");
			return _Instance;
		}
	}	

	public static T LoadScriptableObject<T>(string path) where T : ScriptableObject
	{
		var type = typeof(T);
		// For T = Data and path "Data" this loads "Data/Data"; Resources.Load returns null when no
		// asset is at that path.
		return Resources.Load<T>(path + "/" + type.ToString());
	}
}


[System.AttributeUsage (System.AttributeTargets.Field | System.AttributeTargets.Property)]
public class ExposePropertyAttribute : System.Attribute {

}


[System.Serializable]
public class Mytruck{
	public int truckindex;
	public int truckgrade;
}

[System.Serializable]
public class myfoodtruckdata{
	public int m_MyFoodTruckGrade;
	public System.Collections.Generic.List<Mytruck> gradelist = new System.Collections.Generic.List<Mytruck>();
}
