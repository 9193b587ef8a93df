/*
 * Returns the shared AppLovin client through a static method; the public constructor does nothing,
 * so no factory instance is needed to get the client.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.Common.Mediation.AppLovin;
using GoogleMobileAds.Android.Mediation.AppLovin;

namespace GoogleMobileAds.Mediation
{
    /// <summary>
    /// Provides instances of AppLovin clients for each platform.
    /// </summary>
    public class AppLovinClientFactory
    {
        public AppLovinClientFactory()
        {
        }

        public static IAppLovinClient AppLovinInstance()
        {
            return AppLovinClient.Instance;
        }
    }
}
