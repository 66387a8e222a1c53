/*
 * Stores ints in PlayerPrefs as Base64 text of their encrypted UTF-8 decimal form, and GetInt
 * undoes the same steps in reverse order.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 정수를 암호화해 PlayerPrefs 에 문자열(Base64)로 저장한다
/// </summary>
public static class SecurityPlayerPrefs
{
    public static void SetInt(string key, int value)
    {
        byte[] enc = Encrypt.EncryptByteArray(Encoding.UTF8.GetBytes(value.ToString()));
        PlayerPrefs.SetString(key, Convert.ToBase64String(enc));
    }

    public static int GetInt(string key, int defaultValue)
    {
        // Only a missing key yields defaultValue; a present one is decoded, decrypted and parsed.
        if (!PlayerPrefs.HasKey(key))
            return defaultValue;
        byte[] dec = Encrypt.DecryptByteArray(Convert.FromBase64String(PlayerPrefs.GetString(key)));
        return int.Parse(Encoding.UTF8.GetString(dec));
    }
}
