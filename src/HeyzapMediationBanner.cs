/// <summary>
/// Banner provider whose initialization only runs the base setup. It reports ready for every
/// account that is not premium, never reports itself as showing, and does nothing when asked to
/// show or hide.
/// </summary>
internal class HeyzapMediationBanner : AbstractAdsProvider
{
	public HeyzapMediationBanner() : base()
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
			UnityEngine.Debug.Log("HeyzapMediationBanner not ready because of premium");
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
	}

	public override void Hide()
	{
	}
}
