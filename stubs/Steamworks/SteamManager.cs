// Stand-in for Steamworks.NET's SteamManager script: starts the in-memory Steam service (not the
// real Steam client), keeps itself across scenes and runs the service's callbacks every frame.
using Steamworks;
using UnityEngine;

/// <summary>
/// The one Steam manager. The first instance initializes Steam and survives scene loads; any later
/// instance destroys its own GameObject.
/// </summary>
public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;
    private bool initialized;

    /// <summary>True while a live SteamManager has initialized Steam.</summary>
    public static bool Initialized
    {
        get { return instance != null && instance.initialized; }
    }

    private void Awake()
    {
        if (instance != null && !ReferenceEquals(instance, this))
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        initialized = SteamAPI.Init();
    }

    private void Update()
    {
        if (initialized)
        {
            SteamAPI.RunCallbacks();
        }
    }

    private void OnDestroy()
    {
        if (ReferenceEquals(instance, this))
        {
            instance = null;
        }
    }
}
