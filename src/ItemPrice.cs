/*
 * A price as an amount and a currency name, read from and written to JSON. A zero price or a null
 * currency is omitted, and the price is read as a long and cast to int.
 */
using Boomlagoon.JSON;

public class ItemPrice
{
    public int price;
    public string currency;

    public static ItemPrice DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        ItemPrice result = new ItemPrice();
        result.price = (int)source.GetLong("price");
        result.currency = source.GetString("currency");
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "ItemPrice");
        if (price != 0) json.Add("price", price);
        if (currency != null) json.Add("currency", currency);
        return json;
    }
}
