using System.Collections.Generic;

/// <summary>
/// The project's ad providers by place. A place is served by its first ready provider.
/// </summary>
public class UnityAdManager
{
    internal static UnityAdManager instance;
    internal readonly Dictionary<VideoAdsPlace, List<AbstractAdsProvider>> providers = new Dictionary<VideoAdsPlace, List<AbstractAdsProvider>>();

    UnityAdManager()
    {
        Add(new AdMobMediationBanner(), VideoAdsPlace.Banner);
        Add(new HeyzapMediationBanner(), VideoAdsPlace.Banner);
        Add(new HeyzapMediationInterstitial(), VideoAdsPlace.WinLevelAuto, VideoAdsPlace.Fullscreen);
    }

    void Add(AbstractAdsProvider provider, params VideoAdsPlace[] places)
    {
        foreach (VideoAdsPlace place in places)
        {
            provider.InitInternal(new VideoAdEvent(place), place.ToString());
            if (!providers.ContainsKey(place)) providers[place] = new List<AbstractAdsProvider>();
            providers[place].Add(provider);
        }
    }

    /// <summary>
    /// Shows the place's first ready provider; onFinished is told false when none is ready.
    /// </summary>
    public static void ShowAdWhenReady(VideoAdsPlace place, OnAdFinished onFinished)
    {
        if (instance == null) instance = new UnityAdManager();
        AbstractAdsProvider provider = instance.providers[place].Find(p => p.IsReady(place));
        if (provider == null) onFinished(false);
        else provider.Show(instance, place, onFinished);
    }
}
