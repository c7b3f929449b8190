// Does the engine's part for one script: lays out its scene objects, calls Start, then takes the
// player's input a line at a time and runs Update after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Only public instance members declared on the script class itself, so inherited members such
    /// as StartCoroutine are never taken as scene objects or input commands.
    /// </summary>
    const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Field names whose GameObjects start inactive; every other GameObject starts active.
    /// </summary>
    static readonly string[] hiddenAtStart = { "DeleteDataWindow", "AudioWindow", "StatWindow", "CreditsWindow" };

    public static void Main(string[] args) => Run(args.FirstOrDefault(), Console.In);

    public static void Run(string scriptName, TextReader input)
    {
        // Matches the simple name among direct MonoBehaviour subclasses in ScoreScript's assembly;
        // otherwise prints a message and returns.
        var type = typeof(ScoreScript).Assembly.GetTypes().FirstOrDefault(t => t.Name == scriptName && t.BaseType == typeof(MonoBehaviour));
        if (type == null) {
            Console.WriteLine("no script is named " + scriptName);
            return;
        }
        var script = Activator.CreateInstance(type);
        var fields = type.GetFields(Declared).ToDictionary(f => f.Name);
        foreach (var field in fields.Values) {
            // Every public field gets a fresh object from its parameterless constructor, so each
            // field type must derive from UnityEngine.Object.
            var obj = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
            // OptionsMenuActions dispatches on these names from its scene.
            obj.name = field.Name switch { "back" => "ExitButton", "deleteData" => "DeleteButton", _ => field.Name };
            (obj as GameObject)?.SetActive(!hiddenAtStart.Contains(field.Name));
            field.SetValue(script, obj);
        }
        var gameObjects = fields.Values.Select(f => f.GetValue(script)).OfType<GameObject>().ToList();
        Action show = () => Console.WriteLine(string.Join(" ", gameObjects.Where(g => g.activeSelf).Select(g => g.name).Prepend("shown:")));
        var quit = false;
        // Application.Quit sets quit, ending the loop before another line is read; the handler is
        // removed afterwards because the event is static and outlives this Run.
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Call(script, "Start");
        show();
        string line;
        while (!quit && (line = input.ReadLine()) != null) {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var name = words.FirstOrDefault() ?? "";
            var value = fields.GetValueOrDefault(name)?.GetValue(script);
            var method = type.GetMethod(name, Declared);
            if (value is Button button) {
                button.onClick.Invoke();
            } else if (value is Toggle toggle) {
                toggle.isOn = !toggle.isOn;
            } else if (Enum.TryParse(name, out KeyCode key) && Enum.IsDefined(key)) {
                Input.keyDown = key;
            } else if (method != null) {
                // A missing or non-numeric second word leaves 0, so "FadeToLevel 2" passes 2 and
                // "FadeToLevel" alone passes 0.
                int.TryParse(words.ElementAtOrDefault(1), out var number);
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { number });
            } else {
                Console.WriteLine("nothing is named " + name);
            }
            // Update runs after every line, even one that matched nothing, and keyDown is cleared
            // after it, so GetKeyDown is true in exactly one Update.
            Call(script, "Update");
            Input.keyDown = null;
            show();
        }
        Application.quitting -= onQuit;
    }

    static void Call(object script, string message)
    {
        script.GetType().GetMethod(message, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)?.Invoke(script, null);
    }
}
