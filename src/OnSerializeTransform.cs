/// <summary>
/// Transform values that can be synced.
/// </summary>
public enum OnSerializeTransform 
{
    OnlyPosition,

    OnlyRotation,

    OnlyScale,

    /// <summary>
    /// Sends position and rotation only, leaving scale unsynced.
    /// </summary>
    PositionAndRotation,

    All,
}
