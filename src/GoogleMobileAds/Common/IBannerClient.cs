/*
 * Declares platform-side ad contracts. IAdListener receives ad lifecycle events, with a message
 * only when loading fails. IGoogleMobileAdsBannerClient creates, loads, shows, hides and destroys
 * one banner.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IAdListener
    {
        // dispatcher

        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }

    interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
