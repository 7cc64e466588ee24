// The Launcher: the host's part of the Unity player (see README.md).
using System;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("Launcher: the start scene is not built yet.");
            return 0;
        }
    }
}
