/// <summary>
/// The level campaigns: the normal one and the bonus one.
/// </summary>
public enum Campaign
{
    Normal,
    Bonus
}
