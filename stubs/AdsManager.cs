// Stand-in for the ad service, which is not rebuilt here: no ad is shown; each call writes one
// line that names what the game asked for.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void HideAllAdsExclBanner() => Ask("hide all ads but the banner");
    public void ShowAdmobNative() => Ask("AdMob native");
    public void ShowAdmobInterstitial() => Ask("AdMob interstitial");
    public void ShowAppLovinInterstitial() => Ask("AppLovin interstitial");
    public void ShowUnityAds() => Ask("Unity Ads");
    public void ShowHeyzapInterstitial() => Ask("Heyzap interstitial");

    void Ask(string ad) => Console.WriteLine("ad asked: " + ad);
}
