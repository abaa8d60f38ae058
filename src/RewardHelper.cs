public static class RewardHelper
{
    public static string GetRewardSpriteName(Reward reward)
    {
        return IconsHelper.Convert(reward.rewardType, reward.item);
    }

    /// <summary>
    /// The reward's name, by its item when it has one, with its amount, or with description its longer text.
    /// </summary>
    public static string GetRewardName(BonusResponse bonus, bool description)
    {
        string name = string.IsNullOrEmpty(bonus.item) ? bonus.type.ToString() : bonus.item;
        return string.Format(Localization.Get(description ? "RewardDescription" : "RewardName"), bonus.amount, Localization.Get(name));
    }
}
