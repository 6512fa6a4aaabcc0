// Stand-in for UnityEngine.Events: UnityEvent and its generic forms call the calls set up in the
// prefab (persistent calls), then their listeners in the order they were added.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();
        internal readonly List<KeyValuePair<Object, MethodInfo>> m_PersistentCalls = new List<KeyValuePair<Object, MethodInfo>>();

        public void RemoveAllListeners()
        {
            m_Listeners.Clear();
        }

        internal Delegate[] Listeners(params object[] args)
        {
            foreach (var call in m_PersistentCalls.ToArray())
            {
                if (call.Key != null)
                    call.Value.Invoke(call.Key, args);
            }
            return m_Listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            m_Listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in Listeners())
                listener();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            m_Listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in Listeners(arg0))
                listener(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call)
        {
            m_Listeners.Add(call);
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> listener in Listeners(arg0, arg1))
                listener(arg0, arg1);
        }
    }
}
