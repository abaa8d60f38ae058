/// <summary>
/// The bug report form.
/// </summary>
public class ReportBugPopup : IngamePopup
{
    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<ReportBugPopup>(onClose).StartAnimation();
    }
}
