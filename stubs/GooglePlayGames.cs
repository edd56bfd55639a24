// Stand-in for the Google Play Games plugin (namespaces GooglePlayGames and
// GooglePlayGames.BasicApi). A local player signs in unless a test makes sign-in refuse; the
// leaderboards keep each one's best reported score, and the UI calls print what they would show.
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance;
        /// <summary>
        /// Set by a test to make every sign-in refuse.
        /// </summary>
        public static bool refuseSignIn;

        private bool authenticated;
        private readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
        }

        public static void Activate()
        {
        }

        public bool IsAuthenticated()
        {
            return authenticated;
        }

        public void Authenticate(Action<bool> callback)
        {
            Authenticate(callback, false);
        }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            authenticated = !refuseSignIn;
            Console.WriteLine(authenticated ? "Play Games: signed in" : "Play Games: sign-in refused");
            callback(authenticated);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Play Games: achievements");
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Play Games: leaderboards");
            foreach (KeyValuePair<string, long> board in best)
                Console.WriteLine(board.Key + ": " + board.Value);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.ContainsKey(board) || score > best[board])
                best[board] = score;
            callback(true);
        }
    }
}
