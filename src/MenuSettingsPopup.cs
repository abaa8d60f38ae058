/// <summary>
/// The settings of the menu scene.
/// </summary>
public class MenuSettingsPopup : IngamePopup
{
    public static bool PopupExists()
    {
        return PopupManager.PopupExists(typeof(MenuSettingsPopup));
    }

    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<MenuSettingsPopup>(onClose).StartAnimation();
    }
}
