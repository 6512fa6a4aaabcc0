/*
 * Signals whose listeners are held as one multicast delegate: AddListener and RemoveListener
 * combine or take away a handler, and Dispatch calls each current handler in the order added, with
 * one, two or three arguments. The base class gives each concrete signal a Hash, its full type
 * name, worked out on first read and cached.
 */
using System;

namespace deVoid.Utils
{
    /// <summary>
    /// Base of the signal classes; the hash is the concrete signal's type name.
    /// </summary>
    public abstract class ABaseSignal : ISignal
    {
        private string hash;

        public string Hash
        {
            get
            {
                // GetType gives the most derived class, so each concrete signal built on the same
                // generic base still gets its own hash.
                if (hash == null)
                {
                    hash = GetType().FullName;
                }
                return hash;
            }
        }
    }

    /// <summary>
    /// A listener added twice is called twice; RemoveListener takes one of them away.
    /// </summary>
    public abstract class ASignal<T> : ABaseSignal
    {
        private Action<T> callback;

        public void AddListener(Action<T> handler)
        {
            callback += handler;
        }

        public void RemoveListener(Action<T> handler)
        {
            // Taking away a handler that was never added leaves the delegate as it was.
            callback -= handler;
        }

        public void Dispatch(T arg1)
        {
            // The check makes Dispatch with no listeners do nothing. An exception from one handler
            // stops the handlers after it. Delegates are immutable, so a handler added or removed
            // during Dispatch only counts from the next dispatch. The two- and three-argument
            // classes below work the same way.
            if (callback != null)
            {
                callback(arg1);
            }
        }
    }

    public abstract class ASignal<T, U> : ABaseSignal
    {
        private Action<T, U> callback;

        public void AddListener(Action<T, U> handler)
        {
            callback += handler;
        }

        public void RemoveListener(Action<T, U> handler)
        {
            callback -= handler;
        }

        public void Dispatch(T arg1, U arg2)
        {
            if (callback != null)
            {
                callback(arg1, arg2);
            }
        }
    }

    public abstract class ASignal<T, U, V> : ABaseSignal
    {
        private Action<T, U, V> callback;

        public void AddListener(Action<T, U, V> handler)
        {
            callback += handler;
        }

        public void RemoveListener(Action<T, U, V> handler)
        {
            callback -= handler;
        }

        public void Dispatch(T arg1, U arg2, V arg3)
        {
            if (callback != null)
            {
                callback(arg1, arg2, arg3);
            }
        }
    }
}
