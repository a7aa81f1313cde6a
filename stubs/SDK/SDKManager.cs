// Stand-in for the ads SDK: shows no ad, writes a line.
public class SDKManager
{
    private static SDKManager instance = new SDKManager();

    public enum InterstitialAdsType
    {
        InterstitialHouseAd
    }

    public static SDKManager Instance()
    {
        return instance;
    }

    public void ShowInterstitialAds(InterstitialAdsType type)
    {
        UnityEngine.Debug.Log("Ad " + type + " (none shown)");
    }
}
