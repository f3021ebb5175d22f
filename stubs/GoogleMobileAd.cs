// Stand-in for the GoogleMobileAd ad plug-in: no ad network here; an interstitial show is only recorded.
public static class GoogleMobileAd {
	// False: no ad is ever loaded here; only a test sets it.
	public static bool IsInterstitialReady;

	public static void ShowInterstitialAd () { UnityEngine.Engine.log.Add ("ad"); }
}
