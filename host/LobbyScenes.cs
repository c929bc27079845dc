namespace GameHost
{
    public static class LobbyScenes
    {
        public static void Register()
        {
        }
    }
}
