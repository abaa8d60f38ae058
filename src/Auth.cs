using Services;

/// <summary>
/// The player's sign-in with the partner network, and when gifts may be sent.
/// </summary>
public static class Auth
{
    public const int GiftWaitSeconds = 3600;

    /// <summary>
    /// The signed-in uid, or this device's id.
    /// </summary>
    public static string GetClientUid()
    {
        return IsAuthorized() ? SignIn.uid : CommonScript.deviceId;
    }

    public static bool IsAuthorized()
    {
        return SignIn.uid != null;
    }

    public static bool CanLogin()
    {
        PartnerConfig partner = The.partnerSetup.currentPartnerConfig;
        return !IsAuthorized() && (partner.canLoginWithFb || partner.canLoginWithGoogle || partner.canLoginWithKakao);
    }

    public static void Login(System.Action onLoggedIn)
    {
        SignIn.Login(The.partnerSetup.currentPartnerConfig.partner.ToString(), CommonScript.deviceId);
        if (onLoggedIn != null) onLoggedIn();
    }

    public static bool CanGiftsBeSentInGeneral()
    {
        return IsAuthorized();
    }

    public static bool CanGiftsBeSentNow()
    {
        return Friends.CanRequest(GiftType.LIFE);
    }
}
