// Stand-in for the Google Play Games sign-in and achievement service: sign-in always succeeds,
// reports are kept in public lists (for the tests) and answered with success.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        /// <summary> (leaderboard id, score) in the order sent </summary>
        public List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();
        /// <summary> (achievement id, progress) in the order sent </summary>
        public List<KeyValuePair<string, double>> ReportedProgress = new List<KeyValuePair<string, double>>();

        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            ReportedScores.Add(new KeyValuePair<string, long>(board, score));
            callback(true);
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            ReportedProgress.Add(new KeyValuePair<string, double>(achievementId, progress));
            callback(true);
        }
    }
}
