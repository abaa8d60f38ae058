// Stand-in for the Kakao payment service's messaging state.
public static class KakaoPaymentServiceUnity
{
    static bool messagesEnabled = true;

    public static event System.Action onChangeBlockedMessagesState;

    public static bool MessagesEnabledByKakao() => messagesEnabled;

    public static void ToggleMessagesEnabled()
    {
        messagesEnabled = !messagesEnabled;
        onChangeBlockedMessagesState?.Invoke();
    }
}
