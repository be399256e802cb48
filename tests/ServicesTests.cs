/*
 * Tests the services around the game: the daily wheel of fortune, Play Games sign-in with cloud
 * saves and conflict merging, Game Center scores, Firebase and Facebook event logging with a
 * remote cross-promo, localization files, and Taptic feedback. Cloud writes a save where the cloud
 * client reads it, at CloudSave under saveFolder. Save builds a GameInfo JSON save with a given
 * max level, ads flag and hint count. Taptic picks the feedback names out of the log so that tests
 * can compare their order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TapticPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : GameTest
{
    string CloudSave => Path.Combine(saveFolder, "PlayGames", "EquilibriumBeta.bin");

    [Fact]
    public void ADayAfterTheLastLoginTheWheelOpensItsSpinGrantsAndShowsARewardAndAnAdGivesAnotherSpin()
    {
        Launch();
        Assert.DoesNotContain("SpinScreen", Screen());
        var info = DataManager.instance.Pgameinfo;
        // A last login one day back, saved before the restart, makes the next start count as a new
        // day and open the wheel.
        info.setLastLogin(DateTime.Now.AddDays(-1));
        SaveAndLoad.Save(info);
        Host.Start();
        Run("wait 1");
        Assert.Contains("SpinButton*", Screen());
        // Seeding Unity's Random before the click fixes the wheel's pick; the starting hint plus
        // five gives 6, and the one spin used leaves 0.
        UnityEngine.Random.InitState(1);    // the wheel's pick: reward 1, five hints
        Run("click SpinButton");
        Assert.DoesNotContain("SpinButton", Screen());
        Run("wait 3.5");
        Assert.Contains("Reward [RewardImage <FiveHints> | RewardCount \"x5\"]", Screen());
        Assert.Equal((6, 0), (DataManager.instance.Pgameinfo.Hint, DataManager.instance.Pgameinfo.Spin));
        // The extra spin raises Spin from 0 to 1, and the wheel is ready again.
        Run("click SpinAgainButton");
        Assert.Equal(1, DataManager.instance.Pgameinfo.Spin);
        Assert.Contains("SpinButton*", Screen());
        UnityEngine.Random.InitState(8);    // reward 7, three spins
        // This spin uses the 1 spin and grants three, so 0 + 3 = 3.
        Run("click SpinButton", "wait 3.5", "click ClaimButton");
        Assert.Equal(3, DataManager.instance.Pgameinfo.Spin);
        Assert.Contains("SpinButton*", Screen());    // spins left: the wheel stays open, ready to spin
        // Seed 1 again gives five hints, 6 + 5 = 11. Of the three spins, this one uses one, and
        // AddSpin(-2) removes the other two, so the claim finds none left.
        UnityEngine.Random.InitState(1);
        Run("click SpinButton", "wait 3.5");
        DataManager.instance.AddSpin(-2);    // the rest spent
        Run("click ClaimButton");
        Assert.Equal(11, DataManager.instance.Pgameinfo.Hint);
        Assert.DoesNotContain("WheelOfFortune", Screen());    // no spin left: claim closes the wheel
        Host.Start();
        Run("wait 1");
        Assert.DoesNotContain("SpinScreen", Screen());    // the last login is now
    }

    [Fact]
    public void SignedInEachLevelIsSavedToTheCloudAndReportedAndTheLeaderboardShowsTheScore()
    {
        EnterFirstLevel();
        Run("click MenuButton", "wait 1");
        // Run returns what the commands printed, so sign-in messages are checked there.
        Assert.Contains("Play Games: signed in", Run("click SignInButton"));
        Assert.Contains("SignInButton* <SignedIn>", Screen());
        // The drag solves level 1, and the save written to the cloud file now has maxlevel 1.
        Run("click MenuButton", "wait 1", "drag 16 13 16 19", "wait 5");
        Assert.Contains("\"maxlevel\":1,", File.ReadAllText(CloudSave));
        Run("click MenuButton", "wait 1");
        Assert.Contains("leaderboard_global_rankings: Local Player 12", Run("click LeaderboardButton"));
        Assert.Contains("Play Games: signed out", Run("click SignInButton"));
        Assert.Contains("SignInButton* <SignedOut>", Screen());
        // While signed out, the leaderboard button signs in first.
        Assert.Contains("Play Games: signed in", Run("click LeaderboardButton"));    // signed out, it signs in
        Host.Start();
        Run("wait 1");
        Assert.True(PlayGamesManager.Instance.IsItAuthenticated());    // a signed-in player stays signed in
    }

    [Fact]
    public void ACloudSaveAheadIsMergedAndALocalSaveAheadIsUploaded()
    {
        Launch();
        // Cloud save at level 30 with ads off and 7 hints; signing in adopts all three values.
        Cloud(Save(30, false, 7));
        PlayGamesManager.Instance.SignIn();
        var info = DataManager.instance.Pgameinfo;
        Assert.Equal((30, 7, false), (info.maxlevel, info.hint, info.ads));    // ads bought off anywhere stay off
        // A second SignIn call signs out, as it does in each test here.
        PlayGamesManager.Instance.SignIn();    // out
        // Local level 40 beats the cloud's 35, so the merge keeps 40 and writes it back to the
        // cloud file.
        DataManager.instance.SaveLevel(40);
        Cloud(Save(35, true, 1));
        PlayGamesManager.Instance.SignIn();
        Assert.Equal(40, DataManager.instance.getMaxLevel());
        Assert.Contains("\"maxlevel\":40,", File.ReadAllText(CloudSave));
    }

    [Fact]
    public void AConflictKeepsTheHigherMaxLevelAndOnATieTheOriginalOnlyWhenItsAdsAreOff()
    {
        Launch();
        // original level, ads, hint; conflicting version's level and hint; the max level and hint then loaded
        foreach (var (level, ads, hint, other, otherHint, kept, keptHint) in new[] {
            (20, true, 1, 40, 2, 40, 2), (60, true, 3, 50, 4, 60, 3), (70, true, 5, 70, 6, 70, 6), (80, false, 7, 80, 8, 80, 7) })
        {
            Cloud(Save(level, ads, hint));
            // The conflicting version always has ads on, so only the original's ads flag decides a
            // tie.
            GooglePlayGames.BasicApi.SavedGame.LocalSavedGameClient.AddConflictingVersion("EquilibriumBeta", Save(other, true, otherHint));
            PlayGamesManager.Instance.SignIn();
            Assert.Equal((kept, keptHint), (DataManager.instance.getMaxLevel(), DataManager.instance.Pgameinfo.hint));
            PlayGamesManager.Instance.SignIn();    // out
        }
    }

    [Fact]
    public void GameCenterSignsInOnWakeAndPostsScoresSigningInFirstWhenNeeded()
    {
        Engine.Reset();
        // Adding the component is enough to log in, which the next line checks.
        var center = new GameObject("GameCenter").AddComponent<IOSGameCenterScript>();
        Assert.True(center.loginSuccessful);
        center.PostScoreOnLeaderBoard(120);
        Assert.Contains("Successfully uploaded", log.ToString());
        // With login cleared, posting 130 and showing the leaderboard sign in again and report the
        // new score.
        center.loginSuccessful = false;
        center.PostScoreOnLeaderBoard(130);
        center.ShowLeaderboard();
        Assert.True(center.loginSuccessful);
        Assert.Contains("Leaderboard com.infinity.equilibrium.leaderboard: 130", log.ToString());
    }

    [Fact]
    public void LevelsAndAppOpenAreLoggedAndTheRemoteCrossPromoShowsOpensItsLinkAndCloses()
    {
        string Png(string name, string base64)
        {
            File.WriteAllBytes(Path.Combine(saveFolder, name), Convert.FromBase64String(base64));
            return "file://" + Path.Combine(saveFolder, name);
        }
        string one = Png("one.png", "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");
        string two = Png("two.png", "iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAIAAAB7QOjdAAAAC0lEQVR4nGP4DwYAFPIF+6QNfF4AAAAASUVORK5CYII=");
        // The app data is stored as a JSON string inside bundleData of the global promo.
        var app = new CrossPromoData { image_large = one, image_small = two, image_icon = one,
            urls = new[] { new CrossPromoData.URL { bundleID = "com.example.other", url = "https://example.com/other" } } };
        var promo = new CrossPromoDataGlobal { crossPromoContent = new[] {
            new CrossPromoDataGlobal.CrossPromoContent { bundleID = "com.example.other", bundleData = JsonUtility.ToJson(app) } } };
        string config = Path.Combine(saveFolder, "remote-config.json");
        // JsonConvert.ToString quotes and escapes the promo JSON, so it becomes one string value
        // under cross_promo and the file stays valid JSON.
        File.WriteAllText(config, "{\"cross_promo\": " + Newtonsoft.Json.JsonConvert.ToString(JsonUtility.ToJson(promo)) + "}");
        Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", config);
        FirebaseManager.firebaseServiceEnabled = false;    // a new process: not connected yet

        try
        {
            EnterFirstLevel();
            Assert.Contains("Firebase event: app_open", log.ToString());
            Assert.Contains("Facebook event: levelstarted1 (0)", log.ToString());
            // The level-end event is printed by the drag that solves level 1.
            Assert.Contains("Facebook event: levelended1 (", Run("drag 16 13 16 19", "wait 2"));
            Assert.Contains("CrossPromo* <image>", Screen());
            Assert.Equal(2, UnityEngine.Object.FindObjectOfType<RemoteImage>().GetComponent<Image>().sprite.rect.width);    // the small one
            // Clicking the promo opens the url from its urls entry.
            Assert.Contains("OpenURL: https://example.com/other", Run("click CrossPromo"));
            Run("click ClosePromo");
            Assert.DoesNotContain("CrossPromo", Screen());
        }
        finally
        {
            // the loaded promo and remote config are the game's statics: a start without config clears them
            Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", null);
            FirebaseManager.firebaseServiceEnabled = false;
            Host.Start();
            Run("wait 1");
        }
    }

    [Fact]
    public void TheHintShopIsInTheDeviceLanguageAndInEnglishForALanguageWithoutAFile()
    {
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // A Turkish file exists, so both the shop and the story come out in Turkish.
            CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
            Launch();
            UIManager.instance.OpenHintShop();
            string shop = Run("wait 1", "show");
            Assert.Contains("Name \"10 İpucu\"", shop);
            Assert.Contains("Name \"Hayır, kendim çözerim!\"", shop);
            Assert.Contains("StoryText \"Yıl 2032.", Run("click LevelButton", "wait 1", "show"));
            // German has no file, so the restarted game falls back to English for the shop and the
            // story.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Host.Start();
            Run("wait 1");
            UIManager.instance.OpenHintShop();
            Assert.Contains("Name \"10 Hints\"", Run("wait 1", "show"));
            Assert.Contains("StoryText \"The year is 2032.", Run("click LevelButton", "wait 1", "show"));
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void TranslationLinesSplitAtTheFirstCommaLoseQuotesBreakAtUnderscoresAndKeepTheFirstOfAnId()
    {
        string folder = Path.Combine(saveFolder, "Resources", "Localization", "GENERAL");
        Directory.CreateDirectory(folder);
        // Traced lines: id a keeps "one, two", because only the first comma splits. Quotes are
        // dropped from both the id and the text of the q line. The three underscores in br become
        // one line break. The second a line is ignored, and nocomma has no comma, so it is never
        // loaded.
        File.WriteAllText(Path.Combine(folder, "en.txt"), "a,one, two\n\"q\",say \"hi\"\nbr,up___down\na,again\nnocomma");
        string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", saveFolder);
        // The manager reads its files as it is added, so GAME_DATA_PATH is restored straight
        // after.
        try { new GameObject("Localization").AddComponent<LocalizationManager>(); }
        finally { Environment.SetEnvironmentVariable("GAME_DATA_PATH", data); }
        string L(string id) => LocalizationManager.Localize("original", "GENERAL", id);
        Assert.Equal(("one, two", "say hi", "up\ndown"), (L("a"), L("q"), L("br")));
        Assert.Throws<KeyNotFoundException>(() => L("nocomma"));
        // With no file for the category, Localize returns the original text it was given.
        Assert.Equal("original", LocalizationManager.Localize("original", "STORY", "a"));    // a category without files
    }

    [Fact]
    public void ALevelsEndIsFeltThroughTaptic()
    {
        EnterFirstLevel();
        // Only log text written after this length is searched, so feedback from level 1's start is
        // not counted.
        int start = log.GetStringBuilder().Length;
        Run("drag 16 13 16 19", "wait 2");
        Assert.Equal(new[] { "Impact Light", "Impact Medium", "Impact Medium" }, Taptic(log.ToString().Substring(start)));
    }

    [Fact]
    public void TheTapticSamplesGiveTheirFeedbackAndTheSceneButtonLoadsItsScene()
    {
        Host.Start(Scenes.TapticSample);
        Run("click Warning", "click Heavy", "click Selection");
        var ball = UnityEngine.Object.FindObjectOfType<SampleBall>();
        // OnCollisionEnter is not public, so reflection calls it with collisions of speed 1.9, 2
        // and 5, which give light, medium and heavy impacts.
        var hit = typeof(SampleBall).GetMethod("OnCollisionEnter", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (float speed in new[] { 1.9f, 2f, 5f }) hit.Invoke(ball, new object[] { new Collision { relativeVelocity = new Vector3(0, speed, 0) } });
        Assert.Equal(new[] { "Notification Warning", "Impact Heavy", "Selection", "Impact Light", "Impact Medium", "Impact Heavy" }, Taptic(log.ToString()));
        ball.transform.position = new Vector3(3, 4, 0);
        // Retry puts the ball back at the origin.
        Run("click Retry");
        Assert.Equal(Vector3.zero, ball.transform.position);
        Run("click Game", "wait 1");
        Assert.Contains("Circle(Clone)", Screen());
    }

    void Cloud(byte[] save)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(CloudSave));
        File.WriteAllBytes(CloudSave, save);
    }

    static byte[] Save(int maxLevel, bool ads, int hint)
    {
        var info = GameInfo.createNewGameInfo();
        // Both the max and the last level are set, so a loaded save is consistent either way.
        info.maxlevel = info.lastlevel = maxLevel;
        info.ads = ads;
        info.hint = hint;
        return Encoding.ASCII.GetBytes(JsonUtility.ToJson(info));
    }

    static string[] Taptic(string output) =>
        output.Split('\n').Where(l => l.StartsWith("Taptic: ")).Select(l => l.Substring(8).Trim()).ToArray();
}
