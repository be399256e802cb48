// Stand-in for the Appodeal ad SDK (AppodealAds.Unity): no ad service; shown ads are printed, a rewarded video finishes at once
namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoFinished(double amount, string name);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int BANNER = 2;
        public const int BANNER_BOTTOM = 4;
        public const int REWARDED_VIDEO = 8;

        static int initialized;
        static IRewardedVideoAdListener rewardedListener;

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
            initialized |= adTypes;
            UnityEngine.Debug.Log("Ad: initialized (consent: " + hasConsent + ")");
        }

        // A bottom banner is a banner.
        static int Kind(int adType) => adType == BANNER_BOTTOM ? BANNER : adType;

        /// <summary>
        /// In this stub an ad type counts as loaded as soon as it is initialized; the Appodeal SDK
        /// reports true only after an ad has been fetched.
        /// </summary>
        public static bool isLoaded(int adType) => (initialized & (Kind(adType) | adType)) != 0;

        public static bool show(int adType)
        {
            if (!isLoaded(adType)) return false;
            if (adType == BANNER_BOTTOM) UnityEngine.Debug.Log("Ad: banner shown at bottom");
            else if (adType == BANNER) UnityEngine.Debug.Log("Ad: banner shown");
            else if (adType == INTERSTITIAL) UnityEngine.Debug.Log("Ad: interstitial shown");
            else if (adType == REWARDED_VIDEO)
            {
                UnityEngine.Debug.Log("Ad: rewarded video shown");
                // In this stub the reward callback fires at once with amount 1, unlike Appodeal,
                // where it comes only after the viewer has watched the video.
                if (rewardedListener != null) rewardedListener.onRewardedVideoFinished(1, "reward");
            }
            return true;
        }

        public static void hide(int adType)
        {
            if (Kind(adType) == BANNER) UnityEngine.Debug.Log("Ad: banner hidden");
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedListener = listener;
        }
    }
}
