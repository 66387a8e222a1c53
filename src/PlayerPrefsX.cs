/*
 * Extends Unity PlayerPrefs with bool, int, long, float, Vector3 and array values, all stored as
 * text through PlayerPrefs.SetString. Setters catch exceptions, log them and return false. For a
 * missing key, getters return 0, false, an empty array or a supplied default, and Convert throws
 * on malformed text. Arrays are joined with '|' (strings use '\n' or a chosen separator) and split
 * back on read, so each getter must be paired with the setter of the same type.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX {

	#region << Vector3 >>
	public static bool SetVector3(string key, Vector3 vector) {
		return 	SetFloatArray(key, new float[] {vector.x, vector.y, vector.z});
	}

	/// <summary>
	/// A missing key yields an empty array and therefore Vector3.zero; only the first three floats
	/// are used.
	/// </summary>
	public static Vector3 GetVector3(string key) {
		float[] floats = GetFloatArray(key);
		if (floats.Length < 3) {
			return Vector3.zero;
		}

		return new Vector3(floats[0], floats[1], floats[2]);
	}
	#endregion

	#region << Bool >>
	/// <summary>
	/// Stored as "True" or "False" via ToString; Convert.ToBoolean reads either back regardless of
	/// case.
	/// </summary>
	public static bool SetBool(string key, bool value) {
		try {
			PlayerPrefs.SetString(key, value.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());
			return false;
		}
		return true;
	}

	public static bool GetBool(string key) {		
		if (PlayerPrefs.HasKey(key)) {						
			string value = PlayerPrefs.GetString(key);
			bool result = Convert.ToBoolean(value);
			return result;
		}
		return false;
	}

	public static bool GetBool(string key, bool defaultValue) {		
		if (PlayerPrefs.HasKey(key)) {						
			return GetBool(key);
		}
		return defaultValue;
	}

	/// <summary>
	/// An empty array returns false and writes nothing, so any earlier value under key is kept.
	/// {true, false} is stored as "True|False".
	/// </summary>
	public static bool SetBoolArray(string key, params bool[] boolArray) {
		if (boolArray.Length == 0) {
			return false;
		}

		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < boolArray.Length - 1; i++) {
			stringBuilder.Append(boolArray[i]).Append("|");
		}
		stringBuilder.Append(boolArray[boolArray.Length - 1]);
		try {
			PlayerPrefs.SetString(key,stringBuilder.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());
			return false;
		}
		return true;
	}

	public static bool[] GetBoolArray(string key) {
		
		if (PlayerPrefs.HasKey(key))
		{
			// "|"[0] is the char '|'. Any element that does not parse makes Convert throw.
			string[] values = PlayerPrefs.GetString(key).Split("|"[0]);
			bool[] results = new bool[values.Length];
			for (int i = 0; i < values.Length; i++) {
				results[i] = Convert.ToBoolean(values[i]);
			}
			return results;
		}
		return new bool[0];			
	}


	/// <summary>
	/// The default array is built only when the key is absent; a stored array of any length is
	/// returned unchanged.
	/// </summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {	
		
		if (PlayerPrefs.HasKey(key))
		{
			return GetBoolArray(key);
		}
		bool[] bools = new bool[defaultSize];
		for (int i = 0; i < defaultSize; i ++) {
			bools[i] = defaultValue;
		}
		return bools; 
	}
	#endregion

	#region << Int >>
	/// <summary>
	/// Written as a string, so it must be read back with GetInt from this class rather than
	/// PlayerPrefs.GetInt.
	/// </summary>
	public static bool SetInt(string key, int value) {
		try {
			PlayerPrefs.SetString(key, value.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());			
			return false;
		}
		return true;
	}

	public static int GetInt(string key) {
		if (PlayerPrefs.HasKey(key)) {						
			string value = PlayerPrefs.GetString(key);
			int result = Convert.ToInt32(value);
			return result;
		}
		return 0;
	}

	public static int GetInt(string key, int defaultValue) {		
		if (PlayerPrefs.HasKey(key)) {						
			return GetInt(key);
		}
		return defaultValue;
	}

	/// <summary>
	/// {3, 7, 12} is stored as "3|7|12"; an empty array returns false without writing.
	/// </summary>
	public static bool SetIntArray(string key, params int[] intArray) {
		if (intArray.Length == 0) {
			return false;
		}

		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < intArray.Length - 1; i++) {
			stringBuilder.Append(intArray[i]).Append("|");
		}
		stringBuilder.Append(intArray[intArray.Length - 1]);
		try {
			PlayerPrefs.SetString(key, stringBuilder.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());			
			return false;
		}
		return true;
	}

	public static int[] GetIntArray(string key) {
		if (PlayerPrefs.HasKey(key))
		{
			string[] values = PlayerPrefs.GetString(key).Split("|"[0]);
			int[] results = new int[values.Length];
			for (int i = 0; i < values.Length; i++) {
				results[i] = Convert.ToInt32(values[i]);
			}
			return results;
		}
		return new int[0];

	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {		
		if (PlayerPrefs.HasKey(key))
		{
			return GetIntArray(key);
		}
		int[] ints = new int[defaultSize];
		for (int i = 0; i < defaultSize; i ++) {
			ints[i] = defaultValue;
		}
		return ints; 
	}
	#endregion

	#region << Long >>
	public static bool SetLong(string key, long value) {
		try {
			PlayerPrefs.SetString(key, value.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());			
			return false;
		}
		return true;
	}
	/// <summary>
	/// There is no overload with a default value, so a missing key gives 0.
	/// </summary>
	public static long GetLong(string key) {		
		if (PlayerPrefs.HasKey(key)) {						
			string value = PlayerPrefs.GetString(key);									
			long result = Convert.ToInt64(value);
			return result;
		}
		return 0;
	}
	#endregion

	#region << Float >>
	/// <summary>
	/// Both ToString here and Convert.ToSingle in GetFloat use the current culture, so the stored
	/// text follows it.
	/// </summary>
	public static bool SetFloat(string key, float value) {
		try {
			PlayerPrefs.SetString(key, value.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());			
			return false;
		}
		return true;
	}

	public static float GetFloat(string key) {
		if (PlayerPrefs.HasKey(key)) {						
			string value = PlayerPrefs.GetString(key);
			float result = Convert.ToSingle(value);
			return result;
		}
		return 0f;
	}	

	public static float GetFloat(string key, float defaultValue) {		
		if (PlayerPrefs.HasKey(key)) {						
			return GetFloat(key);
		}
		return defaultValue;
	}

	public static bool SetFloatArray(string key, params float[] floatArray) {
		if (floatArray.Length == 0) {
			return false;
		}

		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < floatArray.Length - 1; i++) {
			stringBuilder.Append(floatArray[i]).Append("|");
		}
		stringBuilder.Append(floatArray[floatArray.Length - 1]);
		try {
			PlayerPrefs.SetString(key, stringBuilder.ToString());
		}
		catch (Exception ex) {			
			Debug.Log(ex.ToString());			
			return false;
		}
		return true;
	}

	public static float[] GetFloatArray(string key) {
		if (PlayerPrefs.HasKey(key))
		{
			string[] values = PlayerPrefs.GetString(key).Split("|"[0]);
			float[] results = new float[values.Length];
			for (int i = 0; i < values.Length; i++) {
				results[i] = Convert.ToSingle(values[i]);
			}
			return results;
		}
		return new float[0];

	}


	public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) {	
		
		if (PlayerPrefs.HasKey(key))
		{
			return GetFloatArray(key);
		}
		float[] floats = new float[defaultSize];
		for (int i = 0; i < defaultSize; i ++) {
			floats[i] = defaultValue;
		}
		return floats; 
	}
	#endregion

	#region << String >>
	/// <summary>
	/// Uses '\n' as the separator, matching the GetStringArray overloads that take no separator.
	/// </summary>
	public static bool SetStringArray(string key, params string[] stringArray) {
		if (!SetStringArray(key, "\n"[0], stringArray)) {
			return false;
		}
		return true;	
	}

	/// <summary>
	/// An item that contains separator comes back split into extra items on read.
	/// </summary>
	public static bool SetStringArray(string key, char separator, params string[] stringArray) {
		if (stringArray.Length == 0) {
			return false;
		}
		try {
			PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
		}
		catch (Exception ex) {			
			Debug.Log(ex);
			return false;
		}
		return true;
	}

	public static string[] GetStringArray(string key) {
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetString(key).Split("\n"[0]);	
		}
		return new string[0];

	}

	public static string[] GetStringArray(string key, char separator) {
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetString(key).Split(separator);
		}
		return new string[0];
	}

	/// <summary>
	/// Reads with the '\n' separator; the default array is built only when the key is absent.
	/// </summary>
	public static string[] GetStringArray(string key, string defaultValue, int defaultSize) {		
		if (PlayerPrefs.HasKey(key))
		{
			return GetStringArray(key);
		}
		string[] strings = new string[defaultSize];
		for (int i = 0; i < defaultSize; i ++) {
			strings[i] = defaultValue;
		}
		return strings; 
	}

	public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize) {		
		if (PlayerPrefs.HasKey(key)) {
			return PlayerPrefs.GetString(key).Split(separator);	
		}
		string[] strings = new string[defaultSize];
		for (int i = 0; i < defaultSize; i ++) {
			strings[i] = defaultValue;
		}
		return strings; 
	}
	#endregion

}
