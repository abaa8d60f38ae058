/*
 * JSON round trip for a spell kind and whether it is available. Serializing writes a "_t" type tag
 * and leaves out a None kind; a null source deserializes to null.
 */
using Boomlagoon.JSON;

/// <summary>
/// Whether a spell can be bought in the spell shop.
/// </summary>
public class SpellAvailability
{
    public SpellKind spellKind;
    public bool available;

    public static SpellAvailability DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        SpellAvailability result = new SpellAvailability();
        result.spellKind = Utils.DecodeEnum<SpellKind>(source.GetString("spellKind"));
        result.available = source.GetBoolean("available");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "SpellAvailability");
        if (spellKind != 0) json.Add("spellKind", Utils.EncodeNonAsciiCharacters(spellKind.ToString()));
        // Only true is written, so an unavailable spell has no available key.
        if (available) json.Add("available", available);
        return json;
    }
}
