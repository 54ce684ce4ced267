using GoogleMobileAds.Api;

public class MyAdvertisement
{
    public static InterstitialAd interstitial;
    static string adUnitId = "";
    /// <summary>
    /// Shows the full-screen ad when one is loaded, then asks for the next one.
    /// </summary>
    public static void ShowFullNormal()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
