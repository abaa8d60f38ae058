// Stand-in for the Google Mobile Ads SDK: a banner that keeps its loaded and shown state.
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public readonly string adUnitId;
        public bool loaded;
        public bool shown;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>A loaded banner shows itself, as the SDK's does.</summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            shown = true;
        }

        public void Show() => shown = true;
        public void Hide() => shown = false;
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}
