/// <summary>
/// The place an ad provider is prepared for.
/// </summary>
public class VideoAdEvent
{
    public VideoAdsPlace place;

    public VideoAdEvent(VideoAdsPlace place)
    {
        this.place = place;
    }
}
