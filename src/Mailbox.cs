/*
 * The player's mailbox items; removal drops the first matching entry, if any.
 */
using System.Collections.Generic;

public class Mailbox
{
    public List<MailboxItem> items = new List<MailboxItem>();

    public void RemoveByMailboxItem(MailboxItem item)
    {
        items.Remove(item);
    }
}
