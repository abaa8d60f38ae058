/// <summary>
/// The pause during a level.
/// </summary>
public class LevelPausePopup : IngamePopup
{
    /// <summary>
    /// Closes the pause popup if one is shown.
    /// </summary>
    public static void CloseInstance()
    {
        foreach (IngamePopupGeneral popup in popups.ToArray())
        {
            if (popup is LevelPausePopup) ((LevelPausePopup)popup).Close();
        }
    }
}
