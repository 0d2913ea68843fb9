using System;

/// <summary>
/// Starts the game at the main menu and reads typed commands, one a line, until the input ends or
/// the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int seed = 1;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seed")
            {
                seed = int.Parse(args[i + 1]);
            }
        }

        Host host = new Host(seed);
        Console.Write(host.Do("show"));
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(host.Do(line));
        }
    }
}
