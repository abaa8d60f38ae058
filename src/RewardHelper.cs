public static class RewardHelper
{
    public static string GetRewardSpriteName(Reward reward)
    {
        return IconsHelper.Convert(reward.rewardType, reward.item);
    }

    /// <summary>
    /// The reward's name with its amount, or with description its longer text.
    /// </summary>
    public static string GetRewardName(BonusResponse bonus, bool description)
    {
        return string.Format(Localization.Get(description ? "RewardDescription" : "RewardName"), bonus.amount, Localization.Get(bonus.type.ToString()));
    }
}
