/*
 * Wraps Steamworks user stats for achievements, counters and leaderboards. Each static call does
 * nothing unless SteamManager reports Steam as initialized. Leaderboard uploads take two steps.
 * UpdateLeaderBoard(LeaderBoard, int) parks the score in a static field, makes sure the single
 * shared instance exists, and starts an asynchronous board lookup. Its CallResult later delivers
 * the board handle to OnLeaderboardFindResult, which uploads the parked score.
 */
using Steamworks;
using UnityEngine;

public class AchievementManager
{
    CallResult<LeaderboardFindResult_t> LeaderboardFindResult;
    public static AchievementManager manager;
    /// <summary>
    /// Holds the score waiting for the lookup callback. A second UpdateLeaderBoard before the first
    /// callback replaces it.
    /// </summary>
    static int lastScore;
    public AchievementManager()
    {
        if (SteamManager.Initialized)
        {
            LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
        }
        else
        {
            Steamworks.SteamAPI.Init();
            LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
        }
    }
    /// <summary>
    /// Creates the shared instance lazily. The static leaderboard path calls this itself, so
    /// callers need not.
    /// </summary>
    public static void init()
    {
        if (manager == null)
            manager = new AchievementManager();
    }

    public static void ClearStats(bool achievements)
    {
        if (SteamManager.Initialized)
            SteamUserStats.ResetAllStats(achievements);
    }

    public static void UnlockAchievement(Achievement achievement)
    {
        if (SteamManager.Initialized)
        {
            bool b;
            SteamUserStats.GetAchievement(achievement.ToString(), out b);
            // The achievement is set and stored only while it is still locked, so repeat unlocks
            // trigger no store.
            if (!b)
            {
                bool b2 = SteamUserStats.SetAchievement(achievement.ToString());
                Debug.Log("Setting the achievement: " + achievement.ToString() + " - " + b2);
                SteamUserStats.StoreStats();
            }
        }
    }

    public static void UpdateLeaderBoard(LeaderBoard board, int score)
    {
        if (SteamManager.Initialized)
        {
            lastScore = score;
            init();
            manager.UpdateLeaderBoard(board.ToString());
        }
    }

    public static void UpdateStat(Stat stat, int val = 1)
    {
        if (SteamManager.Initialized)
        {
            int oldVal;
            SteamUserStats.GetStat(stat.ToString(), out oldVal);
            // Adds val to the current value. The default of 1 counts one event, e.g. 7 becomes 8.
            SteamUserStats.SetStat(stat.ToString(), oldVal + val);
            
            SteamUserStats.StoreStats();
        }
    }

    public void UpdateLeaderBoard(string boardName)
    {
        SteamAPICall_t leaderboard = SteamUserStats.FindLeaderboard(boardName);
        LeaderboardFindResult.Set(leaderboard);
    }

    void OnLeaderboardFindResult(LeaderboardFindResult_t pCallback, bool bIOFailure)
    {
        Debug.Log("[" + 1104 + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);
        if (pCallback.m_bLeaderboardFound != 0)
        {
            SteamLeaderboard_t hLeaderboard = pCallback.m_hSteamLeaderboard;
            // KeepBest makes Steam keep the better of the stored and new score. lastScore is
            // cleared once the upload request is issued.
            SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(hLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, lastScore, null, 0);
            lastScore = 0;
        }
    }
}
