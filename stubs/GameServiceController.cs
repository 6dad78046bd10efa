// Stand-in for the leaderboard and sign-in service (not its code): it keeps the best score reported.
using System;

namespace Plugin
{
    public class GameServiceController
    {
        public static GameServiceController instance = new GameServiceController();
        long best;

        public void ReportScore(long score, string id)
        {
            best = Math.Max(best, score);
        }

        public void ShowLeaderboardByID(int id)
        {
            Console.WriteLine("leaderboard " + id + ": best " + best);
        }
    }
}
