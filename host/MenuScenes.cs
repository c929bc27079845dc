namespace GameHost
{
    public static class MenuScenes
    {
        public static void Register()
        {
        }
    }
}
