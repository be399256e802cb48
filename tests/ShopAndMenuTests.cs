/*
 * Tests the hint and no-ads shops, the in-game menu, the first-session rating prompt and when ads
 * appear. Ui and Pay are shortcuts; Pay completes a purchase through TestStore with the game's
 * purchaser. Open jumps to a level the way the chooser does and returns the text its start
 * printed, which the ad checks search. ForcedClick checks that a shop's list disappears on hide
 * and returns with the forced clicker hand after a wait.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopAndMenuTests : GameTest
{
    static UIManager Ui => GameManager.instance.uiManager;
    static void Pay(string product) => TestStore.Pay(GameManager.instance.purchaser, product);

    // Opens a level as the menu's chooser does and returns what its start printed.
    string Open(int level)
    {
        GameManager.instance.levelcontroller.OpenChoosenLevel(level);
        return Run("wait 3");
    }

    // A shop's list hides, then comes back half a second later with the forced clicker.
    void ForcedClick(System.Action hide, System.Action force)
    {
        hide();
        Assert.DoesNotContain("Content(Clone)", Screen());
        force();
        // One second covers the half-second delay before the list returns.
        Run("wait 1");
        Assert.Contains("Content(Clone)", Screen());
        Assert.Contains("ForcedClicker(Clone) <Hand>", Screen());
    }

    [Fact]
    public void HintShopRowsShowPricesAndOnlyAPaidAnswerOrTheFreeRowGrantsHints()
    {
        EnterFirstLevel();
        Ui.OpenHintShop();
        string shop = Run("wait 1", "show");
        Assert.Contains("Name \"10 Hints\" | Price \"$1.99\"", shop);
        Assert.Contains("Name \"Infinite Hints\" | Price \"$17.99\"", shop);
        // An unpaid answer grants nothing: the count stays 1 and the 30 Hints row is still shown.
        Assert.Contains("BuyProductID FAIL", Run("click 30 Hints"));    // the store answers unpaid
        Assert.Contains("HintCount \"1\"", Screen());
        Assert.Contains("30 Hints", Screen());
        // The paid 30 hints make 1 + 30 = 31, and the shop closes.
        Pay(StaticInfos.AndroidProductIDsConsumable[1]);
        Assert.DoesNotContain("30 Hints", Screen());
        Assert.Contains("HintCount \"31\"", Screen());
        Ui.OpenHintShop();
        // The rewarded video adds one hint, 31 to 32.
        Assert.Contains("Ad: rewarded video shown", Run("click 1 Hint"));
        Assert.Contains("HintCount \"32\"", Screen());
        Ui.OpenHintShop();
        ForcedClick(GameManager.instance.hintShop.DisactiveAdsObj, GameManager.instance.hintShop.ForceFreeClick);
        // Declining the forced free row closes the shop.
        Run("click No, I'm on my own!");
        Assert.DoesNotContain("HintShop", Screen());
        Pay(StaticInfos.infinitekey);
        Assert.Contains("HintCount \"∞\"", Screen());
        Assert.False(DataManager.instance.IsAdsOpen());    // infinite hints come without ads
    }

    [Fact]
    public void NoAdsShopFromTheMenuClosesWithAnAdOnlyWhenForcedAndAPaidAnswerStopsAds()
    {
        EnterFirstLevel();
        DataManager.instance.SaveLevel(9);    // past the first session's rating prompt
        Run("click MenuButton", "wait 1", "click NoAdsButton", "wait 1");
        Assert.Contains("Name \"Meteoroid\" | Price \"$1.99\"", Screen());
        Assert.Contains("Name \"Sun\" | Price \"$17.99\"", Screen());
        Assert.Contains("BuyProductID FAIL", Run("click Sun"));
        Assert.True(DataManager.instance.IsAdsOpen());
        // Declining from a shop opened in the menu shows no ad.
        Assert.DoesNotContain("Ad:", Run("click No, I want to see annoying ads!", "click MenuButton", "wait 1"));
        Assert.DoesNotContain("NoAdsShop", Screen());
        Ui.OpenNoAdsWithForce();
        // Declining once the shop is opened by force shows an interstitial.
        Assert.Contains("Ad: interstitial shown", Run("wait 1", "click No, I want to see annoying ads!"));
        Ui.OpenNoAdsShop();
        ForcedClick(GameManager.instance.noAds.DisactiveAdsObj, GameManager.instance.noAds.ForceFreeClick);
        // The paid product turns ads off and closes the shop, and the next level start only hides
        // the banner.
        Pay(StaticInfos.AndroidProductIDsNonConsumable[0]);
        Assert.False(DataManager.instance.IsAdsOpen());
        Assert.DoesNotContain("NoAdsShop", Screen());
        string start = Open(6);
        Assert.Contains("Ad: banner hidden", start);
        Assert.DoesNotContain("shown", start);
    }

    [Fact]
    public void MenuOpensAndClosesAndItsChooserOpensALevelUpToTheOneAfterTheMax()
    {
        EnterFirstLevel();
        DataManager.instance.SaveLevel(20);
        Run("click MenuButton", "wait 1");
        Assert.Contains("LevelChooser [ChosenLevel \"1\"", Screen());
        // Holding for two seconds repeats the step, taking the chooser from 1 to 20.
        Run("hold NextButton 2");    // held: repeats
        Assert.Contains("ChosenLevel \"20\"", Screen());
        Run("hold NextButton 2");    // stopping at max level + 1
        Assert.Contains("ChosenLevel \"21\"", Screen());
        // Holding and clicking back bottoms out at level 1.
        Run("hold PrevButton 3", "click PrevButton");
        Assert.Contains("ChosenLevel \"1\"", Screen());
        // Choosing 2 and closing the menu starts level 2 without a restart button.
        Assert.Contains("levelstarted2", Run("click NextButton", "click MenuButton", "wait 3"));
        Assert.DoesNotContain("RestartButton", Screen());
        Assert.Contains("LevelText \"#2\"", Screen());
        // Opening and closing the menu without a new choice starts no level.
        Assert.DoesNotContain("levelstarted", Run("click MenuButton", "wait 1", "click MenuButton", "wait 3"));
    }

    [Fact]
    public void MenuRestartsTheLevelTogglesSoundAndSignInAndShowsTheWheelButtonOnlyWithASpin()
    {
        EnterFirstLevel();
        Run("click MenuButton", "wait 1");
        Assert.DoesNotContain("WheelButton", Screen());
        Assert.Contains("levelstarted1", Run("click RestartButton", "wait 3"));
        Assert.DoesNotContain("RestartButton", Screen());
        Run("click MenuButton", "wait 1", "click SpeakerButton");
        Assert.Contains("SpeakerButton* <SpeakerOff>", Screen());
        // Sound off sets the listener volume to 0.
        Assert.Equal(0, AudioListener.volume);
        Run("click SpeakerButton");
        Assert.Contains("SpeakerButton* <SpeakerOn>", Screen());
        Assert.Contains("signed in", Run("click SignInButton"));
        Assert.Contains("SignInButton* <SignedIn>", Screen());
        Assert.Contains("Play Games leaderboard", Run("click LeaderboardButton"));
        Assert.Contains("signed out", Run("click SignInButton"));
        Assert.Contains("SignInButton* <SignedOut>", Screen());
        DataManager.instance.AddSpin(1);
        Run("click MenuButton", "wait 1", "click MenuButton", "wait 1", "click WheelButton", "wait 1");
        Assert.Contains("SpinScreen", Screen());
    }

    [Fact]
    public void FirstSessionRatingPromptReplacesTheInterstitialAndItsRowsRateDelayOrClose()
    {
        EnterFirstLevel();
        // In the first session, level 5 shows the rating panel instead of the interstitial.
        string start = Open(5);
        Assert.DoesNotContain("interstitial", start);
        Assert.Contains("Name \"Maybe Later\"", Screen());
        string rate = Run("click Rate");
        Assert.Contains("OpenURL: market://details?id=", rate);
        Assert.DoesNotContain("interstitial", rate);
        Assert.DoesNotContain("RatePanel", Screen());
        Open(6);
        // Maybe Later shows the ad that the panel replaced and closes the panel.
        Assert.Contains("Ad: interstitial shown", Run("click Maybe Later"));    // the replaced ad
        Assert.DoesNotContain("RatePanel", Screen());
        DataManager.instance.SaveLevel(9);
        // From level 10 the interstitial shows, and the panel returns because it was put off.
        Assert.Contains("Ad: interstitial shown", Open(10));
        Assert.Contains("RatePanel", Screen());    // asked again after "later"
        // No Thanks closes the panel without an ad, and level 25 does not show it again.
        Assert.DoesNotContain("Ad:", Run("click No Thanks :("));
        Assert.DoesNotContain("RatePanel", Screen());
        Open(25);
        Assert.DoesNotContain("RatePanel", Screen());
    }

    [Fact]
    public void BannerOnLevelStartHiddenOnTheMapAndInterstitialsFromLevelFiveExceptX1LevelsAndTheAdFreeDay()
    {
        EnterFirstLevel();
        Assert.Contains("Ad: banner shown at bottom", log.ToString());
        DataManager.instance.SaveLevel(9);
        // Level 4 shows no interstitial, level 5 does, and level 11, one of the X1 levels, does
        // not.
        Assert.DoesNotContain("interstitial", Open(4));
        Assert.Contains("Ad: interstitial shown", Open(5));
        Assert.DoesNotContain("interstitial", Open(11));
        // During the ad-free day, level 10 only hides the banner, and solving it opens the map
        // with the banner still hidden.
        DataManager.instance.CloseAds24H();
        string start = Open(10);
        Assert.Contains("Ad: banner hidden", start);
        Assert.DoesNotContain("shown", start);
        Assert.Contains("Ad: banner hidden", Run("drag 18 15 18 21", "wait 5"));    // level 10 solved: the map
        Assert.Contains("Circle(Clone)", Screen());
    }
}
