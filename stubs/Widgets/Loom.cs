// Stand-in for the asset-store Loom helper: a queue on the main thread that runs, on the next
// frame, the actions other threads hand it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Loom : MonoBehaviour
{
    static Loom _current;

    readonly List<Action> _queued = new List<Action>();

    /// <summary>The one Loom, made on first use; first use must be on the main thread.</summary>
    public static Loom Current
    {
        get
        {
            if (_current == null)
            {
                _current = new GameObject("Loom").AddComponent<Loom>();
            }
            return _current;
        }
    }

    public static void QueueOnMainThread(Action action)
    {
        var loom = Current;
        lock (loom._queued)
        {
            loom._queued.Add(action);
        }
    }

    void Update()
    {
        Action[] actions;
        lock (_queued)
        {
            actions = _queued.ToArray();
            _queued.Clear();
        }
        foreach (var action in actions)
        {
            action();
        }
    }
}
