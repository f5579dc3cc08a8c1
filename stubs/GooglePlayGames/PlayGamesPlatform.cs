// Stand-in for Google Play Games: sign-in succeeds unless a test sets refuseSignIn; it keeps the
// reported scores per leaderboard and progress per achievement, and its two UIs print them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static bool refuseSignIn;
        public static PlayGamesPlatform Instance { get; internal set; } = new PlayGamesPlatform();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in is settled inside the call, with no sign-in flow.
            authenticated = !refuseSignIn;
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) scores[board] = score;
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            if (authenticated) progress[achievementID] = value;
            callback(authenticated);
        }

        /// <summary>
        /// Both print the recorded progress or scores to the console instead of opening the Play
        /// Games screens.
        /// </summary>
        public void ShowAchievementsUI() => Console.WriteLine("Achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value + "%")));
        public void ShowLeaderboardUI() => Console.WriteLine("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
    }
}
