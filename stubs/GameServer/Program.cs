// Stand-in for the game's REST server: the console program, on the port of the first argument.
using System;
using System.Threading;

namespace GameServer
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (Server server = Server.Start(port))
            {
                Console.WriteLine("Game server on http://localhost:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
