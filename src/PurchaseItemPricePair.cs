/*
 * JSON round trip for a purchase kind with its price. Serializing writes a "_t" type tag and
 * leaves out a None kind and a null price; a null source deserializes to null.
 */
using Boomlagoon.JSON;

public class PurchaseItemPricePair
{
    public PurchaseKind purchaseKind;
    public ItemPrice value;

    public static PurchaseItemPricePair DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        PurchaseItemPricePair result = new PurchaseItemPricePair();
        result.purchaseKind = Utils.DecodeEnum<PurchaseKind>(source.GetString("purchaseKind"));
        result.value = ItemPrice.DeserializeJson(source.GetObject("value"));
        return result;
    }

    public JsonObject SerializeJson()
    {
        JsonObject json = new JsonObject();
        json.Add("_t", "PurchaseItemPricePair");
        // Comparing with 0 skips None, the first member.
        if (purchaseKind != 0) json.Add("purchaseKind", Utils.EncodeNonAsciiCharacters(purchaseKind.ToString()));
        if (value != null) json.Add("value", value.SerializeJson());
        return json;
    }
}
