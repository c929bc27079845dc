/// <summary>
/// Available services for custom authentication.
/// </summary>
public enum CustomAuthenticationType : byte
{
    /// <summary>(0) Non-specific system.</summary>
    Custom = 0,

    /// <summary>(1) Steam (http://partner.steamgames.com/).</summary>
    Steam = 1,

    /// <summary>(2) Facebook (http://developers.facebook.com/).</summary>
    Facebook = 2,

    /// <summary>(255) None is the default for some platforms (no external links).</summary>
    None = byte.MaxValue
}
