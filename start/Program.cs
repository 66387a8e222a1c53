using System;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene, runs the loop and reads typed input as the device would give it.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // The game server's address is a setting; it defaults to this machine.
        string serverUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        if (string.IsNullOrEmpty(serverUrl))
            serverUrl = "http://localhost:5080/";

        Scene.Build(serverUrl);
        // Start-up runs a frame per loading step; a second of play loads the main screen.
        EngineLoop.Run(1f);
        Console.WriteLine("ready: click NAME | wait SECONDS | quit");

        string line;
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Command(line))
                break;
        }
        return 0;
    }

    /// <summary> Runs one typed command; false once the program is to end. </summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;

        switch (words[0])
        {
            case "click":
                GameObject go = words.Length > 1 ? GameObject.Find(words[1]) : null;
                if (go == null)
                {
                    Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : ""));
                    break;
                }
                go.SendMessage("OnClick");
                EngineLoop.Frame();
                Console.WriteLine("clicked " + words[1]);
                break;
            case "wait":
                float seconds;
                if (words.Length < 2 || !float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                {
                    Console.WriteLine("wait takes a number of seconds");
                    break;
                }
                EngineLoop.Run(seconds);
                Console.WriteLine("waited " + words[1] + " s");
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return !EngineLoop.QuitRequested;
    }
}
