using System;
using System.IO;
using System.Reflection;
using Sources.Mono;
using Sources.Mono.Utils;
using UnityEngine;

/// <summary>
/// Starts the game the way the Player does: a fresh engine scene and data folder, the
/// GameController object, then frames.
/// </summary>
public sealed class GameRun : IDisposable
{
    public readonly string dataPath;
    public GameController controller;

    public GameRun(string dataPath = null)
    {
        this.dataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Start();
    }

    public Contexts contexts { get { return Contexts.sharedInstance; } }

    void Start()
    {
        Engine.Reset();
        // The game keeps its state in statics; a new run starts from none, as a new process would.
        Contexts.sharedInstance = new Contexts();
        ((System.Collections.IDictionary)typeof(DataManager).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        ForgetSceneLookups();
        Engine.persistentDataPath = this.dataPath;
        controller = new GameObject("GameController").AddComponent<GameController>();
        Frames(2);
    }

    public void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            Engine.RunFrame();
        }
    }

    /// <summary>Runs frames until done answers true; web requests get real time to finish.</summary>
    public bool Until(Func<bool> done, int maxFrames = 600)
    {
        for (var i = 0; i < maxFrames; i++)
        {
            if (done())
            {
                return true;
            }
            Engine.RunFrame();
            System.Threading.Thread.Sleep(1);
        }
        return done();
    }

    /// <summary>Quits as the device does and starts the game again on the same data.</summary>
    public void Restart()
    {
        Engine.Quit();
        Start();
    }

    /// <summary>The view of an open panel or popup, by its asset name.</summary>
    public T View<T>(string asset) where T : Component
    {
        foreach (var entity in contexts.ui.GetEntitiesWithAsset(asset))
        {
            if (entity.hasView && entity.view.gameObject != null)
            {
                return entity.view.gameObject.GetComponent<T>();
            }
        }
        return null;
    }

    /// <summary>
    /// Starts the servers' stand-in (stubs/Server) on a free loopback port over folder and points
    /// the hosts the game names at it; call it before the run starts. Dispose it at the end.
    /// </summary>
    public static GameServer Serve(string folder)
    {
        var server = GameServer.Start(folder);
        foreach (var host in new[] { "assets.example", "assets.songgame.example", "rank-api.example", "rank-service.example" })
        {
            Engine.hostRedirects[host] = server.url;
        }
        return server;
    }

    /// <summary>
    /// GameObjectCache keeps the scene objects it looked up in statics; a new process starts without
    /// them (two lists it refills when empty, the rest when null).
    /// </summary>
    static void ForgetSceneLookups()
    {
        foreach (var field in typeof(GameObjectCache).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
        {
            field.SetValue(null, field.Name.StartsWith("_comboStep") ? new System.Collections.Generic.List<GameObject>() : null);
        }
        // The battle's touch checker and guide hands look theirs up again when these are unset.
        typeof(TouchKeyChecker).GetField("_isInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        typeof(GuideHand).GetField("rootGo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        Engine.Quit();
        Engine.Reset();
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
