// Stand-in for Unity Ads (namespace UnityEngine.Advertisements). No ad is shown: a view ends at
// once with a finished result, and only a test sets another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static string gameId;
        /// <summary>
        /// How each view ends; a test may set Skipped or Failed.
        /// </summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad " + placementId + ": " + result);
            options.resultCallback(result);
        }
    }
}
