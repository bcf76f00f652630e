// Stand-in for SQL Server with the terminal database: starts the TDS server on 127.0.0.1.
// Usage: SqlServer.exe [port] (default: the port in the program's shipped settings).
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace SqlServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            int port = args.Length > 0
                ? int.Parse(args[0])
                : int.Parse(File.ReadAllLines(Path.Combine(dir, "PelveRix.settings"))
                    .First(line => line.StartsWith("Port=")).Substring(5).Trim());
            var server = new TdsServer(new TerminalDatabase(Path.Combine(dir, "seed.xml")), port);
            Console.Error.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
