/// <summary>Scopes the connection level.</summary>
public enum ConnectionState : int
{
    /// <summary>The connection is unavailable.</summary>
    Disconnected,

    /// <summary>The clients are establishing connection. Up to one of the three server types.</summary>
    Connecting,

    /// <summary>The client is connected to a Photon Server. That can be the Master, Game or Lobby Server.</summary>
    Connected,

    /// <summary>The connection is available but being closed. Up to one of the three server types.</summary>
    Disconnecting,

    /// <summary>The "fallback" server is being called to find the address of an available Master Server.</summary>
    InitializingApplication,
}
