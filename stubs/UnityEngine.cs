// A plain stand-in for the Unity engine: the members that src/Assets calls and an Engine for the host. No physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Math;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new(0, 0);
    public static Vector2 up => new(0, 1);
    public static Vector2 down => new(0, -1);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z);

public record struct Quaternion
{
    public static Quaternion identity => default;
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)Round(f);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public record WaitForSeconds(float seconds);

public static class Input
{
    public static Vector3 mousePosition;
    public static Vector2 mouseScrollDelta;
    public static bool mouseButtonDown;
    /// <summary>
    /// The button argument is ignored here, unlike Unity, which reports each button separately.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => mouseButtonDown;
}

public class Object
{
    /// <summary>
    /// The copy keeps the original's name, where Unity appends "(Clone)".
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        original.components.Skip(1).ToList().ForEach(component => copy.Add(component.Clone()));
        return copy;
    }

    public static void Destroy(GameObject obj, float t) => obj.end = Min(obj.end, Engine.At(t));

    public static T[] FindObjectsOfType<T>() => Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    internal double end = double.MaxValue;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        Engine.Send(component, "Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}

public class Camera : Behaviour
{
    public static Camera main { get; } = new();
    /// <summary>
    /// Returns the point unchanged, unlike Unity, which maps screen pixels to world coordinates
    /// through the camera.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public class Animator : Behaviour
{
    public readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
}

public class Rigidbody2D : Component
{
    public float mass, angularVelocity;
    public Vector2 velocity;
    /// <summary>
    /// Both methods are empty here, unlike Unity's, which push and turn the body.
    /// </summary>
    public void AddForce(Vector2 force) { }
    public void SetRotation(float angle) { }
}

public class Collider2D : Behaviour { }

public class PolygonCollider2D : Collider2D { }

public class SpringJoint2D : Behaviour { }

public record Collision2D(GameObject gameObject);

public record struct RaycastHit2D(Collider2D collider);

public static class Physics2D
{
    /// <summary>
    /// Direction and distance are ignored, unlike Unity's ray: this returns the first enabled
    /// collider whose object lies less than 1 unit from origin on both axes.
    /// </summary>
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
        new(Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled
            && Max(Abs(c.transform.position.x - origin.x), Abs(c.transform.position.y - origin.y)) < 1));
}

public static class Engine
{
    public static double time;
    internal static readonly List<GameObject> objects = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
    static readonly HashSet<MonoBehaviour> started = new();

    internal static double At(float seconds) => time + seconds - 1e-6;

    public static void Frame(double seconds)
    {
        time += seconds;
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.enabled && objects.Contains(m.gameObject)))
        {
            if (started.Add(script))
            {
                Send(script, "Start");
            }
            Send(script, "Update");
        }
        foreach (var r in routines.ToArray())
        {
            if (r.due <= time && routines.Remove(r) && objects.Contains(r.owner.gameObject))
            {
                Run(r.owner, r.routine);
            }
        }
        objects.RemoveAll(o => o.end <= time);
        Input.mouseButtonDown = false;
        Input.mouseScrollDelta = Vector2.zero;
    }

    public static void Collide(GameObject a, GameObject b)
    {
        Touch(a, b);
        Touch(b, a);
    }

    static void Touch(GameObject a, GameObject b) => a.components.ToList().ForEach(c => Send(c, "OnCollisionEnter2D", new Collision2D(b)));

    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, At((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    internal static void Send(Component target, string message, params object[] args) =>
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

    internal static void Clear()
    {
        objects.Clear();
        routines.Clear();
        started.Clear();
    }
}
