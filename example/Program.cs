using System;

// Starts the game at its splash screen and plays the commands typed on standard input.
static class Program
{
	static void Main()
	{
		Host.Start();
		string line;
		while((line = Console.ReadLine()) != null)
			Host.Run(line);
	}
}
