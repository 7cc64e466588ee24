// A plain stand-in for the game's servers on loopback (not the real servers): an HTTP part that serves
// the files start-up fetches (www/ beside this file), a TCP part speaking the game's own wire format,
// and a room part for the room battles (RoomPart.cs).
// Usage: dotnet run --project stubs/GameServer -- [--http PORT] [--tcp PORT] [--room PORT]
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int httpPort = 8093, tcpPort = 9001, roomPort = 9002;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--http") httpPort = int.Parse(args[i + 1]);
                else if (args[i] == "--tcp") tcpPort = int.Parse(args[i + 1]);
                else if (args[i] == "--room") roomPort = int.Parse(args[i + 1]);
            }
            var http = new HttpPart(Path.Combine(AppContext.BaseDirectory, "www"), httpPort);
            http.Start();
            var tcp = new TcpPart(Path.Combine(AppContext.BaseDirectory, "player.txt"), tcpPort);
            tcp.Start();
            new RoomPart(roomPort).Start();
            Console.WriteLine("game-server stand-in: http on 127.0.0.1:" + httpPort + ", tcp on 127.0.0.1:" + tcpPort + ", room on 127.0.0.1:" + roomPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
