/*
 * JSON round trip for a string key and value. Serializing writes a "_t" type tag and leaves out
 * null fields, though empty strings are kept; a null source deserializes to null.
 */
using Boomlagoon.JSON;

public class StringToStringPair
{
    public string key;
    public string value;

    public static StringToStringPair DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        StringToStringPair result = new StringToStringPair();
        result.key = source.GetString("key");
        result.value = source.GetString("value");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "StringToStringPair");
        if (key != null) json.Add("key", key);
        if (value != null) json.Add("value", value);
        return json;
    }
}
