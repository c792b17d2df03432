// A plain stand-in for the Unity engine, which is not rebuilt here. It holds only the members that
// the scripts in src/ call, plus the few that the host (example/ and tests/) needs to build a scene
// and drive it as the engine would. No Update loop, no physics, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public string name { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, public or not, on each component.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            var args = value == null ? new object[0] : new[] { value };
            foreach (var component in components.ToList())
                Call(component, methodName, args);
        }

        /// <summary>Calls the method of that name, public or not, that takes these arguments; none
        /// such does nothing.</summary>
        internal static void Call(object target, string methodName, object[] args) =>
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null)?.Invoke(target, args);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method of that name once that much game time has passed; a name that
        /// no method carries does nothing.</summary>
        public void Invoke(string methodName, float time) => Time.Schedule(this, methodName, time);
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Collider : Component { }

    public static class Time
    {
        static readonly List<Tuple<float, MonoBehaviour, string>> pending = new List<Tuple<float, MonoBehaviour, string>>();

        static float time;

        internal static void Schedule(MonoBehaviour target, string methodName, float delay) =>
            pending.Add(Tuple.Create(time + delay, target, methodName));

        /// <summary>Host call: lets that much game time pass and runs each Invoke that falls due.</summary>
        public static void Pass(float seconds)
        {
            var end = time + seconds;
            while (true)
            {
                var due = pending.Where(p => p.Item1 <= end).OrderBy(p => p.Item1).FirstOrDefault();
                if (due == null) break;
                pending.Remove(due);
                time = due.Item1;
                GameObject.Call(due.Item2, due.Item3, new object[0]);
            }
            time = end;
        }
    }

    /// <summary>Saved values, kept in memory. A key never set reads as 0 and as the empty string.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string s ? s : "";
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        /// <summary>The build index of the scene last loaded; 0, the first scene, until then.</summary>
        public static int loadedLevel { get; private set; }
        public static void LoadLevel(int index) => loadedLevel = index;
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
