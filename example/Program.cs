// The example host: starts the game as Unity would and runs typed commands (see Runner).
using System;
using System.IO;

public static class Program
{
	/// <summary>dotnet run --project example -- [--prefs FILE] [SCRIPT]</summary>
	public static int Main(string[] args)
	{
		string prefs = null;
		string script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else script = args[i];
		}
		Runner runner = new Runner(prefs);
		Console.Write(runner.Start());
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while (!runner.Finished && (line = input.ReadLine()) != null)
		{
			Console.Write(runner.Execute(line));
		}
		return 0;
	}
}
