/*
 * Drives the game from text commands instead of a player. Start resets the engine, prepares the
 * data folder, runs the server and Facebook hooks, registers every scene builder, then loads
 * "loading" and runs one frame, so scenes exist before that load. Run executes one command line
 * and captures all engine output meanwhile by wrapping Engine.Print, restoring it afterwards.
 * Execute splits the command word from its arguments and maps each command onto engine input,
 * physics or inspection calls; With turns object names into objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

// Does Unity's part: builds the scenes, runs the frames and takes the player's commands.
public static partial class Host
{
	/// <summary>
	/// The compiler removes any partial hook that no other part of Host implements, together with
	/// every call to it.
	/// </summary>
	static partial void StartGameServer(string dataFolder);
	static partial void StopGameServer();
	static partial void SetUpFacebook();
	static partial void SetLogin(bool accept);
	static partial void RegisterLevelScenes();
	static partial void RegisterHitFriendScenes();
	static partial void RegisterShopScene();
	static partial void RegisterStatisticsScenes();

	public static void Start(string dataFolder = null)
	{
		Engine.Reset();
		dataFolder = dataFolder ?? Path.Combine(Environment.CurrentDirectory, "example-data");
		Directory.CreateDirectory(dataFolder);
		Engine.DataPath = dataFolder;
		StartGameServer(dataFolder);
		SetUpFacebook();
		RegisterMenuScenes();
		RegisterLevelScenes();
		RegisterHitFriendScenes();
		RegisterShopScene();
		RegisterStatisticsScenes();
		Application.LoadLevel("loading");
		Engine.Frame();
	}

	public static void Stop() => StopGameServer();

	// Runs one command line; returns everything printed meanwhile.
	public static string Run(string commandLine)
	{
		var printed = new StringBuilder();
		var print = Engine.Print;
		Engine.Print = line => { printed.AppendLine(line); print(line); };
		try
		{
			// A FormatException here comes from float.Parse or int.Parse on a missing or malformed
			// number; any other exception still propagates once finally restores Print.
			Execute(commandLine.Trim());
		}
		catch (FormatException)
		{
			Engine.Print("bad number in: " + commandLine);
		}
		finally
		{
			Engine.Print = print;
		}
		return printed.ToString();
	}

	static void Execute(string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		// A token is either a quoted run, whose group 1 holds the text without quotes, or a run of
		// non-spaces: hit "lopta.HQ" target1 3 gives lopta.HQ, target1 and 3. An absent argument
		// reads as "", which Number rejects.
		var args = Regex.Matches(rest, "\"([^\"]*)\"|(\\S+)");
		string Arg(int i) => i < args.Count ? args[i].Groups[1].Success ? args[i].Groups[1].Value : args[i].Value : "";
		float Number(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
		switch (command)
		{
			case "": break;
			case "quit": Engine.QuitRequested = true; break;
			case "wait": Engine.Run(Number(0)); break;
			case "screen":
				foreach (var c in Engine.Controls) Engine.Print("#" + c.Index + " " + c.Kind + ": " + Regex.Replace(c.Text, @"\s*[\r\n]+\s*", " "));
				break;
			case "click":
				// the frame of the press, then one that shows what it did
				if (rest.StartsWith("#") ? Engine.Click(int.Parse(rest.Substring(1))) : Engine.Click(rest)) Engine.Run(0.04f);
				else Engine.Print("no control " + rest);
				break;
			case "type": Engine.Type(rest); Engine.Frame(); break;
			// touch takes the whole rest as the name, so a name with spaces works unquoted; swipe,
			// hit, enter and exit need quotes for such names.
			case "touch": With(rest, g => Engine.Touch(g)); break;
			case "swipe": With(Arg(0), g => Engine.Swipe(g, Number(1), Number(2))); break;
			case "hit": With(Arg(0), a => With(Arg(1), b => Engine.Collide(a, b, Number(2)))); break;
			case "enter": case "exit": With(Arg(0), a => With(Arg(1), b => Engine.Trigger(a, b, command == "enter"))); break;
			// Only the exact word accept allows login; anything else, including nothing, refuses
			// it.
			case "login": SetLogin(rest == "accept"); break;
			case "objects":
				foreach (var g in Engine.Objects)
				{
					var names = new StringBuilder();
					foreach (var c in g.GetComponents(typeof(Component))) names.Append(names.Length > 0 ? ", " : "").Append(c.GetType().Name);
					Engine.Print(g.name + ": " + names);
				}
				break;
			default: Engine.Print("unknown command " + command); break;
		}
	}

	static void With(string name, Action<GameObject> action)
	{
		var g = Engine.Find(name);
		if (g) action(g);
		else Engine.Print("no object " + name);
	}
}
