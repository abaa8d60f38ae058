/// <summary>
/// The keyboard controls.
/// </summary>
public class KeyboardSettingsPopup : IngamePopup
{
    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<KeyboardSettingsPopup>(onClose).StartAnimation();
    }
}
