/// <summary>
/// Asks the player to sign in and invite friends before sending gifts.
/// </summary>
public class GiftNotSentInvitePopup : IngamePopup
{
    public static void ShowPopup(System.Action onClose = null)
    {
        Preloaded<GiftNotSentInvitePopup>(onClose).StartAnimation();
    }
}
