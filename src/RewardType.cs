/// <summary>
/// Reward kinds; IconsHelper picks a sprite from this and the item.
/// </summary>
public enum RewardType
{
    None,
    RUBIES,
    LIVES,
    NOADS
}
