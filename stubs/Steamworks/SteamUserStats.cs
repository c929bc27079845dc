// Stand-in for Steamworks.NET's SteamUserStats: achievements, int stats and leaderboards kept in
// memory by a stand-in Steam service, not the real Steam client. Each stored change prints a line.

namespace Steamworks
{
    /// <summary>
    /// The player's achievements, stats and leaderboard scores. Any name is valid: an unknown
    /// achievement is not achieved, an unknown stat is 0, an unknown board is created when found.
    /// Every call fails (false, or an invalid call handle) before SteamAPI.Init.
    /// </summary>
    public static class SteamUserStats
    {
        /// <summary>Whether the achievement is set.</summary>
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = false;
            if (!SteamService.Initialized || pchName == null)
            {
                return false;
            }
            pbAchieved = SteamService.Achievements.Contains(pchName);
            return true;
        }

        /// <summary>Sets the achievement.</summary>
        public static bool SetAchievement(string pchName)
        {
            if (!SteamService.Initialized || pchName == null)
            {
                return false;
            }
            if (SteamService.Achievements.Add(pchName))
            {
                SteamService.Print("achievement " + pchName + " set");
            }
            return true;
        }

        /// <summary>The stat's value; 0 for a stat never set.</summary>
        public static bool GetStat(string pchName, out int pData)
        {
            pData = 0;
            if (!SteamService.Initialized || pchName == null)
            {
                return false;
            }
            SteamService.Stats.TryGetValue(pchName, out pData);
            return true;
        }

        /// <summary>Sets the stat's value.</summary>
        public static bool SetStat(string pchName, int nData)
        {
            if (!SteamService.Initialized || pchName == null)
            {
                return false;
            }
            int old;
            if (!SteamService.Stats.TryGetValue(pchName, out old) || old != nData)
            {
                SteamService.Stats[pchName] = nData;
                SteamService.Print("stat " + pchName + " = " + nData);
            }
            return true;
        }

        /// <summary>Commits the changes: in memory they are already kept, so this only answers.</summary>
        public static bool StoreStats()
        {
            return SteamService.Initialized;
        }

        /// <summary>Clears every stat, and every achievement too when bAchievementsToo.</summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (!SteamService.Initialized)
            {
                return false;
            }
            SteamService.Stats.Clear();
            if (bAchievementsToo)
            {
                SteamService.Achievements.Clear();
                SteamService.Print("all stats and achievements reset");
            }
            else
            {
                SteamService.Print("all stats reset");
            }
            return true;
        }

        /// <summary>
        /// Finds the leaderboard of that name, creating it when absent. The LeaderboardFindResult_t
        /// arrives on the next SteamAPI.RunCallbacks; an empty name is not found.
        /// </summary>
        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            if (!SteamService.Initialized)
            {
                return SteamAPICall_t.Invalid;
            }
            LeaderboardFindResult_t result = new LeaderboardFindResult_t();
            if (!string.IsNullOrEmpty(pchLeaderboardName))
            {
                Leaderboard board = SteamService.FindOrCreateBoard(pchLeaderboardName);
                result.m_hSteamLeaderboard = new SteamLeaderboard_t(board.Handle);
                result.m_bLeaderboardFound = 1;
            }
            return SteamService.Finish(result);
        }

        /// <summary>
        /// Uploads a score with KeepBest, the method the game uses: the board keeps the higher of
        /// the stored and uploaded scores, at once. Score details are accepted and not kept. An
        /// unknown board handle returns an invalid call.
        /// </summary>
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            Leaderboard board;
            if (!SteamService.Initialized
                || !SteamService.BoardsByHandle.TryGetValue(hSteamLeaderboard.m_SteamLeaderboard, out board))
            {
                return SteamAPICall_t.Invalid;
            }
            if (!board.HasScore || nScore > board.Score)
            {
                board.HasScore = true;
                board.Score = nScore;
                SteamService.Print("leaderboard " + board.Name + " score " + nScore + " kept");
            }
            else
            {
                SteamService.Print("leaderboard " + board.Name + " score " + nScore + " not kept, best " + board.Score);
            }
            return SteamService.Finish(null);
        }
    }
}
