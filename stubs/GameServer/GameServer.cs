// Stands in for the game's server: saved players and levels by facebookID, payments, compared scores and the statistics, kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Xml.Linq;

public class GameServer
{
	public class Data
	{
		public Dictionary<string, string[]> players = new Dictionary<string, string[]>();
		public List<string> payments = new List<string>();
		public List<string> scores = new List<string>();
	}

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
	readonly HttpListener listener = new HttpListener();
	readonly string file;
	readonly Data data = new Data();
	public readonly string url;

	public GameServer(string dataFolder)
	{
		Directory.CreateDirectory(dataFolder);
		file = Path.Combine(dataFolder, "gameserver.json");
		if (File.Exists(file))
			data = JsonSerializer.Deserialize<Data>(File.ReadAllText(file), options);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(() =>
		{
			try { while (true) answer(listener.GetContext()); }
			catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	void answer(HttpListenerContext context)
	{
		string text;
		try
		{
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			var form = System.Web.HttpUtility.ParseQueryString(body);
			lock (data) text = handle(form["action"], form);
		}
		catch (Exception e)
		{
			context.Response.StatusCode = 400;
			text = e.Message;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	string handle(string action, System.Collections.Specialized.NameValueCollection form)
	{
		string id = form["id"];
		if (action == "save")
		{
			if (string.IsNullOrEmpty(id)) throw new Exception("no facebookID");
			string[] saved = data.players.GetValueOrDefault(id) ?? new[] { "", "" };
			if (!string.IsNullOrEmpty(form["player"])) saved[0] = form["player"];
			if (!string.IsNullOrEmpty(form["levels"])) saved[1] = form["levels"];
			data.players[id] = saved;
		}
		else if (action == "load")
		{
			string[] saved = data.players.GetValueOrDefault(id) ?? new[] { "", "" };
			int mine = sum(saved[1], "userBestScore");
			var others = data.players.Where(p => p.Key != id && p.Value[1] != "").Select(p => sum(p.Value[1], "userBestScore")).ToList();
			int percent = others.Count(s => s < mine) * 100 / (others.Count + 1);
			return "ok;" + saved[0] + ";" + saved[1] + ";" + percent + ";" + (1 + others.Count(s => s > mine));
		}
		else if (action == "stat")
		{
			string tag = form["text"] == "pureSkill" ? "userBestScore" : form["text"] == "MostActive" ? "userAllKicks" : form["text"] == "MostPoints" ? "userAllScore" : throw new Exception("unknown statistic");
			var ranked = data.players.Where(p => p.Value[1] != "").Select(p => (id: p.Key, value: sum(p.Value[1], tag))).OrderByDescending(p => p.value).ToList();
			return string.Join(";", ranked.Select((p, i) => p.id + ":" + p.value + ":" + (i + 1)));
		}
		else if (action == "pay")
			data.payments.Add(form["text"]);
		else if (action == "compare")
		{
			string[] a = form["text"].Split(';');
			string salt = a[0] == "h" ? "LEVEL_SCORE_SALT_PLACEHOLDER" : "GLOBAL_SCORE_SALT_PLACEHOLDER";
			if (a.Length != 6 || Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(a[2] + a[3] + a[4] + salt))) != a[5])
				throw new Exception("wrong hash");
			data.scores.Add(form["text"]);
		}
		else
			throw new Exception("unknown action");
		File.WriteAllText(file, JsonSerializer.Serialize(data, options));
		return "ok";
	}

	static int sum(string levels, string tag)
	{
		return levels == "" ? 0 : XDocument.Parse(Uri.UnescapeDataString(levels)).Descendants(tag).Sum(e => (int)e);
	}
}
