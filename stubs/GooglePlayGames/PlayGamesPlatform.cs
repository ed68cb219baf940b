// Stand-in for the Play Games plug-in (GooglePlayGames): one local player signs in, scores are kept
// per board and printed, and the leaderboard UI prints the boards. No network.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesUserProfile : IUserProfile
    {
        public string userName { get; private set; }
        public string id { get; private set; }
        public string AvatarURL { get; private set; }

        protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
        {
            userName = displayName;
            id = playerId;
            AvatarURL = avatarUrl;
        }
    }

    public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
    {
        public bool authenticated { get; internal set; }

        internal PlayGamesLocalUser() : base("Local Player", "local", string.Empty) { }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        /// <summary>Each board's last reported score, and how often the boards were shown.</summary>
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public int leaderboardShown;

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null || UnityEngine.Social.Active != Instance) Instance = new PlayGamesPlatform();
            UnityEngine.Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void SignOut() { user.authenticated = false; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated) { callback(false); return; }
            scores[board] = score;
            Console.WriteLine("Score " + score + " reported to " + board);
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            leaderboardShown++;
            Console.WriteLine("Leaderboards:");
            foreach (KeyValuePair<string, long> s in scores) Console.WriteLine("  " + s.Key + ": " + s.Value);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>Positive values are successes, negative ones failures.</summary>
    public enum ResponseStatus
    {
        Success = 1,
        SuccessWithStale = 2,
        InternalError = -1
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>The scripts import this namespace; nothing in it is called.</summary>
    public enum SavedGameRequestStatus { Success = 1, InternalError = -1 }
}
