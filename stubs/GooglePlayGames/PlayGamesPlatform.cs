// Stand-in for Google Play Games (GooglePlayGames): a local player signs in; scores and achievements are kept in memory
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() => this;
            public Builder RequestServerAuthCode(bool forceRefresh) => this;
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    // The game only names this namespace in a using line.
    internal class Unused { }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public string userName => "Local Player";
        public string id => "local";
        public bool authenticated { get; internal set; }

        /// <summary>
        /// In this stub sign-in succeeds at once with no account prompt, unlike Play Games, where
        /// it can fail or be cancelled.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: signed in as " + userName);
            callback(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform();
                return instance;
            }
        }

        // Initialised once per game: later calls are ignored, unless the engine was reset for a fresh game
        // (Social.Active is no longer this platform), which gets a fresh platform with nobody signed in.
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null || Social.Active != instance) instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        public ISavedGameClient SavedGame => new LocalSavedGameClient(user);

        public void SignOut()
        {
            user.authenticated = false;
            Debug.Log("Play Games: signed out");
        }

        /// <summary>
        /// In this stub the score is kept in memory and lost on exit, unlike Play Games, which
        /// sends it to the service.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (user.authenticated && (!scores.TryGetValue(board, out best) || score > best)) scores[board] = score;
            callback(user.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) achievements[achievementID] = progress;
            callback(user.authenticated);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            double done;
            achievements.TryGetValue(achievementID, out done);
            if (user.authenticated) achievements[achievementID] = done + steps;
            callback(user.authenticated);
        }

        /// <summary>
        /// In this stub the achievements are printed to the log instead of opening the Play Games
        /// achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games achievements:");
            foreach (var a in achievements) Debug.Log("  " + a.Key + ": " + a.Value);
        }

        public void ShowLeaderboardUI()
        {
            foreach (var board in scores.Keys) ShowLeaderboardUI(board);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            long score;
            Debug.Log("Play Games leaderboard " + leaderboardId + ": " +
                (scores.TryGetValue(leaderboardId, out score) ? user.userName + " " + score : "no scores"));
        }
    }
}
