// A plain stand-in for the Unity engine, not Unity: only the members that the scripts, example/ and tests/ call,
// and Engine, the host's part of Unity's player loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Only null counts as false here; Unity's operator also gives false for a destroyed object.
/// </summary>
public class Object { public static implicit operator bool(Object o) => o is not null; }

public class GameObject : Object
{
    public string name;
    public int layer;
    public Transform transform = new();
    internal readonly List<Component> components = new();
    public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object { public GameObject gameObject; }

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
}

public class Transform
{
    public Transform parent;
    public Vector2 localPosition;
    public Vector2 position => localPosition + (parent?.position ?? default);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
}

public struct LayerMask { public int value; }

public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
    public bool isTrigger;
    public Vector2 position => gameObject.transform.position;
    /// <summary>
    /// Overlap is computed from the boxes at the moment of the call; Unity's IsTouching reports the
    /// contacts from the last physics update.
    /// </summary>
    public bool IsTouching(Collider2D other) => Overlaps(position, other);
    internal bool Overlaps(Vector2 at, Collider2D other) =>
        Math.Abs(at.x - other.position.x) < (size.x + other.size.x) / 2
        && Math.Abs(at.y - other.position.y) < (size.y + other.size.y) / 2;
}

public class Rigidbody2D : Component { public Vector2 velocity; }

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
        Engine.All<Collider2D>().FirstOrDefault(c => (layerMask.value & 1 << c.gameObject.layer) != 0
            && Math.Pow(Math.Max(Math.Abs(point.x - c.position.x) - c.size.x / 2, 0), 2)
             + Math.Pow(Math.Max(Math.Abs(point.y - c.position.y) - c.size.y / 2, 0), 2) <= radius * radius);
}

public class SpriteRenderer : Component { public bool flipX; }

public class Animator : Component
{
    readonly Dictionary<string, object> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetInteger(string name, int value) => parameters[name] = value;
    public void SetFloat(string name, float value) => parameters[name] = value;
    public object this[string name] => parameters.GetValueOrDefault(name);
}

public class AudioSource : Component
{
    public int played;
    public void Play() => played++;
}

public enum KeyCode { Q, E, W, S }

public static class Input
{
    public static bool GetKey(string name) => Engine.held.Contains(name);
    public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
    public static bool GetKeyDown(string name) => GetKey(name) && !Engine.before.Contains(name);
    public static bool GetButtonDown(string name) => name == "Jump" && GetKeyDown("space");
    /// <summary>
    /// Only "Horizontal" is read, from the a and d keys with no smoothing; Unity reads axes from
    /// its input settings.
    /// </summary>
    public static float GetAxis(string name) => name == "Horizontal" ? (GetKey("d") ? 1 : 0) - (GetKey("a") ? 1 : 0) : 0;
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values are kept in memory for this process only; Unity's PlayerPrefs are saved and last
    /// between runs.
    /// </summary>
    static readonly Dictionary<string, int> ints = new();
    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
}

public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

public class WaitForSeconds(float seconds) { public readonly float seconds = seconds; }

/// <summary>
/// This ends the process at once; Unity ignores Application.Quit in the Editor.
/// </summary>
public static class Application { public static void Quit() => Environment.Exit(0); }

// The player loop: the scene's objects, the keys held, game time and coroutines.
public static class Engine
{
    public const float step = 0.02f;
    public static Action<int> build;   // the host: builds the scene of a build index
    public static HashSet<string> held = new(), before = new();
    internal static readonly List<GameObject> objects = new();
    internal static int? next;
    static double time;
    static readonly List<(IEnumerator routine, double at)> routines = new();

    public static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

    public static void Load(int scene)
    {
        objects.Clear();
        routines.Clear();
        next = null;
        build(scene);
        Send("Start");
    }

    // One fixed step with these keys held.
    public static void Step(HashSet<string> keys)
    {
        time += step;
        before = held;
        held = keys;
        Send("FixedUpdate");
        foreach (var body in All<Rigidbody2D>())
        {
            var box = body.gameObject.GetComponent<Collider2D>();
            body.velocity.y -= 9.81f * step;
            var to = body.gameObject.transform.localPosition + body.velocity * step;
            foreach (var solid in All<Collider2D>())
                if (!solid.isTrigger && solid != box && body.velocity.y < 0 && box.Overlaps(to, solid))
                {
                    to.y = solid.position.y + (solid.size.y + box.size.y) / 2;
                    body.velocity.y = 0;
                }
            body.gameObject.transform.localPosition = to;
        }
        var colliders = All<Collider2D>();
        foreach (var self in colliders)
            foreach (var other in colliders)
                if (self.gameObject != other.gameObject && self.IsTouching(other))
                    Send("OnTriggerStay2D", self.gameObject, other);
        Send("Update");
        var due = routines.Where(r => r.at <= time + 1e-6).ToList();
        routines.RemoveAll(due.Contains);
        foreach (var r in due)
            Run(r.routine);
        if (next is int scene)
            Load(scene);
    }

    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    static void Send(string message, GameObject to = null, params object[] args)
    {
        foreach (var behaviour in to?.components.OfType<MonoBehaviour>().ToList() ?? All<MonoBehaviour>())
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, args.Length > 0 ? args : null);
    }
}
