/// <summary>
/// The language choice.
/// </summary>
public class LanguagePickerPopup : IngamePopup
{
    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<LanguagePickerPopup>(onClose).StartAnimation();
    }
}
