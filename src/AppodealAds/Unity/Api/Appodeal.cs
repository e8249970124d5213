using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    /// <summary>
    /// The ad calls that the menus make, each handed on to the one client for this platform.
    /// </summary>
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 2;

        private static IAppodealAdsClient client;

        private static IAppodealAdsClient getInstance()
        {
            if (client == null)
            {
                client = AppodealAdsClientFactory.GetAppodealAdsClient();
            }
            return client;
        }

        public static bool isLoaded(int adTypes)
        {
            return getInstance().isLoaded(adTypes);
        }

        /// <summary>
        /// Returns whether an ad was shown.
        /// </summary>
        public static bool show(int adTypes)
        {
            return getInstance().show(adTypes);
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            getInstance().setRewardedVideoCallbacks(listener);
        }
    }
}
