/// <summary>
/// Shop tab to open on; Ruby is the only member.
/// </summary>
public enum ShopFocusType
{
    Ruby
}
