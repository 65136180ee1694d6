// Command line for the stand-in of the help-desk server's api/index.php:
//   mono ApiServer.exe <port> <data folder>     (runs until killed)
using System;
using System.Threading;

namespace ApiServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: ApiServer.exe <port> <data folder>");
                return 2;
            }
            Server server = new Server(port, args[1]);
            server.Start();
            Console.WriteLine("ApiServer listening on http://127.0.0.1:" + port + "/api/index.php, data in " + args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
