using System.Collections.Generic;
using System.Linq;
using Services;
using UnityEngine;
using Xunit;

public class MailboxTests : SceneTest
{
    readonly MailBoxButton row;

    public MailboxTests()
    {
        SignInWithFriends();
        row = Object.Instantiate(Prefab.Blank<MailBoxButton>());
        new GameObject("amount").AddComponent<UILabel>().transform.SetParent(row.smallButton.transform);
    }

    MailboxItem Item(GiftType type, string senderUid)
    {
        MailboxItem item = new MailboxItem { id = "m" + type, type = type, senderUid = senderUid, sender = "Team", message = "Hi" };
        The.progress.mailbox.items.Add(item);
        row.SetItem(item);
        return item;
    }

    [Fact]
    public void RowShowsTheSenderAndWhatTheItemIs()
    {
        Item(GiftType.LIFE, "f1");
        Assert.Equal("Ann", row.friendButton.nameLabel.text);
        Assert.Equal("Ann sent you a life", row.message.text);
        Assert.Equal("+1", row.count.text);
        Assert.Equal("icon_life", row.icon.spriteName);

        Item(GiftType.UNLOCK, "stranger");
        Assert.Equal("Unknown player asks you for a key", row.message.text);
        Item(GiftType.GIFT, Auth.GetClientUid());
        Assert.Equal("Team asks you for a life", row.message.text);

        MailboxItem message = new MailboxItem { type = GiftType.MESSAGE, sender = "Team", message = "Enjoy" };
        message.items.Add(new BonusItem { type = "RUBIES", amount = 5 });
        message.items.Add(new BonusItem { type = "BOGUS", amount = 1 });
        row.SetItem(message);
        Assert.Equal("Team: Enjoy", row.message.text);
        UISprite bonus = row.smallPanel.GetComponentsInChildren<UISprite>().Single();
        Assert.Equal("icon_rubies", bonus.spriteName);
        Assert.Equal("+5", bonus.GetComponentsInChildren<UILabel>()[0].text);
        Assert.False(row.icon.gameObject.activeSelf);

        List<MailboxItem> requests = new List<MailboxItem>();
        MailBoxButton.OnButtonEventHandler handler = (button, item, friend) => requests.Add(item);
        MailBoxButton.OnItemRequest += handler;
        MailboxItem request = Item(GiftType.ITEM_REQUEST, "f2");
        MailBoxButton.OnItemRequest -= handler;
        Assert.Equal(new[] { request }, requests);
        row.SetItem(null);

        row.SetPosition(2, 80);
        Assert.Equal(-160f, row.transform.localPosition.y);
    }

    [Fact]
    public void DeclineRemovesTheItemAndRejectsRequests()
    {
        List<string> told = new List<string>();
        System.Action<ResourceType, string> listener = (type, reason) => told.Add(reason);
        GuiBase.resourceListeners += listener;
        Item(GiftType.UNLOCK, "f1");
        Tap(row.close);
        Item(GiftType.LIFE, "f2");
        Tap(row.close);
        Item(GiftType.LIFE, "stranger");
        Tap(row.close);
        GuiBase.resourceListeners -= listener;
        Assert.Equal(new[] { ("f1", "mUNLOCK"), ("stranger", "mLIFE") }, GameServer.rejections);
        Assert.Equal(new[] { "UNLOCK rejected", "LIFE rejected", "LIFE rejected" }, told);
        Assert.Empty(The.progress.mailbox.items);
        Assert.False(row.gameObject.activeSelf);
    }

    [Fact]
    public void AcceptTakesTheItemGrantsItAndAnswersRequests()
    {
        Item(GiftType.LIFE, "f1");
        row.AcceptSingle();
        Assert.Equal(0, Wealth.Get(WealthType.LIVES));

        row.acceptOnClick = true;
        row.AcceptSingle();
        Assert.Equal(1, Wealth.Get(WealthType.LIVES));
        MailboxItem message = Item(GiftType.MESSAGE, null);
        message.items.Add(new BonusItem { type = "RUBIES", amount = 5 });
        row.AcceptSingle();
        Assert.Equal(5, Wealth.Get(WealthType.RUBIES));
        Item(GiftType.GIFT, "f2");
        row.AcceptSingle();
        Assert.Equal(("f2", "LIFE"), (GameServer.gifts.Single().to, GameServer.gifts.Single().kind));
        Assert.Empty(The.progress.mailbox.items);
        Assert.False(row.gameObject.activeSelf);
    }
}
