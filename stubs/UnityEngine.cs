// Stand-in for the Unity engine, written for this project: objects and components with their Awake
// and Update, coroutines on a game clock, keyboard input and asset bundles. EngineHost is the host's
// side of it (the player loop and the keyboard); the plug-in never calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name { get; set; } = "";
}

public class GameObject : Object
{
    public GameObject(string name)
    {
        this.name = name;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    /// <summary>
    /// Creates the component on this object; a MonoBehaviour gets its Awake at once and its Update
    /// every frame from then on.
    /// </summary>
    public Component AddComponent(Type componentType)
    {
        Component component = (Component)Activator.CreateInstance(componentType);
        component.gameObject = this;
        if (component is MonoBehaviour behaviour)
        {
            EngineHost.Start(behaviour);
        }
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; } = null!;
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Runs the routine up to its first yield now, and on from each yield once its wait is over.
    /// </summary>
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        EngineHost.Resume(routine);
        return new Coroutine();
    }
}

public sealed class Coroutine
{
}

public sealed class WaitForSeconds
{
    internal readonly float Seconds;

    public WaitForSeconds(float seconds)
    {
        Seconds = seconds;
    }
}

public static class Time
{
    /// <summary>
    /// Game time in seconds since the host started; it only moves when the host runs a frame.
    /// </summary>
    public static float time { get; internal set; }

    public static int frameCount { get; internal set; }
}

public enum KeyCode
{
    None,
    Return,
    Space,
    A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
}

public static class Input
{
    /// <summary>
    /// True only in the frame in which the key went down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) =>
        EngineHost.PressedInFrame.TryGetValue(key, out int frame) && frame == Time.frameCount;

    /// <summary>
    /// True for as long as the key is held.
    /// </summary>
    public static bool GetKey(KeyCode key) => EngineHost.HeldKeys.Contains(key);
}

/// <summary>
/// A bundle that holds one prefab for each name it lists; here the placeholder for missing art.
/// </summary>
public class AssetBundle : Object
{
    private readonly Dictionary<string, GameObject> prefabs = new();

    public static AssetBundle LoadFromStream(Stream stream)
    {
        AssetBundle bundle = new();
        using StreamReader reader = new(stream);
        while (reader.ReadLine()?.Trim() is { } prefabName)
        {
            if (prefabName.Length > 0)
            {
                bundle.prefabs[prefabName] = new GameObject(prefabName);
            }
        }
        return bundle;
    }

    /// <summary>
    /// The asset of that name, or null where the bundle holds none.
    /// </summary>
    public T? LoadAsset<T>(string name) where T : Object =>
        prefabs.TryGetValue(name, out GameObject prefab) ? prefab as T : null;
}

/// <summary>
/// The host's side of the engine: the player loop, which runs a frame at a time, and the keyboard.
/// </summary>
public static class EngineHost
{
    private static readonly List<MonoBehaviour> Behaviours = new();
    private static readonly List<(IEnumerator routine, float resumeAt)> Waiting = new();
    internal static readonly HashSet<KeyCode> HeldKeys = new();
    internal static readonly Dictionary<KeyCode, int> PressedInFrame = new();

    /// <summary>
    /// Coroutines that have yielded and not yet finished.
    /// </summary>
    public static int RunningCoroutines => Waiting.Count;

    public static void PressKey(KeyCode key)
    {
        HeldKeys.Add(key);
        PressedInFrame[key] = Time.frameCount;
    }

    public static void ReleaseKey(KeyCode key) => HeldKeys.Remove(key);

    /// <summary>
    /// One frame: the game clock moves on by deltaTime, every behaviour's Update runs, and then
    /// every coroutine whose wait is over goes on to its next yield.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.frameCount++;
        Time.time += deltaTime;
        foreach (MonoBehaviour behaviour in Behaviours.ToList())
        {
            Send(behaviour, "Update");
        }
        foreach ((IEnumerator routine, float resumeAt) waiting in Waiting.Where(w => w.resumeAt <= Time.time).ToList())
        {
            Waiting.Remove(waiting);
            Resume(waiting.routine);
        }
    }

    internal static void Start(MonoBehaviour behaviour)
    {
        Behaviours.Add(behaviour);
        Send(behaviour, "Awake");
    }

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            float wait = routine.Current is WaitForSeconds seconds ? seconds.Seconds : 0f;
            Waiting.Add((routine, Time.time + wait));
        }
    }

    /// <summary>
    /// Calls the behaviour's own method of that name, public or not, as the engine's messages do.
    /// </summary>
    private static void Send(MonoBehaviour behaviour, string message)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                   BindingFlags.DeclaredOnly;
        for (Type? type = behaviour.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo? method = type.GetMethod(message, flags, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
    }
}
