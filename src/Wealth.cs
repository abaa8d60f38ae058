using UnityEngine;

/// <summary>
/// The player's rubies and lives, and the premium account.
/// </summary>
public static class Wealth
{
    public static int Get(WealthType type)
    {
        return Prefs.GetInt(PrefsKind.Wealth, type.ToString());
    }

    public static void Add(WealthType type, int amount)
    {
        Prefs.SetInt(PrefsKind.Wealth, Get(type) + amount, type.ToString());
    }

    /// <summary>
    /// Takes the amount only when the balance covers it.
    /// </summary>
    public static bool Consume(WealthType type, int amount, TransactionType transaction)
    {
        if (Get(type) < amount)
        {
            return false;
        }
        Add(type, -amount);
        Debug.Log(transaction + ": " + amount + " " + type);
        return true;
    }

    public static bool IsPremiumAccount()
    {
        return Prefs.GetInt(PrefsKind.Premium) != 0;
    }
}
