/*
 * JSON round trip for one reward: its type, amount and item name. Unlike the sibling pair types it
 * writes no "_t" tag; a zero type and amount and a null item are left out.
 */
using Boomlagoon.JSON;

public class Reward
{
    public RewardType rewardType;
    public int amount;
    public string item;

    public static Reward DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        Reward result = new Reward();
        result.rewardType = Utils.DecodeEnum<RewardType>(source.GetString("rewardType"));
        // The JSON number is read as a long and cast to int.
        result.amount = (int)source.GetLong("amount");
        result.item = source.GetString("item");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        if (rewardType != 0) json.Add("rewardType", Utils.EncodeNonAsciiCharacters(rewardType.ToString()));
        if (amount != 0) json.Add("amount", amount);
        if (item != null) json.Add("item", item);
        return json;
    }
}
