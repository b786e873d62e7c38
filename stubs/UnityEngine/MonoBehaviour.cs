// A plain stand-in for the Unity engine, not Unity: scripts, coroutines and the frame loop that calls them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName));
        }

        /// <summary>
        /// This returns nothing, unlike Unity, whose StartCoroutine returns the Coroutine it
        /// started.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, steps = routine };
            PlayerLoop.routines.Add(coroutine);
            PlayerLoop.Step(coroutine);
        }

        internal object Call(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    internal class Coroutine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public int frame;
        public double resumeAt;
    }

    // What the Unity player does each frame: Start where due, Update, coroutines, timed Destroy.
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
        internal static double time;
        static int frame;

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in Scripts().Where(s => s.started))
                script.Call("Update");
            foreach (var coroutine in routines.ToArray())
                if (routines.Contains(coroutine) && frame > coroutine.frame && Due(coroutine.resumeAt))
                    Step(coroutine);
            foreach (var destroy in destroys.ToArray().Where(d => Due(d.at)))
            {
                // A timed Destroy here only takes the object and its children out of the frame
                // loop and off their parent. Unlike Unity, the object itself is not destroyed and
                // still works wherever it is referenced.
                destroys.Remove(destroy);
                Remove(destroy.obj.transform);
                destroy.obj.transform.SetParent(null);
            }
        }

        // Unloads the objects of the scene that is loaded.
        internal static void Clear()
        {
            objects.Clear();
            routines.Clear();
            destroys.Clear();
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.steps.MoveNext())
            {
                routines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            coroutine.resumeAt = time + ((coroutine.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static bool Due(double at) => time + 1e-6 >= at;

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.gameObject.activeInHierarchy);

        static void Remove(Transform transform)
        {
            objects.Remove(transform.gameObject);
            for (int i = 0; i < transform.childCount; i++)
                Remove(transform.GetChild(i));
        }
    }
}
