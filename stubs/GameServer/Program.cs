// Starts the game-server stand-in: dotnet run --project stubs/GameServer -- <port> <data folder>
using System;
using System.Threading;

var server = new GameServer(int.Parse(args[0]), args[1]);
server.Start();
Console.WriteLine("Game server stand-in on http://127.0.0.1:{0}/ serving {1}", args[0], args[1]);
Thread.Sleep(Timeout.Infinite);
