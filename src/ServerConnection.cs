/// <summary>
/// The exact servers available.
/// </summary>
public enum ServerConnection
{
    /// <summary>
    /// This server is where matchmaking gets done and where rooms are listed.
    /// </summary>
    MasterServer,

    /// <summary>
    /// This server handles a number of game rooms and actual gameplay.
    /// </summary>
    GameServer,

    /// <summary>
    /// NameServer is the last member, so its implicit value is 2.
    /// </summary>
    NameServer
}
