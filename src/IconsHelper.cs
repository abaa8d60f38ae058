/// <summary>
/// Sprite names of the icons.
/// </summary>
public static class IconsHelper
{
    /// <summary>
    /// Lowercases the gift type's name after the prefix, so GiftType.LIFE gives icon_life.
    /// </summary>
    public static string Convert(GiftType giftType)
    {
        return "icon_" + giftType.ToString().ToLower();
    }

    public static string Convert(RewardType rewardType, string item)
    {
        // A non-empty item name takes the place of the reward type's name.
        return "icon_" + (string.IsNullOrEmpty(item) ? rewardType.ToString() : item).ToLower();
    }
}
