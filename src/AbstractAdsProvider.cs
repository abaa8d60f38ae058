/// <summary>
/// An ad network; InitInternal prepares it for one of its places.
/// </summary>
public abstract class AbstractAdsProvider
{
    protected VideoAdEvent eventConfig;

    public virtual void InitInternal(VideoAdEvent anEventConfig, string place)
    {
        eventConfig = anEventConfig;
    }

    public abstract bool IsReady(VideoAdsPlace place);
    public abstract bool IsShowing();
    public abstract void Show(UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished);
    public virtual void Hide()
    {
    }
}
