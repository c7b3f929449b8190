// Stand-in for the Unity engine: only the members the menu scripts call, and what example/ needs to
// drive them. What a player would see or hear prints one line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class MonoBehaviour : Object
    {
        // Runs the coroutine through at once, waiting out each WaitForSeconds.
        public void StartCoroutine(IEnumerator routine)
        {
            // Unlike Unity, which steps a coroutine once per frame and returns at once, this runs
            // it to the end inside the call, blocking the thread for each WaitForSeconds.
            while (routine.MoveNext()) {
                if (routine.Current is WaitForSeconds wait) {
                    Thread.Sleep((int)(wait.seconds * 1000));
                }
            }
        }
    }

    public class WaitForSeconds(float seconds)
    {
        public readonly float seconds = seconds;
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Animator : Object
    {
        public void SetTrigger(string name) => Console.WriteLine($"trigger: {this.name} {name}");
        public void SetBool(string name, bool value) => Console.WriteLine($"bool: {this.name} {name} {value}");
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Object
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine($"sound: {name} {clip?.name}".TrimEnd());
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Settable here and defaulting to the working folder; in Unity it is read-only and set by
        /// the platform.
        /// </summary>
        public static string persistentDataPath { get; set; } = ".";

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting?.Invoke();
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape is defined, unlike Unity's full key list.
        /// </summary>
        Escape
    }

    public static class Input
    {
        // Set by the host for the one frame in which the key goes down.
        public static KeyCode? keyDown;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Unity's JsonUtility writes public fields; System.Text.Json does the work here.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEventBase<TCall> where TCall : Delegate
    {
        readonly List<TCall> calls = new List<TCall>();
        public void AddListener(TCall call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        protected void Raise(params object[] args)
        {
            foreach (var call in calls.ToArray()) {
                call.DynamicInvoke(args);
            }
        }
    }

    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke() => Raise();
    }

    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) => Raise(arg0);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Object
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Object
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool value = true;

        // Setting it to a new value raises onValueChanged, as in Unity.
        public bool isOn
        {
            get => value;
            set {
                if (this.value != value) {
                    this.value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only prints; unlike Unity, no scene is loaded or unloaded.
        /// </summary>
        public static void LoadScene(string sceneName) => Console.WriteLine("scene loaded: " + sceneName);
        public static void LoadScene(int sceneBuildIndex) => Console.WriteLine("scene loaded: " + sceneBuildIndex);
    }
}
