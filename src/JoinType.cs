/// <summary>
/// Summarizes the differences of the join operations.
/// </summary>
internal enum JoinType
{
    /// <summary>Explicitly create (and join) a room.</summary>
    CreateGame,

    /// <summary>Explicitly join a room.</summary>
    JoinGame,

    /// <summary>Join any available room that matches the filter.</summary>
    JoinRandomGame,

    /// <summary>Called without Lobby: The game-room is created if it does not exist.</summary>
    JoinOrCreateOnDemand,
}
