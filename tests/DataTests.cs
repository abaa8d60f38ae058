/*
 * Checks the game's data carriers: the JSON read and write of OfferData, what AbstractLevelStat
 * copies from a level config, and the escaping of non-ASCII text.
 */
using Xunit;

public class DataTests : SceneTest
{
    [Fact]
    public void OfferDataCarriesItsFieldsBothWays()
    {
        // The second reward is a JSON null, which must survive as a null list entry; the final
        // assertion needs Serialize to give back the exact input string, key order included.
        string json = "{\"chance\":70,\"originProductId\":\"rubies_pack\",\"targetProductId\":\"rubies_pack_sale\","
            + "\"rewards\":[{\"rewardType\":\"RUBIES\",\"amount\":200},null],\"imageUrl\":\"offers/rubies.png\"}";
        OfferData offer = OfferData.Deserialize(json);
        Assert.Equal(70, offer.chance);
        Assert.Equal(PurchaseKind.rubies_pack, offer.originProductId);
        Assert.Equal(PurchaseKind.rubies_pack_sale, offer.targetProductId);
        Assert.Equal(RewardType.RUBIES, offer.rewards[0].rewardType);
        Assert.Equal(200, offer.rewards[0].amount);
        Assert.Null(offer.rewards[1]);
        Assert.Equal(json, offer.Serialize());
    }

    [Fact]
    public void OfferDataWithoutUsableIdsOrRewards()
    {
        // An empty id and an unknown id both become PurchaseKind.None, and a None id or a missing
        // rewards list is left out when written, so the result is "{}".
        OfferData offer = OfferData.Deserialize("{\"originProductId\":\"\",\"targetProductId\":\"nope\"}");
        Assert.Equal(PurchaseKind.None, offer.originProductId);
        Assert.Equal(PurchaseKind.None, offer.targetProductId);
        Assert.Null(offer.rewards);
        Assert.Equal("{}", offer.Serialize());
    }

    [Fact]
    public void LevelStatCopiesWhatTheLevelHas()
    {
        // Bonus index 1 is the second of the two Bonus levels, hence index 1 and indexTotal 2.
        The.scenesLogic.LoadLevel(Campaign.Bonus, 1);
        AbstractLevelStat stat = new AbstractLevelStat(The.levelAbstract);
        Assert.Equal("Bonus_1", stat.levelid);
        Assert.Equal(3, stat.version);
        Assert.Equal(1, stat.patchVersion);
        Assert.Equal(Campaign.Bonus, stat.campaign);
        Assert.Equal(1, stat.index);
        Assert.Equal(2, stat.indexTotal);

        // A null level still gives a stat, with a null id instead of an exception.
        Assert.Null(new AbstractLevelStat(null).levelid);
        // A config not loaded through the campaign gives an indexTotal of 0.
        stat = new AbstractLevelStat(new LevelConfigTest { id = "x", version = 4 });
        Assert.Equal("x", stat.levelid);
        Assert.Equal(4, stat.version);
        Assert.Equal(0, stat.indexTotal);
    }

    [Fact]
    public void NonAsciiNamesRoundTripAsEscapes()
    {
        string encoded = Utils.EncodeNonAsciiCharacters("Łódź café");
        Assert.Equal("\\u0141\\u00f3d\\u017a caf\\u00e9", encoded);
        Assert.Equal("Łódź café", Utils.DecodeEncodedNonAsciiCharacters(encoded));
    }
}
