/// <summary>
/// Gift kinds; their names key the server calls and last-gift times.
/// </summary>
public enum GiftType
{
    LIFE,
    GIFT,
    MESSAGE,
    UNLOCK,
    ITEM_REQUEST,
    ITEM_RESPONSE
}
