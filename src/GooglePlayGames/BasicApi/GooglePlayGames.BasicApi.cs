/*
 * Declares basic Play Games options: data source choice, an invitation handler delegate, and
 * leaderboard collection, start and time span values, with explicit numbers starting at one.
 */
using GooglePlayGames.OurUtils;

using GooglePlayGames.BasicApi.Multiplayer;

using GooglePlayGames.BasicApi.SavedGame;


namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    public delegate void
      InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public enum LeaderboardCollection
    {
        Public = 1, Social = 2
    }

    public enum LeaderboardStart

    {
        TopScores = 1,
        PlayerCentered = 2
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }
}
