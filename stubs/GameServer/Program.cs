// Stand-in of the game's server: runs it alone until killed or until standard input closes.
using System;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 0;
            string answers = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--answers") answers = args[++i];
            }
            using var server = new Server(answers);
            server.Start(port);
            Console.WriteLine(server.BaseUrl);
            Console.In.ReadToEnd();
        }
    }
}
