/*
 * Links the game to Google Play Games for sign-in, cloud saves, achievements and the leaderboard,
 * while DataManager holds the live game data and UIManager shows login state. Loading and saving
 * both open the same named cloud save with manual conflict resolution, and the isSaving flag tells
 * the shared open callback whether to read or to write. Reading merges the cloud copy with the
 * local copy by keeping the one with the higher MaxLevel. Cloud writes stay blocked, and saving
 * goes only through the local path, until a cloud load has been merged. When not signed in, or
 * when a cloud call fails, each path falls back to the local data.
 */
using System;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PlayGamesManager : MonoBehaviour
{
    /// <summary>
    /// Name of the single cloud save slot used by every open call, both for loading and for saving.
    /// </summary>
    const string SAVE_NAME = "EquilibriumBeta";

    /// <summary>
    /// Set to the most recent instance in Awake, so other scripts reach this manager through this
    /// property.
    /// </summary>
    public static PlayGamesManager Instance { get; private set; }

    /// <summary>
    /// Read by OnSavedGameOpened to pick reading or writing, so LoadData and SaveData must set it
    /// before opening the save.
    /// </summary>
    bool isSaving;
    /// <summary>
    /// Becomes true only after the two-argument StringToGameData merge, so SaveData cannot push to
    /// the cloud before the cloud copy has been read and compared.
    /// </summary>
    bool isCloudDataLoaded;

    private void Awake()
    {
        Instance = this;
        // Saved games must be enabled in the configuration before activation, or the SavedGame
        // calls below have no client to use.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .RequestServerAuthCode(false).Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    public void setButtons()
    {
        // The login button toggles the session: SignIn signs out when a user is already
        // authenticated.
        UIManager.instance.loginButton.onClick.AddListener(() =>
        {
            SignIn();
        });
        UIManager.instance.leaderBoardButton.onClick.AddListener(() =>
        {
            ShowLeaderboardsUI();
        });
    }


    public void SignIn()
    {
        if (Social.localUser.authenticated)
        {
            SignOut();
        }else
        {
            // LoadData runs after both success and failure; on failure the user is still not
            // authenticated, so it falls through to LoadLocal.
            Social.localUser.Authenticate(success =>
            {
                if (success) { // if sign in succeed
                    UIManager.instance.LogIn();
                    DataManager.instance.Logged(true);
                }
                else
                {
                } 
                LoadData();
            });
        }
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        DataManager.instance.Logged(false);
        UIManager.instance.LogOut();
    }


    string GameDataToString()
    {
        return DataManager.instance.getLocalGameInfoAsString();
    }


    /// <summary>
    /// Keeps the save with the higher MaxLevel, and a Ads value of false on either side is written
    /// into both. A string of 5 or fewer characters, or one that fails to parse, becomes a fresh
    /// GameInfo. For example, local MaxLevel 12 and cloud 9 applies the local data, reports its
    /// score and saves it back to the cloud, while 9 against 9 applies the cloud data.
    /// </summary>
    void StringToGameData(string cloudData, string localData)
    {
        Debug.Log("localdata : " + localData);
        Debug.Log("cloudData : " + cloudData);
        GameInfo localdata;
        if (localData.Length > 5)
        {
            try
            {
                localdata = JsonUtility.FromJson<GameInfo>(localData);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                localdata = GameInfo.createNewGameInfo();
            }
        }
        else
        {
            localdata = GameInfo.createNewGameInfo();
        }
        GameInfo cloudadata;
        if (cloudData.Length > 5)
        {
            try
            {
                cloudadata = JsonUtility.FromJson<GameInfo>(cloudData);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                cloudadata = GameInfo.createNewGameInfo();
            }
        }
        else
        {
            cloudadata = GameInfo.createNewGameInfo();
        }
        if(!localdata.Ads || !cloudadata.Ads)
        {
            localdata.Ads = false;
            cloudadata.Ads = false;
        }
        if(localdata.MaxLevel > cloudadata.MaxLevel)
        {
            DataManager.instance.refreshValues(localdata);
            AddScoreToLeaderboard(GPGSIds.leaderboard_global_rankings, localdata.Score);
            isCloudDataLoaded = true;
            // isCloudDataLoaded is set first so this SaveData call takes the cloud branch and
            // uploads the newer local data.
            SaveData();
            return;
        }
        else
        {
            DataManager.instance.refreshValues(cloudadata);
            isCloudDataLoaded = true;
            return;
        }
    }

    
    /// <summary>
    /// Local-only load: parses the stored local string, or starts fresh if it is short or fails to
    /// parse, and applies it without touching the cloud.
    /// </summary>
    void StringToGameData(string localData)
    {
        GameInfo localdata;
        if (localData.Length > 5)
        {
            try
            {
                localdata = JsonUtility.FromJson<GameInfo>(localData);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                localdata = GameInfo.createNewGameInfo();
            }
        }
        else
        {
            localdata = GameInfo.createNewGameInfo();
        }
        try
        {

            DataManager.instance.refreshValues(localdata);
        }catch (Exception e)
        {
            Debug.Log(e);
        }
        return;
        
    }


    public void LoadData()
    {
        if (Social.localUser.authenticated)
        {
            isSaving = false;
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithManualConflictResolution(SAVE_NAME,
                DataSource.ReadCacheOrNetwork,
                useConflictResolution: true,
                conflictCallback: ResolveConflict,
                completedCallback: OnSavedGameOpened);
        }
        else
        {
            LoadLocal();
        }
    }

    void LoadLocal()
    {
        StringToGameData(DataManager.instance.getLocalGameInfoAsString());
    }

    public void SaveData()
    {
        // Before the first cloud merge, the save only re-applies the local data.
        if(isCloudDataLoaded == false){
            SaveLocal();
            return;
        }

        if (Social.localUser.authenticated)
        {
            isSaving = true;
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithManualConflictResolution(SAVE_NAME,
                DataSource.ReadCacheOrNetwork,
                useConflictResolution: true,
                conflictCallback: ResolveConflict,
                completedCallback: OnSavedGameOpened);
        }
        else
        {
            SaveLocal();
        }
    }

    /// <summary>
    /// Re-reads the local data string and applies it back through refreshValues, falling back to a
    /// fresh GameInfo on a short or unparsable string.
    /// </summary>
    void SaveLocal()
    {
        
        GameInfo newGameInfo;
        string newGameInfoString = GameDataToString();
        if (newGameInfoString.Length > 5)
        {
            try
            {
                newGameInfo = JsonUtility.FromJson<GameInfo>(newGameInfoString);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                newGameInfo = GameInfo.createNewGameInfo();
            }
        }
        else
        {
            newGameInfo = GameInfo.createNewGameInfo();
        }
        DataManager.instance.refreshValues(newGameInfo);
    }
    

    /// <summary>
    /// A side with null data loses to the other side. Otherwise both are decoded as ASCII JSON and
    /// the higher MaxLevel wins, so original 5 against unmerged 7 picks unmerged. On equal levels
    /// the Ads flag of the original decides: true picks unmerged, false keeps original.
    /// </summary>
    void ResolveConflict(IConflictResolver resolver, ISavedGameMetadata original,
                                    byte[] originalData, ISavedGameMetadata unmerged,
                                    byte[] unmergedData)
    {
        // We try to resolve conflict by picking the saved game with the higher MaxLevel
        if (originalData == null)
        {
            resolver.ChooseMetadata(unmerged);
        }
        else if (unmergedData == null)
        {
            resolver.ChooseMetadata(original);
        }
        else
        {
            string originalString = System.Text.Encoding.ASCII.GetString(originalData);
            string unmergedString = System.Text.Encoding.ASCII.GetString(unmergedData);
            GameInfo originalSaveData;
            if (originalString.Length > 5)
            {
                try { 
                originalSaveData = JsonUtility.FromJson<GameInfo>(originalString);
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                    originalSaveData = GameInfo.createNewGameInfo();
                }
            }
            else
            {
                originalSaveData = GameInfo.createNewGameInfo();
            }
            GameInfo unmergedSaveData;
            if (unmergedString.Length > 5)
            {
                try { 
                unmergedSaveData = JsonUtility.FromJson<GameInfo>(unmergedString);
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                    unmergedSaveData = GameInfo.createNewGameInfo();
                }
            }else
            {
                unmergedSaveData = GameInfo.createNewGameInfo();
            }
                
            int originalLevel = originalSaveData.MaxLevel;
            int unmergedLevel = unmergedSaveData.MaxLevel;

            if (originalLevel > unmergedLevel)
            {
                resolver.ChooseMetadata(original);
                return;
            }
            else if (unmergedLevel > originalLevel)
            {
                resolver.ChooseMetadata(unmerged);
                return;
            }
            if(unmergedLevel == originalLevel)
            {
                if (originalSaveData.Ads)
                {
                    resolver.ChooseMetadata(unmerged);
                    return;
                }
                else
                {
                    resolver.ChooseMetadata(original);
                    return;
                }
            }
            resolver.ChooseMetadata(original);
        }
    }

    /// <summary>
    /// On a failed open the same isSaving flag routes to the local fallback for the step that was
    /// asked for.
    /// </summary>
    void OnSavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            if (!isSaving)
            {
                LoadGame(game);
            }
            else
            {
                SaveGame(game);
            }
        }
        else
        {
            // handle error
            if (!isSaving)
            {
                LoadLocal();
            }
            else
            {
                SaveLocal();
            }
        }
    }

    void LoadGame(ISavedGameMetadata game)
    {
        ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, OnSavedGameDataRead);
    }

    void SaveGame(ISavedGameMetadata game)
    {
        // The committed bytes are this local string as read, encoded as ASCII, which matches the
        // ASCII decoding used when loading and resolving conflicts.
        string newGameInfoString = GameDataToString();
        
        GameInfo newGameInfo;
        if (newGameInfoString.Length > 5)
        {
            try
            {
                newGameInfo = JsonUtility.FromJson<GameInfo>(newGameInfoString);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                newGameInfo = GameInfo.createNewGameInfo();
            }
        }
        else
        {
            newGameInfo = GameInfo.createNewGameInfo();
        }

        DataManager.instance.refreshValues(newGameInfo);

        byte[] savedData = System.Text.Encoding.ASCII.GetBytes(newGameInfoString);
        // An empty metadata update commits only the data, leaving the save's description and image
        // unchanged.
        var update = new SavedGameMetadataUpdate.Builder().Build();

        ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, update, savedData, OnSavedGameDataWritten);
    }

    void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] savedData)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            string cloudDataString;

            // An empty cloud save is treated as a fresh GameInfo, so the local data wins whenever
            // its MaxLevel is above that default.
            if (savedData.Length == 0)
            {
                // create new data
                var gameInfo = GameInfo.createNewGameInfo();
                string newData = JsonUtility.ToJson(gameInfo);
                cloudDataString = newData;
            }
            else
            {
                cloudDataString = System.Text.Encoding.ASCII.GetString(savedData);
            }

            string localDataString = DataManager.instance.getLocalGameInfoAsString();

            StringToGameData(cloudDataString, localDataString);
        }
        else
        {
            LoadLocal();
        }
    }

    void OnSavedGameDataWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // Runs whenever the commit callback fires and reports the score currently held by
        // DataManager.
        AddScoreToLeaderboard(GPGSIds.leaderboard_global_rankings, DataManager.instance.Pgameinfo.score);
    }

    public static void UnlockAchievement(string id)
    {
        // A progress of 100 unlocks the achievement in full, and the result of the report is not
        // checked.
        Social.ReportProgress(id, 100, success => { });
    }

    public static void IncrementAchievement(string id, int stepsToIncrement)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(id, stepsToIncrement, success => { });
    }

    public static void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }

    public bool IsItAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    public void ShowLeaderboardsUI()
    {
        // When no user is signed in, the button starts sign-in instead of showing the board.
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_global_rankings);
        }
        else
        {
            SignIn();
        }
    }
}
