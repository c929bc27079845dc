// Stand-in for Steamworks.NET's handle and result types (SteamAPICall_t, SteamLeaderboard_t,
// LeaderboardFindResult_t, ELeaderboardUploadScoreMethod): values of an in-memory Steam service,
// not the real Steam client.

namespace Steamworks
{
    /// <summary>The handle of an asynchronous call; its result comes through a CallResult.</summary>
    public struct SteamAPICall_t
    {
        /// <summary>The handle of no call: what a refused call returns.</summary>
        public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);

        public ulong m_SteamAPICall;

        public SteamAPICall_t(ulong value)
        {
            m_SteamAPICall = value;
        }
    }

    /// <summary>The handle of a leaderboard, from FindLeaderboard's result.</summary>
    public struct SteamLeaderboard_t
    {
        public ulong m_SteamLeaderboard;

        public SteamLeaderboard_t(ulong value)
        {
            m_SteamLeaderboard = value;
        }
    }

    /// <summary>The result of SteamUserStats.FindLeaderboard.</summary>
    public struct LeaderboardFindResult_t
    {
        /// <summary>The board's handle, valid when it was found.</summary>
        public SteamLeaderboard_t m_hSteamLeaderboard;

        /// <summary>1 when the board was found, 0 when not.</summary>
        public byte m_bLeaderboardFound;
    }

    /// <summary>How an uploaded score treats the one already on the board.</summary>
    public enum ELeaderboardUploadScoreMethod
    {
        /// <summary>The board keeps the better (higher) of the stored and uploaded scores.</summary>
        k_ELeaderboardUploadScoreMethodKeepBest = 1
    }
}
