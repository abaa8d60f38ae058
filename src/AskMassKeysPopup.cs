/// <summary>
/// Asks every friend for a key.
/// </summary>
public class AskMassKeysPopup : MassPopupGeneral
{
    public static void ShowPopup(GiftType giftType, System.Action onClose = null)
    {
        AskMassKeysPopup popup = Preloaded<AskMassKeysPopup>(onClose);
        popup.giftType = giftType;
        popup.ReloadFriends();
        popup.StartAnimation();
    }
}
