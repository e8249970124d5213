// Stand-in for the ad service, which cannot be reached here: there is no ad network. Every ad type
// counts as loaded while the network is reachable, unless a test sets nothingLoaded; nothing is
// displayed.
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Android
{
    public class AndroidAppodealClient : IAppodealAdsClient
    {
        /// <summary>
        /// False unless a test sets it.
        /// </summary>
        public static bool nothingLoaded;

        private IRewardedVideoAdListener rewardedVideoListener;

        public bool isLoaded(int adTypes)
        {
            return !nothingLoaded && Application.internetReachability != NetworkReachability.NotReachable;
        }

        public bool show(int adTypes)
        {
            if (!isLoaded(adTypes))
            {
                return false;
            }
            if (adTypes == Appodeal.REWARDED_VIDEO)
            {
                rewardedVideoListener?.onRewardedVideoShown();
            }
            return true;
        }

        public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
            if (isLoaded(Appodeal.REWARDED_VIDEO))
            {
                listener.onRewardedVideoLoaded();
            }
        }
    }
}
