/// <summary>
/// The kinds of values the player keeps saved.
/// </summary>
public enum PrefsKind
{
    MailTutorialSeen,
    RubyTutorialSeen,
    Notifications,
    Wealth,
    Premium,
    Stars,
    Keys,
    Unlocked,
    WaitStart,
    LastGiftTime,
    LastFullscreenAd,
    AutoShare
}
