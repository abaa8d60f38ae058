/*
 * Holds the AdMob app id and converts it to and from JSON. Output is tagged with its type name
 * under _t, and a null appId is left out.
 */
using Boomlagoon.JSON;

public class AdMobMediation
{
    public string appId;

    public static AdMobMediation DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        AdMobMediation result = new AdMobMediation();
        result.appId = source.GetString("appId");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "AdMobMediation");
        if (appId != null) json.Add("appId", appId);
        return json;
    }
}
