// Starts the game server stand-in: GameServer [data folder] [port]. Runs until stopped (Ctrl+C).
using System;
using System.IO;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data");
            int port = args.Length > 1 ? int.Parse(args[1]) : 8080;
            using (var server = new GameServerStandIn(data, port) { LogWriter = Console.Out })
            {
                Console.WriteLine("game server stand-in on " + server.BaseUrl + " serving " + Path.GetFullPath(data));
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
