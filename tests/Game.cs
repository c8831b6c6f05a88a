// Runs the game as a fresh app for each test: statics back to their start, prefs cleared, and the
// example's scene builders handed to the engine stand-in. The tests run one at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    /// <summary>Every static field of the game's types, with its value at the app's start.</summary>
    static readonly Dictionary<FieldInfo, object> start = typeof(GameEndScript).Assembly.GetTypes()
        .Where(t => !t.Name.StartsWith("<") && !t.ContainsGenericParameters)
        .SelectMany(t => new[] { t, t.BaseType }).Where(t => t != null && t.Assembly == typeof(GameEndScript).Assembly).Distinct()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    protected Game()
    {
        foreach (var (field, value) in start)
            field.SetValue(null, value is ICollection and not Array ? Activator.CreateInstance(value.GetType()) : value);
        PlayerPrefs.DeleteAll();
        Engine.Levels = Scenes.Levels;
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Load(string level) => Engine.Load(Engine.Levels.FindIndex(l => l.name == level));
    protected static void Run(float seconds) => Scenes.Run(seconds);
    protected static void Frame() => Engine.Step(Scenes.Frame);
    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static void Send(string name, string message, object value = null) => Find(name).SendMessage(message, value);
    protected static string Text(string name) => Get<UILabel>(name).text;
}
