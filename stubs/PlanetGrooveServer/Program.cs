// Stand-in for the game's server, as a console program on localhost:
//   dotnet run --project stubs/PlanetGrooveServer -- --port 8080 --replies DIR
using System;
using System.Threading;

namespace PlanetGrooveStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8080;
            string replyFolder = "replies";
            for(int index = 0; index + 1 < args.Length; index += 2)
            {
                if(args[index] == "--port")
                {
                    port = int.Parse(args[index + 1]);
                }
                else if(args[index] == "--replies")
                {
                    replyFolder = args[index + 1];
                }
            }

            using(var server = new ReplyServer(port, replyFolder))
            {
                Console.WriteLine("Game server stand-in on port {0}, replies from {1}; Ctrl+C stops it", server.Port, replyFolder);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
