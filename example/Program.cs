using System;

/// <summary>
/// Starts the game in the example host and runs one typed command a line until the input ends or
/// the game quits. The first argument, if given, is the folder that holds the saves.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : null);
		Console.WriteLine("Title screen ready. Commands: frames N, days N, tap NAME, click TEXT, select TEXT, press NAME [ARG], key K, screen");
		string line;
		while(!UnityEngine.Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string output = Host.Do(line);
			if(output.Length > 0)
			{
				Console.WriteLine(output);
			}
		}
	}
}
