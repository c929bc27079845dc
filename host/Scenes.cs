// Every scene the host can load and every prefab the scripts load, registered by their builders.
namespace GameHost
{
    public static class Scenes
    {
        public static void Register()
        {
            Prefabs.Register();
            MenuScenes.Register();
            LevelScenes.Register();
            LobbyScenes.Register();
            SelectionScenes.Register();
        }
    }
}
