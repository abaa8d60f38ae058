/*
 * Exercises the end of a level: the delayed win popup and its buttons, the win variants, the
 * premium path, ad providers, the special sale and losing. Tests drive time with Engine.Run, press
 * buttons with Tap, and read open popups with Shown and the recorded calls of the store,
 * analytics, sharing and server fakes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelEndTests : SceneTest
{
    static BannerView Banner(AbstractAdsProvider admob)
    {
        // The banner object is a private field, read by reflection; admob must be an
        // AdMobMediationBanner or GetValue throws.
        return (BannerView)typeof(AdMobMediationBanner).GetField("bannerAd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(admob);
    }

    static WinLevelPopup Win(Campaign campaign, int index)
    {
        // The first test shows the win popup is absent at 2.9 s and present at 3.1 s, so running
        // 3.1 s is just past its delay; Single fails unless exactly one win popup is open.
        WinLevel(campaign, index);
        Engine.Run(3.1f);
        return IngamePopupGeneral.popups.OfType<WinLevelPopup>().Single();
    }

    [Fact]
    public void WinShowsAfterTheAdsAndNextLoadsTheNextLevel()
    {
        Remove<PreWinLevelPopup>();
        Remove<SpecialOfferPopup>();
        Remove<DifficultySelectorPopup>();
        WinLevel(Campaign.Normal, 0);
        // 2.9 s leaves the popup unshown; the extra 0.2 s crosses its delay.
        Engine.Run(2.9f);
        Assert.Null(Shown<WinLevelPopup>());
        Engine.Run(0.2f);
        WinLevelPopup popup = Shown<WinLevelPopup>();
        Assert.Equal("Level 1 completed!", popup.levelLabel.text);
        Assert.Equal(3, popup.starsWidget.stars);
        // Level index 0 is reported as level 1 in the analytics path.
        Assert.Contains("Levels/1/Completed/20", Analytics.events);
        Assert.True(popup.sidePanel.gameObject.activeSelf);
        Assert.False(popup.friendScores.gameObject.activeSelf);
        // After an ordinary win the first banner provider's banner is shown and the
        // cross-promotion check ran once; the premium test expects neither.
        Assert.True(Banner(UnityAdManager.instance.providers[VideoAdsPlace.Banner][0]).shown);
        Assert.Equal(1, CrossPromotion.offerChecks);

        Tap(popup.LeaderBoardsButton);
        Assert.Equal(new[] { "leaderboard-normal" }, Leaderboards.shown);
        Tap(popup.shareButtons.facebookButton);
        Assert.Equal(new[] { "I finished level 1 with 3 stars!" }, Sharing.shared);
        Tap(popup.loginButton.loginButton);
        Assert.True(popup.friendScores.gameObject.activeSelf);
        Assert.False(popup.loginButton.gameObject.activeSelf);

        List<int> next = new List<int>();
        WinLevelPopup.OnButtonNextClick += (campaign, index) => next.Add(index);
        Tap(popup.NextButton);
        WinLevelPopup.OnButtonNextClick -= (campaign, index) => next.Add(index);
        // The handler gets the index of the level just won, 0, while the level loaded next has
        // index 1.
        Assert.Equal(new[] { 0 }, next);
        Assert.Equal(1, The.levelAbstract.levelParameters.index);
        Assert.Null(Shown<WinLevelPopup>());

        WinLevel(Campaign.Normal, 0, 50);
        Assert.Equal(3, ProgressLogic.GetStars(Campaign.Normal, 0));
        // Level 0 now has stars, so the first incomplete level is index 1.
        The.scenesLogic.LoadIncompletedLevel();
        Assert.Equal(1, The.levelAbstract.levelParameters.index);
    }

    [Fact]
    public void WinVariantsForBonusAndLastLevelsAndSharing()
    {
        Remove<PreWinLevelPopup>();
        Remove<SpecialOfferPopup>();
        // A bonus clip is registered so the test can tell which sound the bonus win played.
        SoundFxManager sounds = new GameObject("Sounds").AddComponent<SoundFxManager>();
        sounds.bonusReceived = new AudioClip { name = "bonus" };
        WinLevelPopup bonus = Win(Campaign.Bonus, 1);
        // A Bonus win opens PopupBonusPassed, and its leaderboard button opens no leaderboard.
        Assert.IsType<PopupBonusPassed>(bonus);
        Assert.Equal(sounds.bonusReceived, SoundUtils.lastPlayed);
        Tap(bonus.LeaderBoardsButton);
        Assert.Empty(Leaderboards.shown);
        bonus.Cancel();
        // Index 9 is the last of the Normal campaign's ten levels, which gives LastWinLevelPopup.
        WinLevelPopup last = Win(Campaign.Normal, 9);
        Assert.IsType<LastWinLevelPopup>(last);
        last.Cancel();

        // With no share buttons on the prefab the popup makes its own; after a second showing the
        // first popup still holds the same generated buttons.
        PrefabOf<WinLevelPopup>().shareButtons = null;
        WinLevelPopup popup = Win(Campaign.Normal, 1);
        ShareButtons generated = popup.shareButtons;
        popup.Cancel();
        Win(Campaign.Normal, 1);
        Assert.Same(generated, popup.shareButtons);
        Tap(popup.ShareButtonFb);
        // Index 1 is shared as level 2.
        Assert.Equal(new[] { "I finished level 2 with 3 stars!" }, Sharing.shared);
    }

    [Fact]
    public void PremiumWinComesAtOnceAfterThePreWinPopupAndClosesThePause()
    {
        // With paying set the store completes the premium purchase; without it the VIP test shows
        // no premium is granted.
        Store.paying = true;
        Payments.Purchase(PurchaseKind.premium_account);
        The.scenesLogic.LoadLevel(Campaign.Normal, 0);
        // WorldMap as the after-level action is what sends Next to the WorldMap scene.
        The.levelAbstract.levelParameters.actionAfterLevelKind = ActionAfterLevelKind.WorldMap;
        // The pause popup is opened first to check that the premium win closes it.
        PrefabLibrary.GetPreloadedPopup(typeof(LevelPausePopup)).StartAnimation();
        The.gameLogicAbstract.Win();
        Tap(Shown<PreWinLevelPopup>().CloseButton);
        // For a premium account the win popup opens as soon as the pre-win popup closes, with no
        // timed wait, no cross-promotion check and no banner.
        WinLevelPopup popup = Shown<WinLevelPopup>();
        Assert.Null(Shown<LevelPausePopup>());
        Assert.NotNull(Shown<SpecialOfferPopup>());
        Assert.Equal(0, CrossPromotion.offerChecks);
        Assert.False(Banner(UnityAdManager.instance.providers[VideoAdsPlace.Banner][0]).shown);

        Tap(popup.NextButton);
        Assert.Equal("WorldMap", SceneManager.GetActiveScene().name);
        // The scene is set back to Level so the Escape check can see a new change to WorldMap.
        SceneManager.LoadScene("Level");
        popup.StartAnimation();
        Engine.Press(KeyCode.Escape);
        // A zero-length run lets the pending Escape press be handled.
        Engine.Run(0);
        Assert.Null(Shown<WinLevelPopup>());
        Assert.Equal("WorldMap", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AdsComeFromTheFirstReadyProviderOfThePlace()
    {
        List<bool> results = new List<bool>();
        UnityAdManager.ShowAdWhenReady(VideoAdsPlace.WinLevelAuto, results.Add);
        UnityAdManager.ShowAdWhenReady(VideoAdsPlace.Banner, results.Add);
        // WinLevelAuto has no ready provider at first and reports false; the banner place reports
        // true.
        Assert.Equal(new[] { false, true }, results);
        Dictionary<VideoAdsPlace, List<AbstractAdsProvider>> providers = UnityAdManager.instance.providers;
        Assert.IsType<AdMobMediationBanner>(providers[VideoAdsPlace.Banner][0]);
        // The banner place lists two providers, AdMob first, and the interstitial serves both the
        // Fullscreen and WinLevelAuto places.
        AbstractAdsProvider heyzapBanner = providers[VideoAdsPlace.Banner][1];
        AbstractAdsProvider interstitial = providers[VideoAdsPlace.Fullscreen].Single();
        Assert.Same(interstitial, providers[VideoAdsPlace.WinLevelAuto].Single());

        BannerView banner = Banner(providers[VideoAdsPlace.Banner][0]);
        Assert.Equal("banner-unit", banner.adUnitId);
        Assert.True(banner.loaded && banner.shown);
        providers[VideoAdsPlace.Banner][0].Hide();
        Assert.False(banner.shown);

        Assert.True(heyzapBanner.IsReady(VideoAdsPlace.Banner));
        heyzapBanner.Show(UnityAdManager.instance, VideoAdsPlace.Banner, results.Add);
        Assert.False(interstitial.IsReady(VideoAdsPlace.Fullscreen));
        interstitial.Show(UnityAdManager.instance, VideoAdsPlace.Fullscreen, results.Add);
        // A provider that is not ready still calls back, with false.
        Assert.Equal(new[] { false, true, false }, results);

        Store.paying = true;
        Payments.Purchase(PurchaseKind.premium_account);
        UnityAdManager.ShowAdWhenReady(VideoAdsPlace.Banner, results.Add);
        // After premium is bought a banner request reports false and the AdMob banner stays
        // hidden.
        Assert.False(results.Last());
        Assert.False(banner.shown);
    }

    [Fact]
    public void SpecialSaleShowsAnOfferWithItsRewardsAndNoAdsLast()
    {
        SpecialSaleManager.Trigger(SpecialSaleZone.WIN);
        SpecialOfferViewRewards view = Shown<SpecialOfferPopup>().offerView;
        List<GameObject> entries = view.panel.objects;
        // The test accepts either two or three entries, with rubies first and the no-ads entry
        // last.
        Assert.Contains(entries.Count, new[] { 2, 3 });
        Assert.Equal("icon_rubies", entries[0].GetComponent<OfferRewardEntry>().icon.spriteName);
        Assert.Equal("icon_noads", entries.Last().GetComponent<OfferRewardEntry>().icon.spriteName);

        GameObject first = entries[0];
        view.InitOfferData(OfferData.Deserialize("{\"rewards\":[{\"rewardType\":\"LIVES\",\"amount\":7}]}"));
        // New offer data destroys the old entries; a destroyed object tests false.
        Assert.False(first);
        // The one LIVES reward plus the no-ads entry give two entries.
        Assert.Equal(2, view.panel.objects.Count);
        Assert.Equal("7", view.panel.objects[0].GetComponent<OfferRewardEntry>().count.text);
    }

    [Fact]
    public void TestLevelLosesThroughThePopup()
    {
        The.scenesLogic.LoadLevel(Campaign.Normal, 0);
        bool after = false;
        // The loss is logged at once, but the callback waits until the lose popup is closed.
        The.gameLogicAbstract.Lose(LostCondition.ManualLost, () => after = true);
        Assert.Equal(new[] { "Levels/1/ManualLost/0" }, Analytics.events);
        Assert.False(after);
        Tap(Shown<LoseLevelPopup>().CloseButton);
        Assert.True(after);

        The.gameLogicAbstract.Lose(LostCondition.ManualLost);
        Tap(Shown<LoseLevelPopup>().CloseButton);
        // A loss without a callback goes to the WorldMap scene when the popup closes.
        Assert.Equal("WorldMap", SceneManager.GetActiveScene().name);

        Assert.True(The.gameLogicAbstract.CanPopupsPauseGame());
        LevelConfigAbstract level = The.levelAbstract;
        // The base config asks 100 points for both one and three stars, gives empty texts and
        // lists no mechanics.
        Assert.Equal(100, level.GetNeededScoreFor(1));
        Assert.Equal(100, level.GetNeededScoreFor(3));
        Assert.Equal(string.Empty, level.GetShortTargetText() + level.GetFullHash() + level.Serialize());
        Assert.Empty(level.ListMechanics());
    }
}
