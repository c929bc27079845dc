// Stand-in for Steamworks.NET's SteamFriends: the player's identity from an in-memory Steam
// service, not the real Steam client.
using System;

namespace Steamworks
{
    /// <summary>
    /// The local player's Steam identity.
    /// </summary>
    public static class SteamFriends
    {
        /// <summary>The player's name: the name of the user running the game.</summary>
        public static string GetPersonaName()
        {
            return Environment.UserName;
        }
    }
}
