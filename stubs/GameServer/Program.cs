// Stand-in for the game's storage server host: runs StorageServer on a port until Enter or Ctrl+C; not the real server.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            using (StorageServer server = StorageServer.Start(port))
            {
                Console.WriteLine(server.Url);
                ManualResetEventSlim done = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                // Enter stops it; with no console input (stdin closed) only Ctrl+C/kill does.
                new Thread(() => { if (Console.ReadLine() != null) done.Set(); }) { IsBackground = true }.Start();
                done.Wait();
            }
        }
    }
}
