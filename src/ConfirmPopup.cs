/// <summary>
/// A message with an optional button that hides the popup and runs its action.
/// </summary>
public class ConfirmPopup : IngamePopup
{
    public UILabel Header;
    public UIButton ConfirmButton;
    public UILabel ConfirmLabel;

    public static void ShowPopup(string headerText, string buttonText = null, System.Action action = null)
    {
        ConfirmPopup popup = Preloaded<ConfirmPopup>(null);
        popup.Header.text = headerText;
        NGUITools.SetActiveSelf(popup.ConfirmButton.gameObject, !string.IsNullOrEmpty(buttonText) && action != null);
        popup.ConfirmLabel.text = buttonText;
        EventDelegate.Set(popup.ConfirmButton.onClick, () =>
        {
            popup.Cancel();
            action();
        });
        popup.StartAnimation();
    }
}
