// Replacement of the PlayerPrefsX helper (not the original): int arrays and flags stored for real
// in PlayerPrefs, an array as comma-separated numbers, a flag as 0 or 1.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>An unset array reads as empty.</summary>
    public static int[] GetIntArray(string key)
    {
        return PlayerPrefs.GetString(key, "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
