namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        /// <summary>
        /// amount and name describe the reward the video gives.
        /// </summary>
        void onRewardedVideoFinished(int amount, string name);
        /// <summary>
        /// finished tells whether the video played to the end before it was closed.
        /// </summary>
        void onRewardedVideoClosed(bool finished);
    }
}
