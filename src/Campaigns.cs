/*
 * Keeps a level count per campaign. Setting again replaces the count, and a campaign never set
 * reads as 0 through TryGetValue's default.
 */
using System.Collections.Generic;

/// <summary>
/// How many levels each campaign has.
/// </summary>
public class Campaigns
{
    readonly Dictionary<Campaign, int> levelCounts = new Dictionary<Campaign, int>();

    public void SetLevelCount(Campaign campaign, int count)
    {
        levelCounts[campaign] = count;
    }

    public int GetLevelCount(Campaign campaign)
    {
        int count;
        levelCounts.TryGetValue(campaign, out count);
        return count;
    }
}
