/*
 * Contracts for reference-counted resource loading. IResources holds an asset, its path, a load
 * state and a count changed by Retain and Release. It loads either directly or through a coroutine
 * that calls finishCallback. IResourcesLoader returns typed assets synchronously or through a
 * callback, and releases them by object, by path or all at once.
 */
using System;
using System.Collections;

namespace Util.Res.Helper
{
    public interface IEnumeratorTask
    {
        /// <summary>
        /// The method returns an IEnumerator, so it runs as a Unity coroutine, and finishCallback
        /// is how the caller learns when it has finished.
        /// </summary>
        IEnumerator DoLoadAsync(Action finishCallback);
    }

    public interface IReferenceCounter
    {
        int referenceCount { get; }
        void Retain();
        void Release();
    }

    public interface IResources
    {
        UnityEngine.Object asset { get; }
        string path { get; }
        int referenceCount { get; }
        ResLoadState resLoadState { get; }
        bool loadable { get; }
        bool LoadSync();
        void LoadAsync();
        void Release();
        void Retain();
        IEnumerator DoLoadAsync(Action finishCallback);
    }

    public interface IResourcesLoader
    {
        T LoadSync<T>(string path) where T : UnityEngine.Object;
        void LoadAsync<T>(string path, Action<T> onLoad) where T : UnityEngine.Object;
        void Release(IResources resObject);
        void Release(string path);
        void ReleaseAll();
    }

    public enum ResLoadState
    {
        /// <summary>
        /// WAITING is 0, so a resource whose state has not been set reads as waiting.
        /// </summary>
        WAITING = 0,
        LOADING = 1,
        READY = 2,
    }
}
