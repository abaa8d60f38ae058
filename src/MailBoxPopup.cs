using System.Collections.Generic;

/// <summary>
/// The mailbox: a row for each item. Accepting a row takes its item: removes it, grants what it carries and
/// answers a request.
/// </summary>
public class MailBoxPopup : IngamePopup
{
    public MailBoxButton rowPrefab;
    public int padding = 80;

    readonly List<MailBoxButton> rows = new List<MailBoxButton>();

    /// <summary>
    /// Shows a row for each item in the mailbox, in place of the rows shown before.
    /// </summary>
    public static void ShowPopup(System.Action onClose = null)
    {
        MailBoxPopup popup = Preloaded<MailBoxPopup>(onClose);
        foreach (MailBoxButton row in popup.rows) Destroy(row.gameObject);
        popup.rows.Clear();
        List<MailboxItem> items = The.progress.mailbox.items;
        for (int i = 0; i < items.Count; i++)
        {
            MailBoxButton row = NGUITools.AddChild(popup.gameObject, popup.rowPrefab.gameObject).GetComponent<MailBoxButton>();
            row.SetItem(items[i]);
            row.SetPosition(i, popup.padding);
            row.popup = popup;
            popup.rows.Add(row);
        }
        popup.StartAnimation();
    }

    public void AcceptSingle(MailBoxButton button)
    {
        MailboxItem item = button.GetMailboxItem();
        NGUITools.SetActive(button.gameObject, false);
        The.progress.mailbox.RemoveByMailboxItem(item);
        switch (item.type)
        {
            case GiftType.LIFE:
                Wealth.Add(WealthType.LIVES, 1);
                break;
            case GiftType.MESSAGE:
                foreach (BonusItem bonusItem in item.items)
                {
                    WealthType wealthType;
                    if (System.Enum.TryParse(bonusItem.type, out wealthType)) Wealth.Add(wealthType, bonusItem.amount);
                }
                break;
            case GiftType.GIFT:
            case GiftType.UNLOCK:
                // A life request is answered with a life, a key request with a key.
                FriendInfo sender = Friends.GetFriendInfo(item.senderUid) ?? new FriendInfo { uid = item.senderUid };
                Friends.SendGifts(new List<FriendInfo> { sender }, null, item.type == GiftType.GIFT ? GiftType.LIFE : GiftType.UNLOCK);
                break;
        }
        GuiBase.UpdateResourceListeners(ResourceType.Mail, item.type + " accepted");
    }
}
