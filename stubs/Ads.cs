// Stand-ins for the ad services the game calls: Unity Ads' video, Chartboost's interstitials and
// the AppLovin client of Google Mobile Ads' mediation. Nothing is shown; what would be is printed.
using UnityEngine;

public class UnityAdsManager
{
    public static readonly UnityAdsManager instance = new UnityAdsManager();
    public void ShowVideoAd() { Debug.Log("[ad] video"); }
}

public class ShowCharboostMethods
{
    public static readonly ShowCharboostMethods instance = new ShowCharboostMethods();
    public void showCharboostInterstitial(string location) { Debug.Log("[ad] interstitial " + location); }
}

namespace GoogleMobileAds.Common.Mediation.AppLovin
{
    public interface IAppLovinClient { }
}

namespace GoogleMobileAds.Android.Mediation.AppLovin
{
    public class AppLovinClient : GoogleMobileAds.Common.Mediation.AppLovin.IAppLovinClient
    {
        public static AppLovinClient Instance { get; } = new AppLovinClient();
    }
}
