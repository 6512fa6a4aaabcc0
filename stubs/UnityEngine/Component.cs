// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: what sits on a GameObject,
// with coroutines and Invoke run by the Engine's frames.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_Started;
        // OnEnable has been sent and OnDisable not yet.
        [NonSerialized] internal bool m_Running;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessageUpwards(string methodName)
        {
            Engine.SendMessage(m_GameObject, methodName, null, true, false, true);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            Engine.SendMessage(m_GameObject, methodName, value, true, false, true);
        }

        public void BroadcastMessage(string methodName)
        {
            Engine.SendMessage(m_GameObject, methodName, null, false, true, true);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                Engine.Sync(this, !m_GameObject.m_Asset && m_GameObject.activeInHierarchy);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && m_GameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once, then on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            Engine.s_Coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.s_Invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, Time.frameCount));
        }
    }
}
