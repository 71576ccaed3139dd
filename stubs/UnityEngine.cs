// Stand-in for the Unity engine's core (not rebuilt): the members that src/ and example/ call,
// with Host.Frame, the frame driver that the host program runs in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity core the game calls, with Host holding the scene: each new GameObject
    /// joins Host.objects, and Host.Frame advances Time and runs the active objects' scripts, due
    /// Invokes and coroutines by reflection.
    /// </summary>
    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.active); }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((Time.time + time, this, methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            // Each later step runs once per Frame whatever the routine yields, so a WaitForSeconds
            // lasts one frame here, not its seconds as in Unity.
            if (routine.MoveNext())
                Host.coroutines.Add(routine);
        }
    }

    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(float time, MonoBehaviour target, string methodName)> invokes = new List<(float time, MonoBehaviour target, string methodName)>();
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();

        public static void NewScene()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // Awake runs at the next Frame here, not inside AddComponent as in Unity.
            foreach (var behaviour in behaviours.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in behaviours.Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.enabled))
                Call(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.target, invoke.methodName);
            }
            foreach (var routine in coroutines.ToList())
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
        }

        static void Call(object target, string methodName)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // An exception stops the frame and reaches Frame's caller, whereas Unity logs it and
            // goes on with the other scripts.
            try { method?.Invoke(target, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and AddComponent adds nothing for it, unlike Unity, which adds the
        /// required component too.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Sprite
    {
        public string name;
    }

    public class Material
    {
        public string name;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        const string PrefsFile = "playerprefs.txt";

        static Dictionary<string, string> Read()
        {
            return File.Exists(PrefsFile)
                ? File.ReadAllLines(PrefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        static void Set(string key, string value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(PrefsFile, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue; }
        public static float GetFloat(string key) { return Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void DeleteAll() { File.Delete(PrefsFile); }
    }
}
