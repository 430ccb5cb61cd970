/*
 * Event data that hands a custom native template ad to subscribers.
 */
namespace GoogleMobileAds.Api
{
    using System;

    /**
     * \brief Event args passed
     */
    public class CustomNativeEventArgs: EventArgs
    {

        public CustomNativeTemplateAd nativeAd { get; set; }
    }


}
