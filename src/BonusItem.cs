/// <summary>
/// One reward a mailbox message carries; type names a RewardType.
/// </summary>
public class BonusItem
{
    public string type;
    public int amount;
    public string item;
}
