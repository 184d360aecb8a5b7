// Stand-in for the hosted Parse server: starts Server from the command line.
// Usage: ParseServer [--port 1337] [--app-id YOUR_PARSE_APPLICATION_ID] [--data DIR]
using System;
using System.Threading;

namespace ParseServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string Option(string name, string fallback)
            {
                var i = Array.IndexOf(args, name);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;
            }

            var port = int.Parse(Option("--port", "1337"));
            var applicationId = Option("--app-id", Server.DefaultApplicationId);
            var data = Option("--data", Server.DefaultDataDirectory);
            Server.Start(port, applicationId, data);
            Console.WriteLine($"Parse server stand-in: http://127.0.0.1:{port}/parse (application id {applicationId}, data {data})");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
