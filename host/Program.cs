// The host plays the Unity player's part: it builds the scenes and prefabs the scripts expect,
// runs the engine loop a frame at a time, and reads its commands from standard input.
using System;

namespace GameHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Player player = new Player(Console.Out);
            player.Boot(args.Length > 0 ? args[0] : "00_Splash");
            string line;
            while (!player.Quit && (line = Console.In.ReadLine()) != null)
            {
                try
                {
                    player.Execute(line);
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException)
                {
                    Console.Error.WriteLine("command refused: " + e.Message);
                }
            }
            return 0;
        }
    }
}
