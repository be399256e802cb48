/*
 * Keeps one persistent singleton holding the player's GameInfo, creating or loading it at startup
 * and writing it back through SaveAndLoad after each change. Awake sets up the singleton, attaches
 * the color, universe and screen-position components, loads the record and adds PlayGamesManager.
 * Start then refreshes the hint display and either signs in or loads remote data. The hint and
 * spin methods add or consume counts, and refreshValues merges a record from elsewhere.
 */
using System;
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager instance = null;
    public ColorDataManager colorDataManager;
    public UniverseDataManager universeDataManager;
    public ScreenPositionDataManager screenPositionDataManager;
    public GameInfo Pgameinfo;
    public bool isitfirstopened = false;
    bool isitfirst = true;
    void Awake()
    {
        // A second copy, such as one from a reloaded scene, destroys itself and returns, so
        // components are not added twice and the first instance's data survives.
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        // Each added component's Awake runs immediately and reads DataManager.instance, so
        // instance has to be assigned above first.
        colorDataManager = gameObject.AddComponent<ColorDataManager>();
        universeDataManager = gameObject.AddComponent<UniverseDataManager>();
        screenPositionDataManager = gameObject.AddComponent<ScreenPositionDataManager>();
        // Pgameinfo must exist before Start, which reads Logged from it.
        DataBaseStart();


        
        gameObject.AddComponent<PlayGamesManager>();
    }

    void Start() {
        HintManager.instance.RefreshHintText();
        if (isLogged())
        {
            gameObject.GetComponent<PlayGamesManager>().SignIn();
        }
        else{
            // isitfirst stays true only when DataBaseStart has just created a fresh record, so
            // only a first-launch player who is not signed in triggers LoadData.
            if (isitfirst) {
                gameObject.GetComponent<PlayGamesManager>().LoadData();
            }
        }
    }

    public Boolean isThereSpin() {
        return Pgameinfo.isThereSpin();
    }

    public bool isLogged() {
        return Pgameinfo.Logged;
    }
    /// <summary>
    /// Shows the infinity sign for unlimited hints and an empty string for zero, so no count is
    /// displayed; otherwise it shows the number.
    /// </summary>
    public string hintCount() {
        if (Pgameinfo.isItInfinite()) {
            return "∞";
        }

        if (Pgameinfo.Hint == 0)
        {
            return String.Empty;
        }
        else {
            return Pgameinfo.Hint.ToString();
        }
    }

    void SaveAll()
    {
        SaveAndLoad.Save(Pgameinfo);
    }

    public void CloseAds24H() {
        Pgameinfo.setNoadsh24(DateTime.Now);
        SaveAndLoad.Save(Pgameinfo);
    }

    void DataBaseStart()
    {
        if (SaveAndLoad.Isitfirstopen())
        {
            isitfirstopened = true;
            GameInfo info = new GameInfo();
            info.lastlevel = 1;
            info.maxlevel = 0;
            info.ItIsInfiniteHint = false;
            info.Ads = true;
            isitfirst = true;
            info.Hint = 1;
            info.Spin = 0;
            // A date far in the past makes ControlTime24H return false until CloseAds24H stores
            // the current time.
            info.setNoadsh24(new DateTime(1995,1,1));
            SaveAndLoad.Save(info);
            Pgameinfo = SaveAndLoad.Load();
            ChangeLastLogin();
        }
        else
        {
            Pgameinfo = SaveAndLoad.Load();

            // An existing record gets the current StaticInfos.Version written back on each launch.
            Pgameinfo.Version = StaticInfos.Version;
            SaveAndLoad.Save(Pgameinfo);
            isitfirst = false;
        }
        Pgameinfo.PrintAll();
    }


    public Boolean ControlTime()
    {
        DateTime currentDate = DateTime.Now;

        long LastloginBinary = Pgameinfo.getLastLogin().Ticks;
        // Ticks has its top two bits clear, so FromBinary returns the same instant with an
        // unspecified kind.
        DateTime oldDate = DateTime.FromBinary(LastloginBinary);

        TimeSpan difference = currentDate.Subtract(oldDate);


        // Days counts whole days, so 23 hours since the last login gives 0 and false, while 25
        // hours gives 1 and true.
        if (difference.Days > 0)
        {
            return true;
        }
        else{
            return false;
        }
    }

    public Boolean ControlTime24H()
    {
        DateTime currentDate = DateTime.Now;

        long LastloginBinary = Pgameinfo.getNoadsh24().Ticks;
        DateTime oldDate = DateTime.FromBinary(LastloginBinary);

        TimeSpan difference = currentDate.Subtract(oldDate);

        // Stays true until Days reaches 2, so 30 hours after CloseAds24H gives Days 1 and true,
        // and 48 hours gives false.
        if (difference.Days <= 1 && difference.Days >= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ChangeLastLogin() {
        DateTime date = DateTime.Now;
        Pgameinfo.setLastLogin(date);
        SaveAndLoad.Save(Pgameinfo);
    }

   

    public string getLocalGameInfoAsString() {
        string json = JsonUtility.ToJson(Pgameinfo);
        return json;
    }

    /// <summary>
    /// The record is saved locally first, then handed to PlayGamesManager.SaveData.
    /// </summary>
    public void SaveLevel(int level) {
        Pgameinfo.SetLastLevel(level);
        SaveAndLoad.Save(Pgameinfo);
        gameObject.GetComponent<PlayGamesManager>().SaveData();
    }

    public bool IsAdsOpen()
    {
        return Pgameinfo.Ads;
    }

    public void CloseAds() {
        Pgameinfo.Ads = false;
        SaveAndLoad.Save(Pgameinfo);
    }

    public void AddHint(int value) {
        Pgameinfo.addToHint(value);
        SaveAndLoad.Save(Pgameinfo);
        HintManager.instance.RefreshHintText();
    }

    public void AddSpin(int value) {
        Pgameinfo.addToSpin(value);
        SaveAndLoad.Save(Pgameinfo);
    }

    public void InfiniteHint() {
        Pgameinfo.Ads = false;
        Pgameinfo.InfiniteHint();
        SaveAndLoad.Save(Pgameinfo);
        HintManager.instance.RefreshHintText();
    }

    /// <summary>
    /// Consumes one spin and saves before returning true; when none are left, the count stays
    /// unchanged.
    /// </summary>
    public bool canWeUseSpin() {
        if (Pgameinfo.isThereSpin())
        {
            Pgameinfo.addToSpin(-1);
            SaveAndLoad.Save(Pgameinfo);
            return true;
        }
        else { 
            return false;
        }
    }

    /// <summary>
    /// With unlimited hints, returns true without consuming or saving anything.
    /// </summary>
    public bool canWeUseHint() {
        if (Pgameinfo.isItInfinite())
        {
            return true;
        }
        else {
            if (Pgameinfo.isThereHint())
            {
                Pgameinfo.addToHint(-1);
                SaveAndLoad.Save(Pgameinfo);
                HintManager.instance.RefreshHintText();

                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public int getMaxLevel() {
        return Pgameinfo.MaxLevel;
    }

    public void Logged(bool value) {
        Pgameinfo.Logged = value;
        SaveAndLoad.Save(Pgameinfo);
    }
    public void refreshValues(GameInfo newGameInfo) {
        // If either record is null, nothing is merged or saved.
        if (newGameInfo != null && Pgameinfo != null) {
            // Disabled ads, logged-in state and unlimited hints can only be switched on by a
            // merge, never back off.
            if (newGameInfo.ads == false) {
                Pgameinfo.ads = false;
            }

            // Progress fields move together: a higher remote maxlevel replaces lastlevel, hint and
            // spin as well, even if the local counts are larger.
            if (newGameInfo.maxlevel > Pgameinfo.maxlevel) {
                Pgameinfo.maxlevel = newGameInfo.maxlevel;
                Pgameinfo.lastlevel = newGameInfo.lastlevel;
                Pgameinfo.hint = newGameInfo.hint;
                Pgameinfo.spin = newGameInfo.spin;
            }

            if (newGameInfo.score > Pgameinfo.score) {
                Pgameinfo.score = newGameInfo.score;
            }

            if (newGameInfo.logged) {
                Pgameinfo.logged = newGameInfo.logged;
            }

            if (newGameInfo.itIsInfiniteHint) {
                Pgameinfo.ItIsInfiniteHint = true;

            }
            SaveAndLoad.Save(Pgameinfo);
            HintManager.instance.RefreshHintText();
        }
    }
}
