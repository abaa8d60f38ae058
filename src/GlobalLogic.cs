/// <summary>
/// Stores the notifications setting in Prefs; any nonzero value counts as enabled.
/// </summary>
public static class GlobalLogic
{
    public static bool NotificationsEnabled()
    {
        return Prefs.GetInt(PrefsKind.Notifications) != 0;
    }

    public static void SetEnableNotifications(int enabled)
    {
        Prefs.SetInt(PrefsKind.Notifications, enabled);
    }
}
