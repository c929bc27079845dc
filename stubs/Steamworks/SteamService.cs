// Stand-in for the Steam client service behind Steamworks.NET: an in-memory store of
// achievements, stats and leaderboards, and the queue of asynchronous call results. Not the real
// Steam client.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    /// <summary>A leaderboard in the store.</summary>
    internal sealed class Leaderboard
    {
        internal string Name;
        internal ulong Handle;
        internal bool HasScore;
        internal int Score;
    }

    /// <summary>
    /// The service's state. Every change it stores prints one line through Debug.Log.
    /// </summary>
    internal static class SteamService
    {
        internal static bool Initialized;

        internal static readonly HashSet<string> Achievements = new HashSet<string>();
        internal static readonly Dictionary<string, int> Stats = new Dictionary<string, int>();
        internal static readonly Dictionary<string, Leaderboard> BoardsByName = new Dictionary<string, Leaderboard>();
        internal static readonly Dictionary<ulong, Leaderboard> BoardsByHandle = new Dictionary<ulong, Leaderboard>();

        private static ulong nextCall = 1;
        private static ulong nextBoard = 1;
        private static readonly List<KeyValuePair<ulong, object>> finished = new List<KeyValuePair<ulong, object>>();
        private static readonly Dictionary<ulong, ICallResultTarget> waiting = new Dictionary<ulong, ICallResultTarget>();

        internal static void Print(string line)
        {
            Debug.Log("Steam: " + line);
        }

        /// <summary>The board of that name, created when absent.</summary>
        internal static Leaderboard FindOrCreateBoard(string name)
        {
            Leaderboard board;
            if (!BoardsByName.TryGetValue(name, out board))
            {
                board = new Leaderboard();
                board.Name = name;
                board.Handle = nextBoard++;
                BoardsByName[name] = board;
                BoardsByHandle[board.Handle] = board;
            }
            return board;
        }

        /// <summary>A new call whose result is ready for the next RunCallbacks.</summary>
        internal static SteamAPICall_t Finish(object result)
        {
            SteamAPICall_t call = new SteamAPICall_t(nextCall++);
            finished.Add(new KeyValuePair<ulong, object>(call.m_SteamAPICall, result));
            return call;
        }

        internal static void Register(SteamAPICall_t call, ICallResultTarget target)
        {
            waiting[call.m_SteamAPICall] = target;
        }

        internal static void Unregister(SteamAPICall_t call, ICallResultTarget target)
        {
            ICallResultTarget current;
            if (waiting.TryGetValue(call.m_SteamAPICall, out current) && ReferenceEquals(current, target))
            {
                waiting.Remove(call.m_SteamAPICall);
            }
        }

        /// <summary>
        /// Hands every finished result to the CallResult waiting for it, in call order. A result
        /// nobody waits for is dropped.
        /// </summary>
        internal static void Dispatch()
        {
            List<KeyValuePair<ulong, object>> ready = new List<KeyValuePair<ulong, object>>(finished);
            finished.Clear();
            foreach (KeyValuePair<ulong, object> entry in ready)
            {
                ICallResultTarget target;
                if (waiting.TryGetValue(entry.Key, out target))
                {
                    waiting.Remove(entry.Key);
                    target.Deliver(entry.Value);
                }
            }
        }

        /// <summary>Empties the store and the call queue; the initialized state stays.</summary>
        internal static void Reset()
        {
            Achievements.Clear();
            Stats.Clear();
            BoardsByName.Clear();
            BoardsByHandle.Clear();
            finished.Clear();
            waiting.Clear();
            nextCall = 1;
            nextBoard = 1;
        }
    }
}
