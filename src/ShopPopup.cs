/// <summary>
/// The shop, opened on the tab of its focus.
/// </summary>
public class ShopPopup : IngamePopup
{
    internal ShopFocusType focus;

    public static void ShowPopup(ShopFocusType focus, System.Action onClose = null)
    {
        ShopPopup popup = Preloaded<ShopPopup>(onClose);
        popup.focus = focus;
        popup.StartAnimation();
    }
}
