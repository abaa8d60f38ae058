/// <summary>
/// The player's progress; here the mailbox that the mailbox popup reads.
/// </summary>
public class Progress
{
    public Mailbox mailbox = new Mailbox();
}
