// Stand-in for Unity's MonoBehaviour: message methods found by reflection, Invoke, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();

        internal bool awoken, started, running;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.PendingInvoke { owner = this, method = methodName, due = Time.time + time });
        }

        public void CancelInvoke() => EngineLoop.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => EngineLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public bool IsInvoking(string methodName) => EngineLoop.invokes.Exists(i => i.owner == this && i.method == methodName);

        // Runs at once up to the first yield, then once a frame while the object is active.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines() => EngineLoop.coroutines.ForEach(c => { if (c.owner == this) c.done = true; });

        internal override void Refresh()
        {
            if (destroyed || go == null) return;
            if (go.activeInHierarchy && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            bool run = !destroyed && go.activeInHierarchy;
            if (run == running) return;
            if (!go.activeInHierarchy) StopAllCoroutines();
            running = run;
            Send(run ? "OnEnable" : "OnDisable");
        }

        internal void Disable()
        {
            if (!running) return;
            running = false;
            Send("OnDisable");
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = copy.running = false;
            return copy;
        }

        internal override void Teardown()
        {
            Disable();
            if (awoken) Send("OnDestroy");
            StopAllCoroutines();
            CancelInvoke();
            EngineLoop.behaviours.Remove(this);
        }

        // Calls the named method (any visibility, inherited too) taking the arguments or none; false if there is none.
        // A method returning IEnumerator (IEnumerator Start) runs as a coroutine.
        internal bool Send(string method, params object[] args)
        {
            MethodInfo m = FindMethod(GetType(), method, args.Length);
            if (m == null && args.Length > 0) m = FindMethod(GetType(), method, 0);
            if (m == null) return false;
            try { if (m.Invoke(this, m.GetParameters().Length == 0 ? null : args) is IEnumerator routine) StartCoroutine(routine); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            catch (Exception e) { Debug.LogError(e); }
            return true;
        }

        private static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (sMethods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc) { found = m; break; }
            return sMethods[(type, name, argc)] = found;
        }
    }
}
