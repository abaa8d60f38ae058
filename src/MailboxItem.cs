using System.Collections.Generic;

/// <summary>
/// A gift, request or message in the player's mailbox.
/// </summary>
public class MailboxItem
{
    public string id;
    public GiftType type;
    public string senderUid;
    public string sender;
    public string message;
    public List<BonusItem> items = new List<BonusItem>();
    /// <summary>
    /// Unix seconds after which the item is expired; 0 never expires.
    /// </summary>
    public long expiresAt;

    public bool Expired()
    {
        return expiresAt != 0 && Utils.GetUnixTime() > expiresAt;
    }
}
