/// <summary>
/// Shown before the win popup; closing it goes on to the win popup.
/// </summary>
public class PreWinLevelPopup : IngamePopup
{
    public static bool PopupExists()
    {
        return PopupManager.PopupExists(typeof(PreWinLevelPopup));
    }

    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<PreWinLevelPopup>(onClose).StartAnimation();
    }
}
