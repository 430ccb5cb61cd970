// Replacement for the Google Mobile Ads type CustomNativeTemplateAd: an empty type, only named by CustomNativeEventArgs.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd
	{
	}
}
