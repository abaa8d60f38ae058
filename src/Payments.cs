using Services;

public static class Payments
{
    /// <summary>
    /// Asks the store; only a paid answer grants the purchase and runs onPaid.
    /// </summary>
    public static void Purchase(PurchaseKind kind, System.Action onPaid = null)
    {
        Store.Buy(kind.ToString(), paid =>
        {
            if (!paid) return;
            if (kind == PurchaseKind.premium_account) Prefs.SetInt(PrefsKind.Premium, 1);
            if (onPaid != null) onPaid();
        });
    }
}
