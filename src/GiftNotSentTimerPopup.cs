/// <summary>
/// Tells the player that the next gift can be sent only later.
/// </summary>
public class GiftNotSentTimerPopup : IngamePopup
{
    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<GiftNotSentTimerPopup>(onClose).StartAnimation();
    }
}
