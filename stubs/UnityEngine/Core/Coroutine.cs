// Stand-in for Unity's coroutine types: Coroutine, YieldInstruction, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public virtual bool isDone => done;
    }

    // A running coroutine: a stack of nested enumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        private object mWait;
        private int mFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            mStack.Push(routine);
        }

        internal bool Ready()
        {
            switch (mWait)
            {
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > mFrame;
            }
        }

        // Runs until the next yield that waits for something, or to the end.
        internal void Step()
        {
            while (!done)
            {
                if (mStack.Count == 0) { done = true; return; }
                IEnumerator top = mStack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); done = true; return; }
                if (!more) { mStack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { mStack.Push(nested); continue; }
                mWait = top.Current;
                mFrame = Time.frameCount;
                return;
            }
        }
    }
}
