/*
 * Tests the level requirement buttons for keys, rubies, stars, wait time and premium. Each test
 * builds a button with Synced, then taps its sub-buttons and checks labels, popups, the ruby
 * balance and level progress. After changing the player's state, a test calls Sync again to
 * refresh the button. Unlockable is the shared check that the requirement is met.
 */
using System.Linq;
using System.Threading;
using Services;
using UnityEngine;
using Xunit;

public class RequirementButtonTests : SceneTest
{
    /// <summary>
    /// A button on the scene, synced to a level of the shipped campaign; its unlock button starts hidden.
    /// </summary>
    static T Synced<T>(int index) where T : LevelRequirementsButton
    {
        T button = Object.Instantiate(Prefab.Blank<T>());
        // The unlock button is hidden before Sync, so Unlockable can only be true if syncing to
        // the level turns it back on.
        button.unlockButton.gameObject.SetActive(false);
        // Loading the level sets The.levelAbstract, which the next line passes to Sync, so this
        // step must come first.
        The.scenesLogic.LoadLevel(Campaign.Normal, index);
        button.Sync(The.levelAbstract);
        return button;
    }

    static bool Unlockable(LevelRequirementsButton button)
    {
        // Both conditions count: a shown but disabled unlock button, as in the wait test before
        // time runs out, is not unlockable.
        return button.unlockButton.gameObject.activeSelf && button.unlockButton.isEnabled;
    }

    [Fact]
    public void KeysAreAskedForOrBoughtWithRubies()
    {
        SignInWithFriends();
        // The two signed-in friends have sent keys, giving the "2 of 3 keys" checked below for
        // level 2.
        GameServer.keySenders.AddRange(new[] { "f1", "f2" });
        LevelRequirementsButtonKeys button = Synced<LevelRequirementsButtonKeys>(2);
        Engine.Run(0);
        Assert.Equal("2 of 3 keys", button.keyAmount.text);
        Assert.Equal("50", button.PriceButton.text);
        Assert.Equal(new[] { "Ann", "Bob" }, button.friendListPanel.GetComponentsInChildren<FriendButton>().Select(f => f.nameLabel.text));
        Assert.False(Unlockable(button));

        Tap(button.AskKeysButton);
        Assert.Equal(GiftType.UNLOCK, Shown<AskMassKeysPopup>().giftType);

        // 49 rubies is one short of the 50 price, so buying opens the shop on rubies and spends
        // nothing.
        Wealth.Add(WealthType.RUBIES, 49);
        Tap(button.BuyKeysButton);
        Assert.Equal(ShopFocusType.Ruby, Shown<ShopPopup>().focus);
        Assert.Equal(49, Wealth.Get(WealthType.RUBIES));

        // With exactly 50, the purchase takes the balance to 0, fills the third key and unlocks
        // the level.
        Wealth.Add(WealthType.RUBIES, 1);
        Tap(button.BuyKeysButton);
        Assert.Equal(0, Wealth.Get(WealthType.RUBIES));
        Assert.Equal(3, ProgressLogic.GetKeys(Campaign.Normal, 2));
        Assert.True(ProgressLogic.IsUnlocked(Campaign.Normal, 2));
        Assert.True(Unlockable(button));
        Assert.False(button.BuyKeysButton.isEnabled);
        Assert.False(button.AskKeysButton.gameObject.activeSelf);
        // After another engine step the friend list still shows the same two friends.
        Engine.Run(0);
        Assert.Equal(new[] { "Ann", "Bob" }, button.friendListPanel.GetComponentsInChildren<FriendButton>().Select(f => f.nameLabel.text));
    }

    [Fact]
    public void ButtonsHideOnLevelsWithoutTheirRequirement()
    {
        // Each requirement button hides on a level that lacks its requirement: keys on level 4,
        // the others on level 2.
        Assert.False(Synced<LevelRequirementsButtonKeys>(4).gameObject.activeSelf);
        Assert.False(Synced<LevelRequirementsButtonRuby>(2).gameObject.activeSelf);
        Assert.False(Synced<LevelRequirementsButtonStars>(2).gameObject.activeSelf);
        Assert.False(Synced<LevelRequirementsButtonTime>(2).gameObject.activeSelf);
        Assert.False(Synced<LevelRequirementsButtonVip>(2).gameObject.activeSelf);
    }

    [Fact]
    public void RubiesOpenTheShopUntilTheBalanceIsEnough()
    {
        Wealth.Add(WealthType.RUBIES, 40);
        LevelRequirementsButtonRuby button = Synced<LevelRequirementsButtonRuby>(4);
        Assert.Equal("40 of 100 rubies", button.rubyPanelName.text);
        Assert.Equal("Have 100 rubies to open this level", button.rubyPanelDescr.text);
        Tap(button.RubyButton);
        Assert.NotNull(Shown<ShopPopup>());
        Assert.False(Unlockable(button));

        // 40 + 60 reaches the 100 needed; unlocking does not spend them, so the balance stays at
        // 100.
        Wealth.Add(WealthType.RUBIES, 60);
        button.Sync(The.levelAbstract);
        Assert.False(button.RubyButton.gameObject.activeSelf);
        Tap(button.unlockButton);
        Assert.True(ProgressLogic.IsUnlocked(Campaign.Normal, 4));
        Assert.Equal(100, Wealth.Get(WealthType.RUBIES));

        // Once the level is open and the balance is spent back to zero, a resync leaves the ruby
        // button disabled.
        Wealth.Consume(WealthType.RUBIES, 100, TransactionType.ConvertRubiesToKeys);
        button.Sync(The.levelAbstract);
        Assert.False(button.RubyButton.isEnabled);
    }

    [Fact]
    public void StarsSendThePlayerToTheFirstLevelWithoutStars()
    {
        WinLevel(Campaign.Normal, 0);
        WinLevel(Campaign.Normal, 1);
        LevelRequirementsButtonStars button = Synced<LevelRequirementsButtonStars>(6);
        // The level is kept here because tapping the stars button loads another level and replaces
        // The.levelAbstract; the later Sync uses it to refresh the button for level 6.
        LevelConfigAbstract level = The.levelAbstract;
        Assert.Equal("6 of 10 stars", button.starPanelName.text);
        Assert.Equal("Collect 10 stars to open this level", button.starPanelDescr.text);
        Tap(button.StarsButton);
        // Levels 0 and 1 are won, so level 2 is the first without stars.
        Assert.Equal(2, The.levelAbstract.levelParameters.index);

        WinLevel(Campaign.Normal, 2);
        // The bonus campaign win also counts toward the total, which rises from 6 to 12.
        WinLevel(Campaign.Bonus, 0);
        button.Sync(level);
        Assert.Equal("12 of 10 stars: done!", button.starPanelName.text);
        Assert.True(Unlockable(button));
    }

    [Fact]
    public void WaitCountsDownAndOpensTheLevelAtZero()
    {
        LevelRequirementsButtonTime button = Synced<LevelRequirementsButtonTime>(8);
        Assert.Equal("01:00:00", button.timeCountdown.label.text);
        Assert.False(button.unlockButton.isEnabled);

        // Backdating the wait start by 3599 seconds under this level's key leaves 1 second of the
        // hour.
        Prefs.SetInt(PrefsKind.WaitStart, (int)Utils.GetUnixTime() - 3599, "Normal_8");
        button.Sync(The.levelAbstract);
        Assert.Equal("00:00:01", button.timeCountdown.label.text);
        // A real second passes on the clock, yet the button opens only after the engine also
        // advances: 0.5 s is not enough, 0.5 + 0.6 = 1.1 s is.
        Thread.Sleep(1100);
        Engine.Run(0.5f);
        Assert.False(Unlockable(button));
        Engine.Run(0.6f);
        Assert.Equal("00:00:00", button.timeCountdown.label.text);
        Assert.True(Unlockable(button));
    }

    [Fact]
    public void PremiumIsBoughtOnlyWhenThePurchaseIsPaid()
    {
        LevelRequirementsButtonVip button = Synced<LevelRequirementsButtonVip>(9);
        Tap(button.VipButton);
        // Without a paying store, the tap only requests the premium product, and the level stays
        // locked.
        Assert.Equal(new[] { "premium_account" }, Store.asked);
        button.Sync(The.levelAbstract);
        Assert.False(Unlockable(button));

        // Once the purchase is paid, the same tap unlocks the level and hides the premium button.
        Store.paying = true;
        Tap(button.VipButton);
        button.Sync(The.levelAbstract);
        Assert.True(Unlockable(button));
        Assert.False(button.VipButton.gameObject.activeSelf);
    }
}
