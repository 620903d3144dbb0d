using System;
using System.Threading;

// Starts the stand-in cross-promotion server: dotnet run --project stubs/MoreGameServer -- [port]
int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
using MoreGameServer server = new MoreGameServer(port);
Console.WriteLine($"MoreGameServer listening on {server.Prefix} (MOREGAME_URL_HOST={server.Prefix}); Ctrl+C stops it.");
Thread.Sleep(Timeout.Infinite);
