// Stand-in for Unity's UnityEvent and UnityAction: a plain listener list, no serialized (inspector) listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> mCalls = new List<UnityAction>();

        public void AddListener(UnityAction call) { mCalls.Add(call); }
        public void Invoke() { foreach (UnityAction call in mCalls.ToArray()) call(); }
    }
}
