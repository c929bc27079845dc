/// <summary>
/// Off is 0, so a default-initialised field means no synchronisation.
/// </summary>
public enum ViewSynchronization 
{
        /// <summary>
        /// Off
        /// </summary>
        Off,

        /// <summary>
        /// Reliable Delta-Compressed
        /// </summary>
        ReliableDeltaCompressed,

        /// <summary>
        /// Unreliable
        /// </summary>
        Unreliable,
        
        UnreliableOnChange,
}
