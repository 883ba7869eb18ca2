// A stand-in for Unity, not Unity: what src/ calls, and Engine.Frame, one 50th of a second of its loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> scene = new();
    public static Action<int> build;
    public static int loaded;
    internal static string keys;
    static int frame;
    static HashSet<MonoBehaviour> started = new();
    static List<(IEnumerator routine, int wake)> coroutines = new();

    public static void Frame(string pressed)
    {
        keys = pressed;
        var all = scene.SelectMany(o => o.components).ToList();
        foreach (var b in all.OfType<MonoBehaviour>()) if (started.Add(b)) Call(b, "Start");
        foreach (var b in all.OfType<MonoBehaviour>()) { Call(b, "Update"); Call(b, "FixedUpdate"); }
        foreach (var body in all.OfType<Rigidbody2D>())
        {
            var p = body.transform.position += body.velocity * 0.02f;
            foreach (var zone in all.OfType<Collider2D>())
                if (Math.Abs(p.x - zone.transform.position.x) * 2 <= zone.size.x
                    && Math.Abs(p.y - zone.transform.position.y) * 2 <= zone.size.y)
                    Call(body.gameObject.GetComponent<MonoBehaviour>(), "OnTriggerStay2D", zone);
        }
        frame++;
        var due = coroutines.Where(c => c.wake <= frame).ToList();
        coroutines.RemoveAll(due.Contains);
        due.ForEach(c => Resume(c.routine));
    }

    static void Call(MonoBehaviour b, string name, params object[] args)
    {
        if (scene.Contains(b.gameObject))
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
    }

    internal static void Resume(IEnumerator routine)
    {
        // Every yield must be a WaitForSeconds here, while Unity also accepts null and other yield
        // values.
        if (routine.MoveNext()) coroutines.Add((routine, frame + (int)(((WaitForSeconds)routine.Current).seconds * 50)));
    }
}

public class GameObject
{
    public string name, tag;
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    /// <summary>
    /// Removes the object at once, unlike Unity, which destroys it only after the current frame's
    /// updates.
    /// </summary>
    public static void Destroy(GameObject gameObject) => Engine.scene.Remove(gameObject);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name);
        copy.transform.position = position;
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class Transform { public Vector3 position, up = new(0, 1); }
public struct Quaternion { public static Quaternion identity; }
public record WaitForSeconds(float seconds);
public enum KeyCode { Q, W, E, R }

public record struct Vector3(float x, float y)
{
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
}

public record struct Color(string name)
{
    public static Color red = new("red"), yellow = new("yellow"), green = new("green");
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Input
{
    /// <summary>
    /// True in every frame whose line holds the letter, unlike Unity, which reports only the frame
    /// in which the key went down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key.ToString());
}

public class AudioSource : Component
{
    public void Play() => Console.WriteLine(gameObject.name + " plays");
}

public class Rigidbody2D : Component { public Vector3 velocity; }
public class Collider2D : Component { public Vector3 size; }

public class Animator : Component
{
    Dictionary<string, bool> values = new();
    public void SetBool(string name, bool value) => values[name] = value;
    public bool GetBool(string name) => values.GetValueOrDefault(name);
}
