// The host's start: one typed command a line on standard input, answers on standard output, the game's
// Debug.Log messages on standard error.
using System;

public static class Program
{
	public static void Main ()
	{
		var host = new Host ();
		Console.WriteLine (host.Run ("show"));
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			string answer = host.Run (line);
			if (answer.Length > 0) Console.WriteLine (answer);
		}
	}
}
