using System;
using UnityEngine;

public static class Program
{
	// Usage: Example [--data DIR]; then one command a line on standard input.
	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--data");
		Host.Start(i >= 0 && i + 1 < args.Length ? args[i + 1] : null);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Host.Run(line);
		Host.Stop();
	}
}
