/// <summary>
/// Resources whose listeners are notified; Mail after a mailbox item is accepted.
/// </summary>
public enum ResourceType
{
    Mail
}
