/// <summary>
/// The places an ad is shown for; ZenmerexHelper passes Banner and Fullscreen to UnityAdManager.
/// </summary>
public enum VideoAdsPlace
{
    Banner,
    WinLevelAuto,
    Fullscreen
}
