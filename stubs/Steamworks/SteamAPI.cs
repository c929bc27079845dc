// Stand-in for Steamworks.NET's SteamAPI: starts an in-memory Steam service and runs its
// callbacks; not the real Steam client.

namespace Steamworks
{
    /// <summary>
    /// Initialization and the callback pump of the stand-in service.
    /// </summary>
    public static class SteamAPI
    {
        /// <summary>Starts the service. Always succeeds; calling it again changes nothing.</summary>
        public static bool Init()
        {
            SteamService.Initialized = true;
            return true;
        }

        /// <summary>
        /// Hands the results of finished asynchronous calls to the CallResults set for them. Does
        /// nothing before Init.
        /// </summary>
        public static void RunCallbacks()
        {
            if (SteamService.Initialized)
            {
                SteamService.Dispatch();
            }
        }

        /// <summary>
        /// Stand-in only, for tests: forgets every achievement, stat, leaderboard and pending call
        /// result. Whether Init has run is kept.
        /// </summary>
        public static void Reset()
        {
            SteamService.Reset();
        }
    }
}
