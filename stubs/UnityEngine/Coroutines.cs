// Stand-in for Unity's coroutine and async-operation types: Coroutine, YieldInstruction,
// WaitForSeconds, AsyncOperation and ResourceRequest. The Engine's frames resume them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        object m_Wait;
        int m_YieldFrame;
        float m_ResumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        /// <summary>Whether what the routine last yielded is over: null and the rest wait for a later frame.</summary>
        internal bool Ready()
        {
            if (m_Owner.m_Destroyed)
                m_Done = true;
            if (m_Done || Time.frameCount <= m_YieldFrame)
                return false;
            if (m_Wait is WaitForSeconds)
                return Time.time >= m_ResumeAt;
            if (m_Wait is AsyncOperation)
                return ((AsyncOperation)m_Wait).isDone;
            if (m_Wait is Coroutine)
                return ((Coroutine)m_Wait).m_Done;
            return true;
        }

        /// <summary>Runs the routine to its next yield; a yielded IEnumerator runs nested.</summary>
        internal void Advance()
        {
            while (!m_Done)
            {
                var routine = m_Stack.Peek();
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    m_Done = m_Stack.Count == 0;
                    continue;
                }
                var current = routine.Current;
                if (current is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)current);
                    continue;
                }
                m_Wait = current;
                m_YieldFrame = Time.frameCount;
                if (current is WaitForSeconds)
                    m_ResumeAt = Time.time + ((WaitForSeconds)current).m_Seconds;
                return;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;

        internal AsyncOperation()
        {
            Engine.s_Operations.Add(this);
        }

        public bool isDone
        {
            get { return m_IsDone; }
        }

        /// <summary>Whether the work behind it has ended; each frame looks once, then it is done.</summary>
        internal virtual bool Finished()
        {
            // The base operation has no work behind it, so it counts as finished at the first
            // frame check. Unity's operations finish only when their load or task ends.
            return true;
        }

        internal virtual void Complete()
        {
            m_IsDone = true;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset
        {
            get { return m_Asset; }
        }
    }
}
