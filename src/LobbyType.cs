/// <summary>Defines the Lobby types available at the MasterServer.</summary>
public enum LobbyType : byte
{
    /// <summary>
    /// Default lobby which is also used when you join rooms without lobby. No filter options available.
    /// </summary>
    Default = 1,

    /// <summary>
    /// With this lobby, you can use an SQL-like filter when you join rooms.
    /// </summary>
    SqlLobby,
}
