/// <summary>
/// Shows a special offer's rewards.
/// </summary>
public class SpecialOfferPopup : IngamePopup
{
    public SpecialOfferViewRewards offerView;

    /// <summary>
    /// True only when the library holds a recent enough prefab; SpecialSaleManager checks this
    /// before showing.
    /// </summary>
    public static bool PopupExists()
    {
        return PopupManager.PopupExists(typeof(SpecialOfferPopup));
    }

    public static void ShowPopup(OfferData offer, System.Action onClose = null)
    {
        SpecialOfferPopup popup = Preloaded<SpecialOfferPopup>(onClose);
        // The view is filled before the animation starts.
        popup.offerView.InitOfferData(offer);
        popup.StartAnimation();
    }
}
