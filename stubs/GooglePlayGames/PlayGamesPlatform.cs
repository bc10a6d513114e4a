// Plain stand-in for the Google Play Games sign-in and leaderboard service: no server; sign-in always succeeds.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void Activate() { Social.Active = new PlayGamesPlatform(); }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) scores[board] = score;
            callback(authenticated);
        }

        /// <summary>
        /// Here it only logs the last score stored for the board, while the real platform opens its
        /// leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string board)
        {
            long score;
            Debug.Log("Leaderboard " + board + ": " + (scores.TryGetValue(board, out score) ? score.ToString() : "no scores"));
        }

        public void SignOut() { authenticated = false; }
    }
}
