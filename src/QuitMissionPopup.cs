/// <summary>
/// Asks before leaving the level.
/// </summary>
public class QuitMissionPopup : IngamePopup
{
    public UILabel levelName;

    public static void ShowPopup(LevelConfigAbstract level, System.Action onClose = null)
    {
        QuitMissionPopup popup = Preloaded<QuitMissionPopup>(onClose);
        // LevelName is a format string filled with indexTotal, which is one-based, so index 0
        // shows as level 1.
        popup.levelName.text = string.Format(Localization.Get("LevelName"), level.levelParameters.indexTotal);
        popup.StartAnimation();
    }
}
