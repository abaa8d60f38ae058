/// <summary>
/// The choice of difficulty.
/// </summary>
public class DifficultySelectorPopup : IngamePopup
{
    public static bool PopupExists()
    {
        return PopupManager.PopupExists(typeof(DifficultySelectorPopup));
    }
}
