using System;

// Starts the game the way a player does: the first scene, then one typed command a line until the
// input ends. Settings come as --name value arguments or FISH_NAME environment variables.
public static class Program
{
    public static int Main(string[] args)
    {
        Host.Settings settings = Host.Settings.FromArgs(args);
        Host.Start(settings);
        string line;
        while ((line = Console.ReadLine()) != null && !UnityEngine.Engine.Quit)
        {
            string output = Host.Command(line);
            if (!string.IsNullOrEmpty(output)) Console.WriteLine(output);
        }
        return 0;
    }
}
