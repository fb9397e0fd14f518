// A stand-in for the Unity engine's player loop, not part of Unity's API: the host (the example)
// builds scenes through it, gives it mouse input and runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const double step = 0.02;
        public static double time;
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene, loading;
        // Builds the objects of the scene of that name.
        public static Action<string> build;
        // The object that the mouse was pressed on, while the button is down and at its release.
        public static GameObject mouseObject;
        public static bool mouseDown;
        public static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        public static List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, time + ((WaitForSeconds)routine.Current).seconds));
            }
        }

        public static void Run(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            time += step;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }

            // Both objects hear of two circles that start to overlap.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<CircleCollider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders)
            {
                foreach (var b in colliders)
                {
                    Vector3 p = a.transform.position, q = b.transform.position;
                    if (a != b && Math.Pow(p.x - q.x, 2) + Math.Pow(p.y - q.y, 2) < Math.Pow(a.radius + b.radius, 2) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                    }
                }
            }
            touching = now;

            if (mouseObject != null)
            {
                mouseObject.Send(mouseDown ? "OnMouseDrag" : "OnMouseUp");
                mouseObject = mouseDown ? mouseObject : null;
            }

            foreach (var b in live.Where(b => b.gameObject.activeInHierarchy))
            {
                b.Send("Update");
            }

            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            foreach (var r in routines.Where(r => r.wake <= time + 1e-6).ToList())
            {
                if (routines.Remove(r))
                {
                    Resume(r.owner, r.routine);
                }
            }

            // The end of the frame: objects due go, then a scene asked for replaces the scene.
            foreach (var d in doomed.Where(d => d.at <= time + 1e-6).ToList())
            {
                doomed.Remove(d);
                d.obj.destroyed = true;
                objects.Remove(d.obj);
            }
            if (loading != null)
            {
                objects.ForEach(o => o.destroyed = true);
                objects.Clear();
                mouseObject = null;
                scene = loading;
                loading = null;
                build(scene);
            }
        }
    }
}
