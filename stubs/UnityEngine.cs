// Stand-in for the Unity engine: what src/ calls, plus Engine, its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Color(float r, float g, float b, float a = 1)
{
    public static Color yellow => new(1, 0.92f, 0.016f);
}

public record struct Bounds(Vector3 center, Vector3 size);

/// <summary>
/// Removes the object at once, where Unity delays destruction until after the current Update loop.
/// </summary>
public class Object { public static void Destroy(GameObject obj) => Engine.scene.Remove(obj); }

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal bool started;
    List<Component> components = new();
    public GameObject() { Engine.scene.Add(this); transform = AddComponent<Transform>(); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    /// <summary>
    /// An undefined tag gives null here, where Unity throws.
    /// </summary>
    public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);
    public void SendMessage(string methodName, object value = null)
    {
        // A message with no receiver is silently ignored here, while Unity logs an error by
        // default.
        foreach (var c in components.ToArray())
            if (c.GetType().GetMethod(methodName, Engine.Any) is MethodInfo m) m.Invoke(c, m.GetParameters().Length > 0 ? new[] { value } : null);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1), eulerAngles;
    /// <summary>
    /// Angles add up without wrapping here, while Unity's eulerAngles read back within 0 to 360.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles = new(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
}

public class Collider : Component { }

public class Renderer : Component
{
    public bool enabled = true;
    public Color color = new(1, 1, 1);
    /// <summary>
    /// Bounds here are the transform's position and scale, not the mesh's world extents as in
    /// Unity.
    /// </summary>
    public Bounds bounds => new(transform.position, transform.localScale);
}

public class MeshRenderer : Renderer { }

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    public void StartCoroutine(string methodName) => Engine.Run((IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));
}

public record WaitForSeconds(float seconds);

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time { public static float deltaTime, time; }

public static class Gizmos
{
    public static Color color;
    public static void DrawWireCube(Vector3 center, Vector3 size) => Console.WriteLine($"{color} wire cube {center} {size}");
    public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine($"{color} sphere {center} {radius}");
}

// Not Unity's: Step runs one frame. The clock is a double, as in Unity.
public static class Engine
{
    internal const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    internal static List<GameObject> scene = new();
    static List<(IEnumerator routine, float since)> routines = new();
    static double clock;

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time = (float)(clock += deltaTime);
        foreach (var g in scene.ToArray())
            if (!g.started) { g.started = true; g.SendMessage("Start"); }
        foreach (var g in scene.ToArray()) g.SendMessage("Update");
        for (int i = 0; i < routines.Count; i++)
        {
            var (routine, since) = routines[i];
            if (since == Time.time || Time.time - since < ((routine.Current as WaitForSeconds)?.seconds ?? 0)) continue;
            if (routine.MoveNext()) routines[i] = (routine, Time.time);
            else routines.RemoveAt(i--);
        }
    }

    internal static void Run(IEnumerator routine) { if (routine.MoveNext()) routines.Add((routine, Time.time)); }
}
