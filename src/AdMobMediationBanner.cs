/*
 * Manages a smart banner at the top of the screen. InitInternal creates the banner, loads it and
 * hides it at once. Show makes the loaded banner visible and reports success straight away.
 * Premium accounts are reported as not ready.
 */
using GoogleMobileAds.Api;

internal class AdMobMediationBanner : AbstractAdsProvider
{
	GoogleMobileAds.Api.BannerView bannerAd;

	public AdMobMediationBanner() : base()
	{
	}

	public override void InitInternal(VideoAdEvent anEventConfig, string place)
	{
		base.InitInternal(anEventConfig, place);
		bannerAd = new BannerView(The.config.bannerUnitId, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerAd.LoadAd(request);
		bannerAd.Hide();
	}

	public override void Hide()
	{
		// bannerAd is created only in InitInternal, so that must run before Hide or Show.
		bannerAd.Hide();
	}

	public override bool IsReady(VideoAdsPlace place)
	{
		if (Wealth.IsPremiumAccount())
		{
			UnityEngine.Debug.Log("AdMobMediationInterstitial not ready because of premium");
			return false;
		}
		return true;
	}

	public override bool IsShowing()
	{
		return false;
	}

	public override void Show(UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished)
	{
		bannerAd.Show();
		// Success is reported as soon as the view is made visible, without waiting for any load
		// result.
		onFinished.Invoke(true);
	}
}
