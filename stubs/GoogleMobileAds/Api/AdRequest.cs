// Plain stand-in for the Google Mobile Ads plugin's AdRequest: the plugin is not served here, and no member of it is called.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
