// Stand-in for the game engine's social API (UnityEngine.Social and its local platform), written
// from what this project's code calls. There is no online service: a report is kept in
// Local.Reported, where the host can list it.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum UserState { Online, Offline, Underage }

    public interface ILocalUser
    {
        UserState state { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public static class Social
    {
        public static ISocialPlatform Active = new Local();

        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ReportProgress(string id, double progress, Action<bool> callback) { Active.ReportProgress(id, progress, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// A local player who signs in at once while the service is reachable; reports succeed only
    /// while signed in.
    /// </summary>
    public class Local : ISocialPlatform, ILocalUser
    {
        /// <summary>Whether the sign-in service answers; the host turns it off to play offline.</summary>
        public static bool Reachable = true;
        /// <summary>Every report that succeeded: "score N LEADERBOARD" or "achievement ID".</summary>
        public static readonly List<string> Reported = new List<string>();

        UserState userState = UserState.Offline;

        public ILocalUser localUser { get { return this; } }
        public UserState state { get { return userState; } protected set { userState = value; } }
        public bool authenticated { get { return userState == UserState.Online; } }

        public void Authenticate(Action<bool> callback)
        {
            if (Reachable)
                userState = UserState.Online;
            callback(Reachable);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Report("score " + score + " " + board, callback);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Report("achievement " + achievementID, callback);
        }

        void Report(string entry, Action<bool> callback)
        {
            if (authenticated)
                Reported.Add(entry);
            callback(authenticated);
        }

        public void ShowAchievementsUI() { Show("achievement"); }
        public void ShowLeaderboardUI() { Show("score"); }

        void Show(string kind)
        {
            var shown = Reported.FindAll(r => r.StartsWith(kind + " "));
            Debug.Log("[social] " + kind + "s: " + (shown.Count == 0 ? "none" : string.Join(", ", shown)));
        }
    }
}
