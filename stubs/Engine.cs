// Stand-in for the Unity engine's player loop: frames, coroutines and Invoke on scaled time, box
// triggers and raycasts, scene loading, PlayerPrefs, Resources and the console. play/ registers the
// scene builder and the prefabs and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        /// <summary>
        /// Each frame advances a fixed 1/30 s times timeScale, whatever the wall-clock time, where
        /// Unity measures each frame's real duration. So Play's "wait 1" runs exactly 30 frames.
        /// </summary>
        internal const float FrameTime = 1f / 30;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Call> invokes = new List<Call>();
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static double time;
        static int frame;
        internal static bool inFrame;
        internal static int pendingLevel = -1;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal class Routine { internal MonoBehaviour owner; internal IEnumerator body; internal bool stopped; internal double wake; internal int wakeFrame; }
        internal class Call { internal MonoBehaviour owner; internal string method; internal double due; }

        /// <summary>One frame: Start, triggers, Update, due coroutines and invokes, destroys, then a pending load.</summary>
        internal static void Frame()
        {
            inFrame = true;
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            StartNew();
            Triggers();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
                if (b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (r.stopped || !r.owner.gameObject.activeInHierarchy || (r.wakeFrame <= frame && r.wake <= time + 1e-6)) Step(r);
            foreach (Call c in invokes.Where(c => c.due <= time + 1e-6).ToArray())
            {
                invokes.Remove(c);
                Send(c.owner, c.method);
            }
            foreach (Object o in destroyQueue.ToArray()) Remove(o);
            destroyQueue.Clear();
            inFrame = false;
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        /// <summary>Calls Start on each behaviour that is newly active and enabled, in creation order.</summary>
        internal static void StartNew()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
                {
                    b.started = again = true;
                    Send(b, "Start");
                }
            }
        }

        static MonoBehaviour[] Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }

        /// <summary>Runs a coroutine to its next yield and keeps it while it waits.</summary>
        internal static void Step(Routine r)
        {
            if (!routines.Contains(r)) routines.Add(r);
            bool waiting = false;
            try { waiting = !r.stopped && r.owner.gameObject.activeInHierarchy && r.body.MoveNext() && !r.stopped; }
            catch (Exception e) { Report(e); }
            if (!waiting)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wake = time + (wait == null ? 0 : wait.seconds);
            r.wakeFrame = wait == null ? frame + 1 : 0;
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e) { Console.Error.WriteLine(e); }

        /// <summary>The components of type T on the objects that are active in the scene.</summary>
        internal static T[] Active<T>() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray(); }

        static void Triggers()
        {
            Collider[] colliders = Active<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
                    // Any two overlapping active colliders count as touching here, with no trigger
                    // flag or Rigidbody needed. Unity sends trigger messages only when one
                    // collider is a trigger and a Rigidbody is involved.
                    if (aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z
                        && !a.transform.IsUnder(b.transform) && !b.transform.IsUnder(a.transform))
                        now.Add((a, b));
                }
            foreach ((Collider, Collider) pair in now)
            {
                if (!touching.Contains(pair)) Message(pair, "OnTriggerEnter");
                Message(pair, "OnTriggerStay");
            }
            foreach ((Collider, Collider) pair in touching.Where(p => !now.Contains(p)).ToArray())
                Message(pair, "OnTriggerExit");
            touching = now;
        }

        static void Message((Collider a, Collider b) pair, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (self.gameObject.activeInHierarchy) Send(b, message, other);
        }

        internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = maxDistance };
            Vector3 d = direction.normalized;
            foreach (Collider c in Active<Collider>())
            {
                Vector3 min = c.min, max = c.max;
                float near = 0, far = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    inside &= min[i] <= origin[i] && origin[i] <= max[i];
                    if (d[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= hit.distance)
                    hit = new RaycastHit { collider = c, distance = near };
            }
            return hit.collider != null;
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            GameObject go = o as GameObject;
            if (go == null)
            {
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>Keeps a built object outside the scene as the prefab that Resources.Load returns.</summary>
        internal static void Prefab(string path, GameObject prefab)
        {
            objects.RemoveAll(o => o == prefab || o.transform.IsUnder(prefab.transform));
            prefabs[path] = prefab;
        }

        internal static void Load(int level)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            touching.Clear();
            pendingLevel = -1;
            Application.loadedLevel = level;
            if (scenes.ContainsKey(level)) scenes[level]();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            return Engine.Raycast(origin, direction, out hitInfo, maxDistance);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            if (Engine.inFrame) Engine.pendingLevel = index;
            else Engine.Load(index);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null; }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    public static class Debug
    {
        /// <summary>
        /// This stub writes to standard error, where Unity writes to its console and log.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
        /// <summary>
        /// This stub draws nothing, where Unity shows the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }
}
