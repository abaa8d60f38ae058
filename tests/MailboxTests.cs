/*
 * Tests the mailbox popup's rows: how each item kind is shown, declining, and accepting. Each test
 * signs in with friends f1 (Ann) and f2 (Bob), swaps in a blank row prefab, adds items to the
 * player's mailbox and reopens the popup to read its rows.
 */
using System.Collections.Generic;
using System.Linq;
using Services;
using UnityEngine;
using Xunit;

public class MailboxTests : SceneTest
{
    /// <summary>
    /// The popup prefab's row is destroyed and replaced by a blank MailBoxButton with an amount
    /// label under its small button; xUnit builds a new instance per test, so each test starts this
    /// way.
    /// </summary>
    public MailboxTests()
    {
        SignInWithFriends();
        MailBoxButton row = Prefab.Blank<MailBoxButton>();
        new GameObject("amount").AddComponent<UILabel>().transform.SetParent(row.smallButton.transform);
        Object.Destroy(PrefabOf<MailBoxPopup>().rowPrefab.gameObject);
        PrefabOf<MailBoxPopup>().rowPrefab = row;
    }

    static MailboxItem Item(GiftType type, string senderUid)
    {
        // The id is "m" plus the type name, such as mLIFE, which is what the server rejections
        // record.
        MailboxItem item = new MailboxItem { id = "m" + type, type = type, senderUid = senderUid, sender = "Team", message = "Hi" };
        The.progress.mailbox.items.Add(item);
        return item;
    }

    /// <summary>
    /// Shows the mailbox; its rows, hidden ones included.
    /// </summary>
    static MailBoxButton[] Rows()
    {
        // The popup is shown again on each call; true includes rows that are inactive.
        MailBoxPopup.ShowPopup();
        return Shown<MailBoxPopup>().GetComponentsInChildren<MailBoxButton>(true);
    }

    [Fact]
    public void RowsShowTheSenderAndWhatTheItemIs()
    {
        Item(GiftType.LIFE, "f1");
        Item(GiftType.UNLOCK, "stranger");
        Item(GiftType.GIFT, Auth.GetClientUid());
        MailboxItem message = Item(GiftType.MESSAGE, null);
        message.items.Add(new BonusItem { type = "RUBIES", amount = 5 });
        message.items.Add(new BonusItem { type = "BOGUS", amount = 1 });
        MailboxItem request = Item(GiftType.ITEM_REQUEST, "f2");
        List<MailboxItem> requests = new List<MailboxItem>();
        MailBoxButton.OnButtonEventHandler handler = (button, item, friend) => requests.Add(item);
        MailBoxButton.OnItemRequest += handler;
        MailBoxButton[] rows = Rows();
        MailBoxButton.OnItemRequest -= handler;

        // A sender outside the friends reads as Unknown player, the player's own uid shows the
        // item's sender name, and the item request row's message is empty.
        Assert.Equal(new[] { "Ann sent you a life", "Unknown player asks you for a key", "Team asks you for a life", "Team: Hi", "" }, rows.Select(r => r.message.text));
        Assert.Equal("Ann", rows[0].friendButton.nameLabel.text);
        Assert.Equal("+1", rows[0].count.text);
        Assert.Equal("icon_life", rows[0].icon.spriteName);
        // Of the two bonus items only RUBIES gets a sprite; the unknown BOGUS type adds none.
        UISprite bonus = rows[3].smallPanel.GetComponentsInChildren<UISprite>().Single();
        Assert.Equal("icon_rubies", bonus.spriteName);
        Assert.Equal("+5", bonus.GetComponentsInChildren<UILabel>()[0].text);
        Assert.False(rows[3].icon.gameObject.activeSelf);
        // Opening the popup raised OnItemRequest for the request row alone.
        Assert.Equal(new[] { request }, requests);
        // Rows step 80 down: the fifth row sits at 4 × -80 = -320.
        Assert.Equal(-320f, rows[4].transform.localPosition.y);
        // A null item must not throw.
        rows[4].SetItem(null);
    }

    [Fact]
    public void DeclineRemovesTheItemAndRejectsRequests()
    {
        List<string> told = new List<string>();
        System.Action<ResourceType, string> listener = (type, reason) => told.Add(reason);
        GuiBase.resourceListeners += listener;
        Item(GiftType.UNLOCK, "f1");
        Item(GiftType.LIFE, "f2");
        Item(GiftType.LIFE, "stranger");
        MailBoxButton[] rows = Rows();
        foreach (MailBoxButton row in rows) Tap(row.close);
        GuiBase.resourceListeners -= listener;
        // Only the UNLOCK from f1 and the LIFE from the stranger are rejected on the server, yet
        // every decline tells the resource listeners.
        Assert.Equal(new[] { ("f1", "mUNLOCK"), ("stranger", "mLIFE") }, GameServer.rejections);
        Assert.Equal(new[] { "UNLOCK rejected", "LIFE rejected", "LIFE rejected" }, told);
        Assert.Empty(The.progress.mailbox.items);
        Assert.False(rows[0].gameObject.activeSelf);
    }

    [Fact]
    public void AcceptTakesTheItemGrantsItAndAnswersRequests()
    {
        Item(GiftType.LIFE, "f1");
        Item(GiftType.GIFT, "f2");
        MailBoxButton[] rows = Rows();
        Assert.Equal(new[] { "Ann", "Bob" }, rows.Select(r => r.friendButton.nameLabel.text));
        Assert.Equal(new[] { 0f, -80f }, rows.Select(r => r.transform.localPosition.y));
        // Without acceptOnClick on the row prefab, AcceptSingle takes nothing.
        rows[0].AcceptSingle();
        Assert.Equal(2, The.progress.mailbox.items.Count);

        // The flag is set on the prefab, so only rows built after it accept.
        PrefabOf<MailBoxPopup>().rowPrefab.acceptOnClick = true;
        rows = Rows();
        rows[0].AcceptSingle();
        Assert.Equal(1, Wealth.Get(WealthType.LIVES));
        Assert.Single(The.progress.mailbox.items);
        Assert.False(rows[0].gameObject.activeSelf);
        rows = Rows();
        Assert.Equal("Bob", rows.Single().friendButton.nameLabel.text);
        rows[0].AcceptSingle();
        // Accepting Bob's GIFT sends a life back to f2.
        Assert.Equal(("f2", "LIFE"), (GameServer.gifts.Single().to, GameServer.gifts.Single().kind));

        Item(GiftType.MESSAGE, null).items.Add(new BonusItem { type = "RUBIES", amount = 5 });
        Rows().Single().AcceptSingle();
        // A message's bonus items are granted when it is accepted.
        Assert.Equal(5, Wealth.Get(WealthType.RUBIES));
        Assert.Empty(The.progress.mailbox.items);
    }
}
