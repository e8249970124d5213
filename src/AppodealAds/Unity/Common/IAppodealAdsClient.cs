namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// The calls that Appodeal hands on to the platform's ad client.
    /// </summary>
    public interface IAppodealAdsClient
    {
        bool isLoaded(int adTypes);
        bool show(int adTypes);
        void setRewardedVideoCallbacks(IRewardedVideoAdListener listener);
    }
}
