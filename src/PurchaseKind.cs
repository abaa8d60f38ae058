/// <summary>
/// Store products; Payments passes the member name as the store item id.
/// </summary>
public enum PurchaseKind
{
    None,
    premium_account,
    rubies_pack,
    rubies_pack_sale
}
