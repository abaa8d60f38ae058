/*
 * Reads the auto-share setting and shares a localized win message with the level's one-based
 * number and its stars.
 */
using Services;

public static class Share
{
    public static bool AutoShare()
    {
        return Prefs.GetInt(PrefsKind.AutoShare) != 0;
    }

    public static void ShareWin(int stars, DifficultyLevel difficulty, bool auto)
    {
        Sharing.Share(string.Format(Localization.Get("ShareWin"), The.levelAbstract.levelParameters.indexTotal, stars));
    }
}
