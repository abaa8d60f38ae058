/// <summary>
/// Interstitial provider that reports not ready in both branches of IsReady, never reports itself
/// as showing, and only initializes the base. If Show is still called, it logs an error and reports
/// failure to the callback.
/// </summary>
internal class HeyzapMediationInterstitial : AbstractAdsProvider
{
	public HeyzapMediationInterstitial() : base()
	{
	}

	public override void InitInternal(VideoAdEvent anEventConfig, string place)
	{
		base.InitInternal(anEventConfig, place);
	}

	public override bool IsReady(VideoAdsPlace place)
	{
		if (Wealth.IsPremiumAccount())
		{
			UnityEngine.Debug.Log("HeyzapMediationInterstitial not ready because of premium");
			return false;
		}
		return false;
	}

	public override bool IsShowing()
	{
		return false;
	}

	public override void Show(UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished)
	{
		UnityEngine.Debug.LogError("HeyzapMediationInterstitial called without Heyzap Feature!");
		onFinished.Invoke(false);
	}
}
