using UnityEngine;

/// <summary>
/// The player's saved values, by kind, and for values kept per level or type, by a sub key.
/// </summary>
public static class Prefs
{
    public static int GetInt(PrefsKind kind, string subKey = "")
    {
        return PlayerPrefs.GetInt(kind + subKey);
    }

    public static void SetInt(PrefsKind kind, int value, string subKey = "")
    {
        PlayerPrefs.SetInt(kind + subKey, value);
    }
}
