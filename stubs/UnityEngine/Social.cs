// Stand-in for the Unity engine (UnityEngine.Social, UnityEngine.SocialPlatforms): the social platform API and a local platform
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { string userName { get; } string id { get; } }
    public interface ILocalUser : IUserProfile { void Authenticate(Action<bool> callback); bool authenticated { get; } }
    /// <summary>
    /// Unity's ISocialPlatform also declares calls that load users, scores, achievements and
    /// leaderboards and that create them; only reporting and the two UI calls are here.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform active;
        public static ISocialPlatform Active { get => active ?? (active = new LocalPlatform()); set => active = value; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

        // The default platform: its user signs in as "Local Player"; scores and progress are kept and shown as text.
        class LocalPlatform : ISocialPlatform, ILocalUser
        {
            readonly Dictionary<string, long> scores = new Dictionary<string, long>();
            readonly Dictionary<string, double> progress = new Dictionary<string, double>();
            public bool authenticated { get; private set; }
            public string userName => "Local Player";
            public string id => "0";
            public ILocalUser localUser => this;
            public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
            public void ReportScore(long score, string board, Action<bool> callback) { scores[board] = score; callback?.Invoke(true); }
            public void ReportProgress(string achievementID, double value, Action<bool> callback) { progress[achievementID] = value; callback?.Invoke(true); }
            public void ShowAchievementsUI() { foreach (var p in progress) Console.Out.WriteLine("Achievement " + p.Key + ": " + p.Value); }
            public void ShowLeaderboardUI() { foreach (var s in scores) Console.Out.WriteLine("Leaderboard " + s.Key + ": " + s.Value); }
        }
    }
}
