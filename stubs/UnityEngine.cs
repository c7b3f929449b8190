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
            while (routine.MoveNext()) {
                if (routine.Current is WaitForSeconds wait) {
                    Thread.Sleep((int)(wait.seconds * 1000));
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Animator : Object
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine($"trigger: {this.name} {name}");
        }

        public void SetBool(string name, bool value)
        {
            Console.WriteLine($"bool: {this.name} {name} {value}");
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Object
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine($"sound: {name} {clip?.name}".TrimEnd());
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static string persistentDataPath { get; set; } = ".";

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting?.Invoke();
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        // Set by the host for the one frame in which the key goes down.
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Unity's JsonUtility writes public fields; System.Text.Json does the work here.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var call in calls.ToArray()) {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Object
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Object
    {
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool value = true;

        // Setting it to a new value raises onValueChanged, as in Unity.
        public bool isOn
        {
            get { return value; }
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
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("scene loaded: " + sceneName);
        }
    }
}
