/*
 * Pairs a campaign with an integer and converts it to and from JSON. The Normal campaign and a
 * zero value are left out of the output. The value is read as a long and cast to int.
 */
using Boomlagoon.JSON;

public class CampaignToIntPair
{
    public Campaign key;
    public int value;

    public static CampaignToIntPair DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        CampaignToIntPair result = new CampaignToIntPair();
        result.key = Utils.DecodeEnum<Campaign>(source.GetString("key"));
        result.value = (int)source.GetLong("value");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "CampaignToIntPair");
        if (key != 0) json.Add("key", Utils.EncodeNonAsciiCharacters(key.ToString()));
        if (value != 0) json.Add("value", value);
        return json;
    }
}
