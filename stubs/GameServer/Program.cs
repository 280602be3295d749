// Console start of the game-server stand-in (see Server.cs):
//   dotnet run --project stubs/GameServer -- [--port N] [reply folders...]
// The port defaults to the one of the url in Resources/settings.json, the folder to replies/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = 0;
			List<string> dirs = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port")
					port = int.Parse(args[++i]);
				else
					dirs.Add(args[i]);
			}
			if (port == 0)
			{
				string settings = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "settings.json"));
				port = new Uri(JsonDocument.Parse(settings).RootElement.GetProperty("url").GetString()).Port;
			}
			if (dirs.Count == 0)
				dirs.Add(Path.Combine(AppContext.BaseDirectory, "replies"));

			Server server = new Server();
			server.Start(port, dirs.ToArray());
			Console.WriteLine("game server stand-in on " + server.Url + ", replies from " + string.Join(", ", dirs));
			Console.WriteLine("Ctrl+C stops it");
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		}
	}
}
