/*
 * Tests ProjectConfig: the shipped settings prepared at start, the JSON round trip, how unknown
 * enum names and absent fields are read, and how level counts rise and reset.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProjectConfigTests : SceneTest
{
    static ProjectConfig NewConfig()
    {
        // A bare config on a new object, without the shipped settings.
        return new GameObject("Config").AddComponent<ProjectConfig>();
    }

    [Fact]
    public void StartLoadsAndPreparesTheShippedSettings()
    {
        ProjectConfig config = The.config;
        // The settings popup shows this as Version 1.4.
        Assert.Equal("1.4.37", config.FullVersion);
        Assert.True(config.HasFlag(Flag.VIP_ENABLED));
        Assert.Equal(new List<Language> { Language.English, Language.Korean }, config.Languages);
        Assert.Equal(Quality.Fantastic, config.MaxQuality);
        Assert.Equal(10, config.GetLevelCount(Campaign.Normal));
        Assert.Equal(2, The.campaigns.GetLevelCount(Campaign.Bonus));
        // Normal campaign level requirements are read from the shipped file.
        Assert.Equal(3, config.campaignInfo[Campaign.Normal].levels[0].keys);
        Assert.Contains(PartnerKind.GooglePlus, config.supportedPartnersSet);
        Assert.Equal(499, The.partnerSetup.currentPartnerConfig.prices[PurchaseKind.premium_account].price);
        Assert.Equal("leaderboard-normal", config.leaderboardsGooglePlayDict["Normal"]);
        Assert.True(config.avaibleSpells[0].available);
        Assert.NotEmpty(CommonScript.deviceId);
    }

    [Fact]
    public void WhatSerializeWritesLoadsBackToTheSameJson()
    {
        string json = The.config.Serialize();
        ProjectConfig copy = NewConfig();
        ProjectConfig.Deserialize(json, copy);
        Assert.Equal(json, copy.Serialize());
        // Level requirement entries are written with a _t type tag.
        Assert.Contains("\"levels\":[{\"_t\":\"LevelRequirements\",\"index\":2,\"keys\":3}", json);
    }

    [Fact]
    public void UnknownOrEmptyEnumNamesGiveTheFallbackAndMissingArraysAreKept()
    {
        ProjectConfig config = NewConfig();
        config.scenes = new List<string> { "Kept" };
        // Unknown and empty enum names become None or Unknown, and fields absent from the JSON
        // keep the values they had.
        ProjectConfig.Deserialize("{\"Languages\":[\"English\",\"Klingon\",\"\"],\"TargetPlatform\":\"Nope\",\"flags\":[\"VIP_ENABLED\",\"Nope\"]}", config);
        Assert.Equal(new List<Language> { Language.English, Language.None, Language.None }, config.Languages);
        Assert.Equal(new List<Flag> { Flag.VIP_ENABLED, Flag.None }, config.flags);
        Assert.Equal(BuildTargetGroupDaldeRio.Unknown, config.TargetPlatform);
        Assert.Equal(Quality.LegacyMobile, config.MaxQuality);
        Assert.Equal(Language.None, config.defaultLanguage);
        Assert.Equal(new List<string> { "Kept" }, config.scenes);
        Assert.Null(config.Version);
    }

    [Fact]
    public void LevelCountsOnlyRiseUntilResetAndLoginPartnersAreAdded()
    {
        ProjectConfig config = NewConfig();
        config.levelCount.Add(new CampaignToIntPair { key = Campaign.Normal, value = 10 });
        config.supportedPartners = new List<PartnerKind>();
        // Prepare adds Facebook to an empty partner list; with no flags VIP is off.
        config.Prepare();
        Assert.False(config.HasFlag(Flag.VIP_ENABLED));
        Assert.Contains(PartnerKind.Facebook, config.supportedPartnersSet);
        Assert.Equal(0, config.GetLevelCount(Campaign.Bonus));
        // A lower count is ignored; UpdateLevelCount only raises counts.
        config.UpdateLevelCount(Campaign.Normal, 8);
        Assert.Equal(10, config.GetLevelCount(Campaign.Normal));
        config.UpdateLevelCount(Campaign.Normal, 12);
        config.UpdateLevelCount(Campaign.Bonus, 3);
        Assert.Equal(12, config.GetLevelCount(Campaign.Normal));
        Assert.Equal(3, config.GetLevelCount(Campaign.Bonus));
        // Reset returns to the levelCount list: 10 for Normal and 0 for Bonus, which it lacks.
        config.Reset();
        Assert.Equal(10, config.GetLevelCount(Campaign.Normal));
        Assert.Equal(0, config.GetLevelCount(Campaign.Bonus));
    }
}
