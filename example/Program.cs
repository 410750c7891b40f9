// The start: loads a level by its number or name, then reads one command a line from standard input.
using System;

public static class Program
{
	public static int Main (string[] args)
	{
		if (!Host.Start (args.Length > 0 ? args [0] : "0"))
			return 1;
		string line;
		while ((line = Console.ReadLine ()) != null)
			Host.Run (line);
		return 0;
	}
}
