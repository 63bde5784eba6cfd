// Plain stand-in for the Unity engine (Unity can't be had here): the frame loop, scenes, input, physics,
// saved ints and one log of what the engine was asked to do. Engine is the host's side: the example and
// the tests make the objects of a scene, set the input and step the frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public class Line
        {
            public string text;
            public int count = 1;

            public override string ToString() => count > 1 ? $"{text} (x{count})" : text;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double at;
        }

        // What a player would see or hear, or the engine was asked to do; the same line seen again
        // within the last few is counted rather than repeated.
        public static readonly List<Line> Log = new List<Line>();
        // The scenes the host can lay out, by name.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene;
        public static bool Quit;
        public static Vector3 Mouse;
        public static bool Button;
        public static Vector2? Touch;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> pending = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static double now;
        internal static string level;

        internal static void Say(string text)
        {
            int i = Log.FindLastIndex(l => l.text == text);
            if (i >= 0 && i >= Log.Count - 8) Log[i].count++;
            else Log.Add(new Line { text = text });
        }

        // A fresh start: no objects, input, log or saved ints, and the clock at 0.
        public static void Reset()
        {
            Clear();
            Log.Clear();
            PlayerPrefs.DeleteAll();
            Quit = Button = false;
            level = null;
            Mouse = Vector3.zero;
            Touch = null;
            now = 0;
            Time.time = Time.realtimeSinceStartup = 0;
        }

        static void Clear()
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear();
            routines.Clear();
            pending.Clear();
            contacts.Clear();
        }

        // Opens a scene after every object of the old one is gone; a name the host doesn't know fails.
        public static void Load(string name)
        {
            if (!Scenes.TryGetValue(name, out Action layOut))
            {
                Say($"LoadLevel {name} failed: no such scene");
                return;
            }
            Say("LoadLevel " + name);
            Clear();
            Scene = name;
            layOut();
        }

        // Takes a prefab out of the scene: it does not run and is not hit, but can be copied.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform) Prefab(child.gameObject);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 50) && !Quit; i++) Step(0.02f);
        }

        public static void Step(float dt)
        {
            now += dt;
            Time.time = Time.realtimeSinceStartup = (float)now;
            Time.deltaTime = dt;
            foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Send("FixedUpdate");

            foreach (var r in Live<Rigidbody>()) r.transform.position += r.velocity * dt;
            var colliders = Live<Collider>();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.rigidbody != null || b.rigidbody != null)
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        touching.Add((a, b));
                        if (contacts.Contains((a, b))) continue;
                        Collide(a.gameObject, b.gameObject);
                        Collide(b.gameObject, a.gameObject);
                    }
                }
            contacts = touching;

            Send("Update");
            foreach (var r in routines.ToList())
            {
                if (!objects.Contains(r.owner.gameObject)) routines.Remove(r);
                else if (now + 1e-6 >= r.at) { routines.Remove(r); Resume(r); }
            }
            foreach (var a in Live<NavMeshAgent>().Where(a => a.enabled && a.destination != null))
                a.transform.position = Vector3.MoveTowards(a.transform.position, a.destination.Value, a.speed * dt);
            Send("OnGUI");

            foreach (var d in pending.Where(d => d.at <= now + 1e-6).ToList())
            {
                pending.Remove(d);
                if (d.obj is GameObject g && !g.destroyed) { Say("Destroy " + g.name); Kill(g); }
            }
            string next = level;
            level = null;
            if (next != null) Load(next);
        }

        internal static List<T> Live<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

        static void Send(string message)
        {
            foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled && b.started)) Call(b, message);
        }

        static void Collide(GameObject self, GameObject other)
        {
            foreach (var b in self.GetComponents<MonoBehaviour>()) Call(b, "OnCollisionEnter", new Collision { gameObject = other });
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform) Kill(child.gameObject);
        }

        // Calls a message by name, private ones included, where the behaviour has it.
        internal static bool Call(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return false;
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        // Runs a coroutine to its next yield; WaitForSeconds holds it that long in game time.
        internal static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) return;
            r.at = now + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Skip(1))
            {
                Component k = c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform) Clone(child.gameObject, copy.transform);
            return copy;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.Mouse;
        public static int touchCount => Engine.Touch == null ? 0 : 1;

        public static bool GetMouseButton(int button) => button == 0 && Engine.Button;
        public static Touch GetTouch(int index) => new Touch { position = Engine.Touch.Value };
    }

    public static class Screen
    {
        public static int width => 1000;
        public static int height => 800;
    }

    public static class Application
    {
        // Carried out at the end of the frame.
        public static void LoadLevel(string name) => Engine.level = name;

        public static void Quit()
        {
            Engine.Quit = true;
            Engine.Say("Quit");
        }
    }

    // Saved ints last across runs in a small text file in the working directory, as a device keeps them.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints => ints ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Ints.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
            File.WriteAllLines(FileName, Ints.Select(p => p.Key + "=" + p.Value));
        }

        internal static void DeleteAll()
        {
            ints = new Dictionary<string, int>();
            File.Delete(FileName);
        }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) => Engine.Say($"DrawTexture {image} {position}");
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) =>
            SphereCast(origin, 0, direction, out hitInfo, distance);

        // The nearest collider that the swept sphere meets within the distance; those it already
        // overlaps at the start are left out.
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (var c in Engine.Live<Collider>())
            {
                float r = c.radius + radius;
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), miss = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= r || along < 0 || miss > r * r) continue;
                float at = along - (float)Math.Sqrt(r * r - miss);
                if (at <= distance) { distance = at; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }
}
