using System;
using System.Linq;

/// <summary>
/// The player's progress per level: stars, keys and unlocks.
/// </summary>
public static class ProgressLogic
{
    internal static string LevelKey(Campaign campaign, int index)
    {
        return campaign + "_" + index;
    }

    public static int GetStars(Campaign campaign, int index)
    {
        return Prefs.GetInt(PrefsKind.Stars, LevelKey(campaign, index));
    }

    public static int GetStars(LevelConfigAbstract level)
    {
        return GetStars(level.levelParameters.campaign, level.levelParameters.index);
    }

    /// <summary>
    /// Records the stars of a won level.
    /// </summary>
    public static void SetStars(LevelConfigAbstract level, int stars)
    {
        Prefs.SetInt(PrefsKind.Stars, stars, LevelKey(level.levelParameters.campaign, level.levelParameters.index));
    }

    public static int GetTotalStars()
    {
        int total = 0;
        foreach (Campaign campaign in Enum.GetValues(typeof(Campaign)))
        {
            for (int i = 0; i < The.campaigns.GetLevelCount(campaign); i++) total += GetStars(campaign, i);
        }
        return total;
    }

    /// <summary>
    /// The keys bought for the level and one from each friend who sent a key.
    /// </summary>
    public static int GetKeys(Campaign campaign, int index)
    {
        return GetBoughtKeys(campaign, index) + Friends.ListFriendsKeys().Count();
    }

    static int GetBoughtKeys(Campaign campaign, int index)
    {
        return Prefs.GetInt(PrefsKind.Keys, LevelKey(campaign, index));
    }

    public static void AddKeys(int keys, Campaign campaign, int index)
    {
        Prefs.SetInt(PrefsKind.Keys, GetBoughtKeys(campaign, index) + keys, LevelKey(campaign, index));
    }

    /// <summary>
    /// Keys still missing against the level's requirement.
    /// </summary>
    public static int GetRemainingKeys(Campaign campaign, int index)
    {
        return Math.Max(0, CampaignConfig.GetRequirements(campaign, index).GetKeys() - GetKeys(campaign, index));
    }

    public static bool IsUnlocked(Campaign campaign, int index)
    {
        return Prefs.GetInt(PrefsKind.Unlocked, LevelKey(campaign, index)) != 0;
    }

    public static void UnlockLevel(Campaign campaign, int index)
    {
        Prefs.SetInt(PrefsKind.Unlocked, 1, LevelKey(campaign, index));
    }

    /// <summary>
    /// The highest level number of the type: the level count of its campaign.
    /// </summary>
    public static int GetMaxLevelIndex(LevelType levelType)
    {
        return The.campaigns.GetLevelCount(levelType == LevelType.BonusLevel ? Campaign.Bonus : Campaign.Normal);
    }
}
