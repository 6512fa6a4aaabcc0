/*
 * Lets static code start Unity coroutines by running them on a hidden holder component that is
 * created on first use and kept across scene loads.
 */
using System.Collections;
using UnityEngine;

namespace Sources.Mono.Utils
{
    public static class StaticCoroutine
    {
        private class CoroutineHolder : MonoBehaviour
        {
        }

        private static CoroutineHolder _runner;

        private static CoroutineHolder runner
        {
            get
            {
                if (_runner == null)
                {
                    _runner = new GameObject("StaticCoroutine").AddComponent<CoroutineHolder>();
                    // Coroutines stop if this holder is destroyed.
                    Object.DontDestroyOnLoad(_runner);
                }

                return _runner;
            }
        }

        public static Coroutine StartCoroutine(IEnumerator coroutine)
        {
            return runner.StartCoroutine(coroutine);
        }
    }
}
