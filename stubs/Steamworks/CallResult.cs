// Stand-in for Steamworks.NET's CallResult<T>: delivers the result of one asynchronous call of an
// in-memory Steam service (not the real Steam client) on a later SteamAPI.RunCallbacks.

namespace Steamworks
{
    /// <summary>What SteamAPI.RunCallbacks hands a finished call's result to.</summary>
    internal interface ICallResultTarget
    {
        void Deliver(object result);
    }

    /// <summary>
    /// Waits for one call at a time: Set names the call, and its result reaches the delegate on a
    /// later SteamAPI.RunCallbacks. A second Set before then replaces the first.
    /// </summary>
    public sealed class CallResult<T> : ICallResultTarget where T : struct
    {
        /// <summary>Receives the result; bIOFailure is true when the result could not be had.</summary>
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private readonly APIDispatchDelegate func;
        private SteamAPICall_t pending = SteamAPICall_t.Invalid;

        private CallResult(APIDispatchDelegate func)
        {
            this.func = func;
        }

        /// <summary>A CallResult that hands its results to func.</summary>
        public static CallResult<T> Create(APIDispatchDelegate func)
        {
            return new CallResult<T>(func);
        }

        /// <summary>
        /// Waits for hAPICall's result, dropping any call waited for before. An invalid handle just
        /// stops the waiting.
        /// </summary>
        public void Set(SteamAPICall_t hAPICall)
        {
            SteamService.Unregister(pending, this);
            pending = hAPICall;
            if (hAPICall.m_SteamAPICall != SteamAPICall_t.Invalid.m_SteamAPICall)
            {
                SteamService.Register(hAPICall, this);
            }
        }

        void ICallResultTarget.Deliver(object result)
        {
            pending = SteamAPICall_t.Invalid;
            if (func == null)
            {
                return;
            }
            if (result is T)
            {
                func((T) result, false);
            }
            else
            {
                func(default(T), true);
            }
        }
    }
}
