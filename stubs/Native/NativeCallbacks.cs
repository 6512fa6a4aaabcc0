// Stand-in only (no Unity type): the phone's side of UnitySendMessage for services that answer
// later. An answer queued here reaches its game object on the next frame, as Unity delivers native
// messages on the main thread; the host object belongs to the scene, so a fresh start drops it.
using System.Collections.Generic;
using UnityEngine;

namespace Native
{
    public sealed class NativeCallbacks : MonoBehaviour
    {
        static NativeCallbacks s_Host;
        readonly List<string[]> m_Queue = new List<string[]>();

        /// <summary>The host of this start of the app, made on first use.</summary>
        public static NativeCallbacks host
        {
            get
            {
                if (s_Host == null)
                    s_Host = new GameObject("NativeCallbacks").AddComponent<NativeCallbacks>();
                return s_Host;
            }
        }

        public static void Send(string objectName, string methodName, string message)
        {
            host.m_Queue.Add(new[] { objectName, methodName, message });
        }

        void Update()
        {
            var queue = m_Queue.ToArray();
            m_Queue.Clear();
            foreach (var message in queue)
                Engine.SendMessage(message[0], message[1], message[2]);
        }
    }
}
