namespace GameHost
{
    public static class LevelScenes
    {
        public static void Register()
        {
        }
    }
}
