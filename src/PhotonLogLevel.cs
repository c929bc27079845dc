/// <summary>
/// Levels are ordered by verbosity, so a higher value includes everything a lower level logs.
/// </summary>
public enum PhotonLogLevel
{
    /// <summary>
    /// Show only errors. Minimal output. Note: Some misconfigurations are still logged as warnings.
    /// </summary>
    ErrorsOnly = 0,

    /// <summary>
    /// Logs some of the workflow, calls and results.
    /// </summary>
    Informational = 1,

    /// <summary>
    /// Every available log call gets into the console/log. Only use for debugging.
    /// </summary>
    Full = 2,
}
