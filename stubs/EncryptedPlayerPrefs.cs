// Stand-in for EncryptedPlayerPrefs, a third-party save helper: each int is kept in PlayerPrefs
// under its own key, beside a check made from the key, the value and the keys table.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	static string Check(string key, int value)
	{
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + "|" + value + "|" + string.Join("|", keys))));
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "_check", Check(key, value));
	}

	/// <summary>The value comes back only when its check matches, else 0.</summary>
	public static int GetInt(string key)
	{
		int value = PlayerPrefs.GetInt(key);
		return PlayerPrefs.GetString(key + "_check") == Check(key, value) ? value : 0;
	}
}
