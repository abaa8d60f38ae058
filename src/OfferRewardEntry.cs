/// <summary>
/// One reward of a special offer.
/// </summary>
public class OfferRewardEntry : RewardIcon
{
    public void SetReward(Reward reward)
    {
        Sync(RewardHelper.GetRewardSpriteName(reward), reward.amount);
    }
}
