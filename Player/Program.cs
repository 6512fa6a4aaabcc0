using System;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the engine's part: creates the scene's GameController and runs frames until stopped
/// (Ctrl+C, or after --frames N). Options: --data DIR (persistent data folder, default
/// ./PlayerData), --server URL (where the game's servers stand; see stubs/Server).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.persistentDataPath = Path.GetFullPath(Option(args, "--data", "PlayerData"));
        var server = Option(args, "--server", null);
        if (server != null)
        {
            foreach (var host in new[] { "assets.example", "assets.songgame.example", "rank-api.example", "rank-service.example" })
            {
                Engine.hostRedirects[host] = server;
            }
        }
        var frames = int.Parse(Option(args, "--frames", "0"));
        var stop = false;
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };

        new GameObject("GameController").AddComponent<Sources.Mono.GameController>();
        for (var frame = 1; !stop && (frames == 0 || frame <= frames); frame++)
        {
            Engine.RunFrame();
            Thread.Sleep((int)(Engine.frameTime * 1000));
        }
        Engine.Quit();
    }

    static string Option(string[] args, string name, string fallback)
    {
        var i = Array.IndexOf(args, name);
        return i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;
    }
}
