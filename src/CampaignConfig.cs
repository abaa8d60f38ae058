/*
 * Holds one campaign's per-level unlock requirements, read from and written to JSON.
 * GetRequirements looks a level up in The.config.campaignInfo. A missing campaign or level yields
 * a fresh LevelRequirements with every field zero or false, so none of its Is checks holds.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// A campaign's level requirements, one entry per locked level.
/// </summary>
public class CampaignConfig
{
    public Campaign campaign;
    public List<LevelRequirements> levels = new List<LevelRequirements>();

    /// <summary>
    /// The requirements of a level from The.config; a level without an entry has none.
    /// </summary>
    public static LevelRequirements GetRequirements(Campaign campaign, int index)
    {
        CampaignConfig config;
        if (The.config.campaignInfo.TryGetValue(campaign, out config))
        {
            LevelRequirements found = config.levels.Find(l => l.index == index);
            if (found != null) return found;
        }
        // Example: level 7 with no entry gets empty requirements, so LevelRequirements.Fits is
        // true only once the level is already unlocked.
        return new LevelRequirements();
    }

    public static CampaignConfig DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        CampaignConfig result = new CampaignConfig();
        result.campaign = Utils.DecodeEnum<Campaign>(source.GetString("campaign"));
        JSONArray arrayLevels = source.GetArray("levels");
        if (arrayLevels != null)
        {
            // Without a levels array, the default empty list stays.
            result.levels = new List<LevelRequirements>();
            foreach (JSONValue v in arrayLevels) result.levels.Add(LevelRequirements.DeserializeJson(v.Obj));
        }
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "CampaignConfig");
        // Normal, the enum's zero value, is written as no key at all.
        if (campaign != 0) json.Add("campaign", Utils.EncodeNonAsciiCharacters(campaign.ToString()));
        if (levels != null)
        {
            JSONArray arrayLevels = new JSONArray();
            // Null entries are kept as JSON nulls so positions are preserved.
            foreach (LevelRequirements level in levels) arrayLevels.Add(level != null ? level.SerializeJson() : null);
            json.Add("levels", arrayLevels);
        }
        return json;
    }
}
