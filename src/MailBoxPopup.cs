using System.Collections.Generic;

/// <summary>
/// The mailbox. Accepting a row takes its item: removes it, grants what it carries and answers a request.
/// </summary>
public class MailBoxPopup : IngamePopup
{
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
