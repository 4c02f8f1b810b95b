// Stand-in for the four remote SOAP services (entries, files, emails, polls) that the library
// reaches. The real services cannot be had here; this small server answers the library's proxies
// with the library's own response types, keeping its state in memory.
using System;
using System.IO;
using System.Threading;

namespace ServicesStub
{
    public static class Program
    {
        /// <summary>
        /// Arguments: --port N (8731), --token T (stub-token), --files DIR (a temp folder),
        /// --data FILE (data.xml beside the program).
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 8731;
            string token = "stub-token";
            string files = Path.Combine(Path.GetTempPath(), "promo-stub-files");
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--token": token = args[i + 1]; break;
                    case "--files": files = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    default: throw new ArgumentException("Unknown argument " + args[i]);
                }
            }
            using (var server = new StubServer(port, token, files, data))
            {
                server.Start();
                Console.WriteLine("Services stand-in listening on http://127.0.0.1:{0}/ (files in {1})", port, files);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
