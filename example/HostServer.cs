public static partial class Host
{
	static GameServer server;

	/// <summary>
	/// Starts the game server on the data folder and gives every ServerRequest its url.
	/// </summary>
	static partial void StartGameServer(string dataFolder)
	{
		server = new GameServer(dataFolder);
		ServerRequest.url = server.url;
	}

	static partial void StopGameServer()
	{
		server?.Stop();
	}
}
