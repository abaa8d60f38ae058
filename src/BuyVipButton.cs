using UnityEngine;

/// <summary>
/// Buys the premium account; the popup closes once it is paid.
/// </summary>
[RequireComponent(typeof(UIButton))]
public class BuyVipButton : MonoBehaviour
{
    public void SetPopup(IngamePopup popup)
    {
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => Payments.Purchase(PurchaseKind.premium_account, popup.Close));
    }
}
