using System;
using UnityEngine;

/// <summary>
/// Loads the scene and plays it from commands on standard input, printing the state after each. The special-skin config
/// URL comes from the first argument, else SPECIAL_SKIN_CONFIG_URL, else stays empty.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SPECIAL_SKIN_CONFIG_URL");
        Scene.Load(url);
        Console.WriteLine("commands: " + Commands.Help);
        Console.WriteLine(Commands.State());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Console.WriteLine(Commands.State());
        }
        // Unity saves PlayerPrefs on quit.
        PlayerPrefs.Save();
    }
}
