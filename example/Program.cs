using System;

/// <summary>Starts the game at the main menu and plays the commands read from standard input, one a line.</summary>
public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while ((line = Console.ReadLine()) != null) Game.Run(line);
	}
}
