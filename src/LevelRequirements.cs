using Boomlagoon.JSON;

/// <summary>
/// What unlocks a level: friend keys, a ruby balance, total stars, a wait or a premium account. Any one met
/// is enough.
/// </summary>
public class LevelRequirements
{
    public int index;
    public int keys;
    public int ruby;
    public int stars;
    /// <summary>
    /// Seconds to wait, from the first time the level's unlock time is asked for.
    /// </summary>
    public int time;
    public bool vip;

    public bool IsKeys() { return keys > 0; }
    public bool IsRuby() { return ruby > 0; }
    public bool IsStars() { return stars > 0; }
    public bool IsTime() { return time > 0; }
    public bool IsVip() { return vip; }

    public int GetKeys() { return keys; }
    public int GetRuby() { return ruby; }
    public int GetStars() { return stars; }

    /// <summary>
    /// The unlock time in Unix seconds.
    /// </summary>
    public long GetTime(Campaign campaign, int index)
    {
        string level = ProgressLogic.LevelKey(campaign, index);
        int start = Prefs.GetInt(PrefsKind.WaitStart, level);
        if (start == 0)
        {
            start = (int)Utils.GetUnixTime();
            Prefs.SetInt(PrefsKind.WaitStart, start, level);
        }
        return start + time;
    }

    public bool FitsKeys(Campaign campaign, int index) { return ProgressLogic.GetKeys(campaign, index) >= keys; }
    public bool FitsRuby() { return Wealth.Get(WealthType.RUBIES) >= ruby; }
    public bool FitsStars() { return ProgressLogic.GetTotalStars() >= stars; }
    public bool FitsTime(Campaign campaign, int index) { return Utils.GetUnixTime() >= GetTime(campaign, index); }
    public bool FitsVip(Campaign campaign, int index) { return Wealth.IsPremiumAccount(); }

    /// <summary>
    /// True when the level is unlocked or any one of its requirements is met.
    /// </summary>
    public bool Fits(LevelConfigAbstract level)
    {
        Campaign c = level.levelParameters.campaign;
        int i = level.levelParameters.index;
        return ProgressLogic.IsUnlocked(c, i) || (IsKeys() && FitsKeys(c, i)) || (IsRuby() && FitsRuby())
            || (IsStars() && FitsStars()) || (IsTime() && FitsTime(c, i)) || (IsVip() && FitsVip(c, i));
    }

    public static LevelRequirements DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        LevelRequirements result = new LevelRequirements();
        result.index = (int)source.GetLong("index");
        result.keys = (int)source.GetLong("keys");
        result.ruby = (int)source.GetLong("ruby");
        result.stars = (int)source.GetLong("stars");
        result.time = (int)source.GetLong("time");
        result.vip = source.GetBoolean("vip");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "LevelRequirements");
        if (index != 0) json.Add("index", index);
        if (keys != 0) json.Add("keys", keys);
        if (ruby != 0) json.Add("ruby", ruby);
        if (stars != 0) json.Add("stars", stars);
        if (time != 0) json.Add("time", time);
        if (vip) json.Add("vip", vip);
        return json;
    }
}
