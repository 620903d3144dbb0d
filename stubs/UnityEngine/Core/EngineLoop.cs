// Stand-in for Unity's player loop: the host and tests advance frames with Frame and clear everything with Reset.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal struct PendingInvoke { public MonoBehaviour owner; public string method; public float due; }
        private struct PendingDestroy { public Object target; public float due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        private static readonly List<PendingDestroy> sDestroys = new List<PendingDestroy>();

        internal static event Action<float, float> tweenUpdate;
        internal static event Action reset;

        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            SceneManager.CompleteAsyncLoads();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.running && !mb.started)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
            // FixedUpdate runs exactly once per Frame whatever deltaTime is, whereas Unity runs it
            // zero or more times per frame on a fixed timestep.
            Broadcast("FixedUpdate");
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            try { tweenUpdate?.Invoke(Time.deltaTime, Time.unscaledDeltaTime); }
            catch (Exception e) { Debug.LogError(e); }
            Broadcast("LateUpdate");
            RunDestroys();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyNow();
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            sDestroys.Clear();
            SceneManager.Clear();
            Resources.Clear();
            Time.Reset();
            PlayerPrefs.Reload();
            AndroidJavaObject.ClearAll();
            try { reset?.Invoke(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        // Sends OnApplicationFocus(focus) and OnApplicationPause(!focus) to every active behaviour, as a device would.
        public static void SetFocus(bool focus)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.running)
                {
                    mb.Send("OnApplicationFocus", focus);
                    mb.Send("OnApplicationPause", !focus);
                }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.running && mb.started) mb.Send(message);
        }

        private static void RunInvokes()
        {
            PendingInvoke[] due = invokes.FindAll(i => i.due <= Time.time).ToArray();
            Array.Sort(due, (a, b) => a.due.CompareTo(b.due));
            foreach (PendingInvoke i in due)
            {
                if (!invokes.Remove(i) || Object.IsNull(i.owner)) continue;
                if (!i.owner.Send(i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (Object.IsNull(c.owner) || !c.owner.gameObject.activeInHierarchy) c.done = true;
                if (!c.done && c.Ready()) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void QueueDestroy(Object target, float delay)
        {
            sDestroys.Add(new PendingDestroy { target = target, due = Time.time + delay });
        }

        private static void RunDestroys()
        {
            foreach (PendingDestroy d in sDestroys.ToArray())
                if (d.due <= Time.time && sDestroys.Remove(d) && !Object.IsNull(d.target)) d.target.DestroyNow();
        }
    }
}
