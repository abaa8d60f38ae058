using System;
using Services;

/// <summary>
/// Ads and cross-promotion offers. Ads are off for premium players; banner and fullscreen ads go through
/// UnityAdManager.
/// </summary>
public static class ZenmerexHelper
{
    public const int FullscreenAdInterval = 300;

    public static bool ShowAdsNow()
    {
        return !Wealth.IsPremiumAccount();
    }

    /// <summary>
    /// A fullscreen ad is due FullscreenAdInterval seconds after the last one.
    /// </summary>
    public static bool NeedShowFullscreenAd()
    {
        return ShowAdsNow() && Utils.GetUnixTime() - Prefs.GetInt(PrefsKind.LastFullscreenAd) >= FullscreenAdInterval;
    }

    /// <summary>
    /// Shows the fullscreen ad after delaySeconds of engine time, then runs onDone whether it showed or not.
    /// </summary>
    public static void ShowFullscreenAd(int delaySeconds, Action onDone)
    {
        Prefs.SetInt(PrefsKind.LastFullscreenAd, (int)Utils.GetUnixTime());
        UIUtils.SetTimeout(() => UnityAdManager.ShowAdWhenReady(VideoAdsPlace.Fullscreen, success => onDone()), delaySeconds * 1000, "FullscreenAd");
    }

    public static void CheckZenmerexOffers()
    {
        CrossPromotion.CheckOffers();
    }

    public static void ShowBanner()
    {
        UnityAdManager.ShowAdWhenReady(VideoAdsPlace.Banner, success => { });
    }
}
