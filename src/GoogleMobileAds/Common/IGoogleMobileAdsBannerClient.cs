using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// Google Mobile Ads banner client interface.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient {
        /// <summary>
        /// Create must precede LoadAd, Show or Hide on the same client.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
