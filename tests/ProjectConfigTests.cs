using System.Collections.Generic;
using Xunit;

public class ProjectConfigTests : SceneTest
{
    [Fact]
    public void StartLoadsAndPreparesTheShippedSettings()
    {
        ProjectConfig config = The.config;
        Assert.Equal("1.4.37", config.FullVersion);
        Assert.True(config.HasFlag(Flag.VIP_ENABLED));
        Assert.Equal(new List<Language> { Language.English, Language.Korean }, config.Languages);
        Assert.Equal(Quality.Fantastic, config.MaxQuality);
        Assert.Equal(10, config.GetLevelCount(Campaign.Normal));
        Assert.Equal(2, The.campaigns.GetLevelCount(Campaign.Bonus));
        Assert.Equal(3, config.campaignInfo[Campaign.Normal].levels[0].keys);
        Assert.Contains(PartnerKind.GooglePlus, config.supportedPartnersSet);
        Assert.Equal(499, The.partnerSetup.currentPartnerConfig.prices[PurchaseKind.premium_account].price);
        Assert.Equal("leaderboard-normal", config.leaderboardsGooglePlayDict["Normal"]);
        Assert.NotEmpty(CommonScript.deviceId);
    }
}
