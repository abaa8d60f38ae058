/*
 * Tests the popups opened through their static ShowPopup calls: settings, promo code, VIP, spell
 * shop, mission and gift sending. Several check the fallback each one shows when its own prefab
 * has been removed or the player may not use it yet.
 */
using System.Linq;
using Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PopupTests : SceneTest
{
    [Fact]
    public void SettingsShowVersionNotificationsAndMessages()
    {
        // 1 turns notifications on, so the toggle starts on; switching it off writes back through
        // GlobalLogic.
        GlobalLogic.SetEnableNotifications(1);
        SettingsPopup.ShowPopup();
        SettingsPopup popup = Shown<SettingsPopup>();
        Assert.Equal("Version 1.4", popup.currentVersion.text);
        Assert.True(popup.pushNotificationToggle.value);
        popup.pushNotificationToggle.value = false;
        Assert.False(GlobalLogic.NotificationsEnabled());

        bool messages = KakaoPaymentServiceUnity.MessagesEnabledByKakao();
        // The messages toggle mirrors the Kakao setting, and tapping the button flips both.
        Assert.Equal(messages, popup.recieveMessagesToggle.value);
        Tap(popup.recieveMessagesButton);
        Assert.Equal(!messages, popup.recieveMessagesToggle.value);
        Assert.Equal(!messages, KakaoPaymentServiceUnity.MessagesEnabledByKakao());

        Tap(popup.contactUsButton);
        Assert.NotNull(Shown<ReportBugPopup>());
    }

    [Fact]
    public void SettingsQuitOrRestartLoseTheLevel()
    {
        // Index 3 is shown as Level 4.
        The.scenesLogic.LoadLevel(Campaign.Normal, 3);
        SettingsPopup.ShowPopup();
        SettingsPopup popup = Shown<SettingsPopup>();
        popup.QuitGame();
        Assert.Equal("Level 4", Shown<QuitMissionPopup>().levelName.text);

        popup.QuitToMainMenu();
        // Leaving for the menu needs the confirmation, then loses the level as ManualLost and goes
        // to Menu once the lose popup closes.
        Tap(Shown<ConfirmPopup>().ConfirmButton);
        Assert.Contains("Levels/4/ManualLost/0", Analytics.events);
        Tap(Shown<LoseLevelPopup>().CloseButton);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        // Restart closes the settings and, after the lose popup, reloads the same level index.
        popup.RestartGame();
        Assert.Null(Shown<SettingsPopup>());
        Tap(Shown<LoseLevelPopup>().CloseButton);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Equal(3, The.levelAbstract.levelParameters.index);
    }

    [Fact]
    public void SettingsFallBackToMenuSettingsThenTheLanguagePicker()
    {
        // Without a SettingsPopup prefab the menu settings open; without that too, the language
        // picker.
        Remove<SettingsPopup>();
        SettingsPopup.ShowPopup();
        Assert.NotNull(Shown<MenuSettingsPopup>());
        Remove<MenuSettingsPopup>();
        SettingsPopup.ShowPopup();
        Assert.NotNull(Shown<LanguagePickerPopup>());
    }

    [Fact]
    public void PromoCodeIsSentAndConfirmed()
    {
        bool acted = false;
        PromoCodePopup.ShowPopup("Enter code", "More", () => acted = true);
        PromoCodePopup popup = Shown<PromoCodePopup>();
        // An empty code is not sent and the popup stays open.
        Tap(popup.SubmitButton);
        Assert.Empty(GameServer.promoCodes);
        Assert.NotNull(Shown<PromoCodePopup>());

        popup.PromoCodeInput.value = "FREE100";
        Tap(popup.SubmitButton);
        Assert.Equal(new[] { "FREE100" }, GameServer.promoCodes);
        Assert.Null(Shown<PromoCodePopup>());
        Assert.Equal("Your promo code was sent.", Shown<ConfirmPopup>().Header.text);

        // The earlier popup reference still shows the new label, so the same popup object is
        // reused between showings.
        PromoCodePopup.ShowPopup("Enter code", "More", () => acted = true);
        Assert.Equal("More", popup.ConfirmLabel.text);
        Tap(popup.ConfirmButton);
        Assert.True(acted);
        Assert.Null(Shown<PromoCodePopup>());
    }

    [Fact]
    public void PromoCodeSecondButtonHidesOrFallsBackToConfirm()
    {
        // A null second-button text hides the confirm button.
        PromoCodePopup.ShowPopup("Enter code", null, () => { });
        Assert.False(Shown<PromoCodePopup>().ConfirmButton.gameObject.activeSelf);

        Remove<PromoCodePopup>();
        // Without a PromoCodePopup prefab, a ConfirmPopup shows the same header and button text.
        PromoCodePopup.ShowPopup("Enter code", "More", () => { });
        ConfirmPopup confirm = Shown<ConfirmPopup>();
        Assert.Equal("Enter code", confirm.Header.text);
        Assert.Equal("More", confirm.ConfirmLabel.text);
        Assert.True(confirm.ConfirmButton.gameObject.activeSelf);
    }

    [Fact]
    public void VipBuysPremiumOnlyWhenThePurchaseIsPaid()
    {
        // The shipped config has VIP_ENABLED, so the popup exists; with the flags cleared it does
        // not.
        Assert.True(VipPopup.PopupExists());
        VipPopup.ShowPopup();
        Engine.Run(0);
        Tap(Shown<VipPopup>().buyVipButton.GetComponent<UIButton>());
        // The store was asked for premium_account, but without paying nothing is granted and the
        // popup stays.
        Assert.Equal(new[] { "premium_account" }, Store.asked);
        Assert.False(Wealth.IsPremiumAccount());
        Assert.NotNull(Shown<VipPopup>());

        The.config.flags.Clear();
        The.config.Reset();
        Assert.False(VipPopup.PopupExists());
    }

    [Fact]
    public void SpellShopListsTheAvailableSpells()
    {
        SpellShopPopup.ShowPopup(SpellKind.Freeze);
        BuySpellList list = Shown<SpellShopPopup>().buySpellList;
        UIButton[] spells = list.grid.GetComponentsInChildren<UIButton>();
        // Asked for Freeze, the shop lists only Lightning.
        Assert.Equal(new[] { "Lightning" }, spells.Select(s => s.name));
        Tap(spells[0]);
        Assert.Equal(SpellKind.Lightning, Shown<BuySpellPopup>().spellKind);
        Assert.Null(Shown<SpellShopPopup>());

        Remove<SpellShopPopup>();
        // Without the shop prefab, the buy popup opens straight away for the spell asked for.
        SpellShopPopup.ShowPopup(SpellKind.Freeze);
        Assert.Equal("Freeze", Shown<BuySpellPopup>().spellName.text);
    }

    [Fact]
    public void MissionShowsTheLevelAndClosesItself()
    {
        // The popup closes between 1.9 and 2.1 seconds, so 2000 is in milliseconds.
        PrefabOf<MissionTutorialPopup>().closeTimeout = 2000;
        The.scenesLogic.LoadLevel(Campaign.Normal, 4);
        bool closed = false;
        MissionTutorialPopup.ShowPopup(The.levelAbstract, () => closed = true);
        MissionTutorialPopup popup = Shown<MissionTutorialPopup>();
        // Index 4 is shown as Level 5, with the number and the word in separate labels.
        Assert.Equal("Level 5", popup.levelName.text);
        Assert.Equal("5", popup.LevelNumber.text);
        Assert.Equal("Level ", popup.LevelText.text);
        Assert.Equal("StarEmpty", popup.starsWidget.star1.spriteName);
        Engine.Run(1.9f);
        Assert.False(closed);
        Engine.Run(0.2f);
        Assert.True(closed);
        Assert.Null(Shown<MissionTutorialPopup>());
    }

    [Fact]
    public void MissionNamesBonusLevelsClosesSoonerForBotsAndWaitsForWinOrLoss()
    {
        PrefabOf<MissionTutorialPopup>().closeTimeout = 2000;
        // With the bot flag the popup is gone within 0.9 s instead of 2 s.
        GlobalSetup.bot = true;
        The.scenesLogic.LoadLevel(Campaign.Bonus, 0);
        MissionTutorialPopup.ShowPopup(The.levelAbstract);
        Assert.Equal("Bonus level", Shown<MissionTutorialPopup>().levelName.text);
        Engine.Run(0.9f);
        Assert.Null(Shown<MissionTutorialPopup>());

        LoseLevelPopup.ShowPopup(LostCondition.ManualLost);
        bool closed = false;
        MissionTutorialPopup.ShowPopup(The.levelAbstract, () => closed = true);
        // While the lose popup is open the mission popup does not show and its callback is not
        // called.
        Assert.Null(Shown<MissionTutorialPopup>());
        Assert.False(closed);
    }

    [Fact]
    public void SendGiftGoesToTheFriendThenWaits()
    {
        // Before sign-in an empty friend gets the invite popup instead.
        SendGiftPopup.ShowPopup(new FriendInfo());
        Assert.NotNull(Shown<GiftNotSentInvitePopup>());

        SignInWithFriends();
        SendGiftPopup.ShowPopup(Friends.GetFriendInfo("f1"));
        SendGiftPopup popup = Shown<SendGiftPopup>();
        Assert.Equal("Ann", popup.FriendNameLabel.text);
        Assert.NotNull(popup.PhotoTexture.mainTexture);
        Engine.Run(0);
        Tap(popup.SendGiftButton);
        // The gift goes from the player's uid to f1 as a life.
        Assert.Equal((Auth.GetClientUid(), "f1", "LIFE"), GameServer.gifts.Single());
        Assert.Null(Shown<SendGiftPopup>());

        SendGiftPopup.ShowPopup(Friends.GetFriendInfo("f2"));
        // Once a gift has been sent, the next friend gets the timer popup instead.
        Assert.NotNull(Shown<GiftNotSentTimerPopup>());
    }

    [Fact]
    public void SendGiftToNobodyShowsTheUnknownUser()
    {
        SignInWithFriends();
        SendGiftPopup.ShowPopup(null);
        Assert.Equal("Unknown player", Shown<SendGiftPopup>().FriendNameLabel.text);
    }

    [Fact]
    public void SendMassGiftListsFriendsAndSendsToAll()
    {
        SendMassGiftPopup.ShowPopup();
        Assert.NotNull(Shown<GiftNotSentInvitePopup>());

        SignInWithFriends();
        SendMassGiftPopup.ShowPopup();
        SendMassGiftPopup popup = Shown<SendMassGiftPopup>();
        Assert.Equal(new[] { "Ann", "Bob" }, popup.grid.GetComponentsInChildren<FriendButton>().Select(f => f.friendInfo.name));
        Tap(popup.SendButton);
        // Send gives a life to each listed friend in list order.
        Assert.Equal(new[] { "f1", "f2" }, GameServer.gifts.Select(g => g.to));
        Assert.Null(Shown<SendMassGiftPopup>());

        SendMassGiftPopup.ShowPopup();
        Assert.NotNull(Shown<GiftNotSentTimerPopup>());
    }
}
