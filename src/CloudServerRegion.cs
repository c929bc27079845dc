/// <summary>
/// Available cloud server locations (usually referenced by their short name).
/// </summary>
public enum CloudServerRegion 
{
    /// <summary>Eu</summary>
    EU,
    /// <summary>US</summary>
    US,
    /// <summary>Asia</summary>
    Asia,
    /// <summary>Japan</summary>
    Japan,
}
