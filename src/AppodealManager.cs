using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

/// <summary>
/// Banner, interstitial and rewarded video through the ad SDK.
/// </summary>
public class AppodealManager : MonoBehaviour, IRewardedVideoAdListener
{
    public static AppodealManager instance;
    const string appKey = "appodeal-app-key";
    RewardedType rewardedType;

    void Awake()
    {
        instance = this;
        Appodeal.setRewardedVideoCallbacks(this);
        // The consent screen saved the player's answer as result_gdpr (1 = yes).
        Appodeal.initialize(appKey, Appodeal.BANNER | Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO, SaveSystem.GetInt("result_gdpr") == 1);
    }

    /// <summary>
    /// No banner or interstitial once ads are bought off or within the 24 h ad-free reward.
    /// </summary>
    bool CanShowAds()
    {
        return DataManager.instance.IsAdsOpen() && !DataManager.instance.ControlTime24H();
    }

    public void ShowBannerBottom()
    {
        if (CanShowAds()) { Appodeal.show(Appodeal.BANNER_BOTTOM); }
        else { HideBanner(); }
    }

    public void HideBanner()
    {
        Appodeal.hide(Appodeal.BANNER);
    }

    public void ShowInterstitial()
    {
        if (CanShowAds()) { Appodeal.show(Appodeal.INTERSTITIAL); }
    }

    public bool IsLoadedRewardedVideo()
    {
        return Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
    }

    public void ShowRewarded(RewardedType type)
    {
        rewardedType = type;
        Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    public void onRewardedVideoFinished(double amount, string name)
    {
        if (rewardedType == RewardedType.Hint)
        {
            DataManager.instance.AddHint(1);
        }
        else
        {
            DataManager.instance.AddSpin(1);
            WheelOfFortuneManager.instance.showSpinButton();
        }
    }
}
