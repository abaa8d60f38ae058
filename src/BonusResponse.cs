/// <summary>
/// A reward as it is granted.
/// </summary>
public class BonusResponse
{
    public RewardType type;
    public int amount;
    public string item;

    public BonusResponse(Reward reward)
    {
        type = reward.rewardType;
        amount = reward.amount;
        item = reward.item;
    }
}
