// Stand-in for the Unity player's program: boots the game and runs it in real time, with commands from standard input.
using System;
using System.Globalization;

namespace Player
{
    public static class Program
    {
        public static void Main()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            using var host = new Host(false);
            host.Start();
            host.RunRealTime(Console.In);
        }
    }
}
