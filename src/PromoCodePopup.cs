/*
 * Shows a popup with a promo code field, a header and an optional second button. When no preloaded
 * instance exists, ShowPopup falls back to a ConfirmPopup with the same header, button text and
 * action. ManualAwake records the close button's x position, clears the input and wires both
 * buttons. Init uses that recorded x to restore the close button or to centre it.
 */
using UnityEngine;
using Common.BridgeSystem;

public class PromoCodePopup : IngamePopup {

    [Required] public UILabel Header;

    [Required] public UIButton ConfirmButton;
    [Required] public UILabel ConfirmLabel;

    public UIButton SubmitButton;
    public UILabel SubmitLabel;

    public UIInput PromoCodeInput;

    /// <summary>
    /// Set only when Init shows the second button, so a hidden-button Init leaves an earlier action
    /// in place.
    /// </summary>
    internal System.Action secondButtonAction;
    private float closeButtonX;

    public static void ShowPopup(string headerText, string secondButtonText, System.Action secondBtnAction, System.Action onClose = null)
    {
        var popup = PrefabLibrary.GetPreloadedPopup(typeof(PromoCodePopup)) as PromoCodePopup;
        if (popup == null) {
            ConfirmPopup.ShowPopup(headerText, secondButtonText, secondBtnAction);
            return;
        }
        popup.onClose = onClose;
        popup.Init(headerText, secondButtonText, secondBtnAction);
        popup.StartAnimation();
    }

    internal void Init(string headerText, string secondButtonText, System.Action secondBtnAction)
    {
        if (Header != null) Header.text = headerText;
        // With no text or no action the second button is hidden and the close button is centred
        // horizontally; otherwise both are put back as the prefab had them.
        if (string.IsNullOrEmpty(secondButtonText) || secondBtnAction == null) {
            NGUITools.SetActiveSelf(ConfirmButton.gameObject, false);
            CloseButton.transform.localPosition = new Vector2(0, this.CloseButton.transform.localPosition.y);
        }
        else {
            NGUITools.SetActiveSelf(ConfirmButton.gameObject, true);
            CloseButton.transform.localPosition = new Vector2(closeButtonX, this.CloseButton.transform.localPosition.y);
            ConfirmLabel.text = secondButtonText;
            secondButtonAction = secondBtnAction;
        }
    }

    protected override void ManualAwake()
    {
        closeButtonX = CloseButton.transform.localPosition.x;
        PromoCodeInput.value = string.Empty;
        UICamera.selectedObject = PromoCodeInput.gameObject;

        // Cancel runs before the stored action, so the action starts with this popup already
        // closing.
        EventDelegate.Set(ConfirmButton.onClick, () => {
            Cancel();
            if (secondButtonAction != null) secondButtonAction();
        });

        EventDelegate.Set(SubmitButton.onClick, () => {
            SendPromoCode();
        });
    }

    public void SendPromoCode()
    {
        var code = PromoCodeInput.value;
        // An empty code does nothing and the popup stays open.
        if (!string.IsNullOrEmpty(code))
        {
            Integration.SendPromoCode(code);
            // Closes before the confirmation is shown, so both popups are not open together.
            Close();
            ConfirmPopup.ShowPopup(Localization.Get("promoSubmitted"));
        }
    }
}
