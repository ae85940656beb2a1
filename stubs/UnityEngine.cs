// Stand-in for the Unity engine: the API that the scripts call, and a plain frame loop.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> scene = new();

    public static IEnumerable<Collider> Colliders => scene.SelectMany(o => o.components.OfType<Collider>());

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        foreach (var o in scene.ToArray())
            foreach (var m in o.components.OfType<MonoBehaviour>())
                m.Tick();
        foreach (var a in Colliders)
            foreach (var b in Colliders)
                if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    a.touching?.Remove(b);
                else if (a != b && (a.touching ??= new()).Add(b))
                    a.gameObject.components.ForEach(c => c.Call("OnTriggerEnter", b));
        Input.down = null;
    }
}

// A game object is its own transform.
public class GameObject
{
    public string name, tag;
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;
    public List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    public GameObject transform => this;

    public Vector3 TransformDirection(Vector3 direction) => Vector3.Transform(direction, rotation);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        c.Call("Awake");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public GameObject transform => gameObject;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Prefabs never run, so clones share no coroutines or contacts.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { position = position, rotation = rotation };
        // Clones keep the original's name, and the shallow copy leaves fields that refer to other
        // components, such as the Target's sounds, pointing at the original's; Unity appends
        // (Clone) to the name and remaps such references to the copy.
        foreach (var c in original.components)
            copy.Add((Component)c.MemberwiseClone());
        return copy;
    }

    /// <summary>
    /// Removes the object from the scene at once; Unity defers destruction to the end of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);

    internal void Call(string message, params object[] args) =>
        GetType().GetMethod(message, Instance | Public | NonPublic)?.Invoke(this, args);
}

public class MonoBehaviour : Component
{
    bool started;
    List<IEnumerator> routines;

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            (routines ??= new()).Add(routine);
    }

    public void StopAllCoroutines() => routines?.Clear();

    internal void Tick()
    {
        if (!started)
            Call("Start");
        started = true;
        Call("Update");
        // Only WaitForSeconds yields are handled; yielding null or anything else throws at the
        // cast, where Unity would resume the routine next frame.
        foreach (var r in routines?.ToArray() ?? [])
            if (((WaitForSeconds)r.Current).end <= Time.time && routines.Remove(r))
                StartCoroutine(r);
    }
}

public class WaitForSeconds(float seconds)
{
    internal float end = Time.time + seconds;
}

public class Collider : Component
{
    public float radius = 0.5f;
    internal HashSet<Collider> touching;
}

public class SphereCollider : Collider
{
}

public struct RaycastHit
{
    public float distance;
    public GameObject transform;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
    {
        hit = new() { distance = maxDistance };
        foreach (var c in Engine.Colliders)
        {
            var toCenter = c.transform.position - origin;
            float along = Vector3.Dot(toCenter, direction);
            float enter = along - MathF.Sqrt(c.radius * c.radius - toCenter.LengthSquared() + along * along);
            if (enter > 0 && enter <= hit.distance)
                (hit.distance, hit.transform) = (enter, c.transform);
        }
        return hit.transform != null;
    }
}

public class AudioSource : Component
{
    public int played;
    public void Play() => played++;
}

public class Animator : Component
{
    public float speed = 1;
    public string trigger;
    public void SetTrigger(string name) => trigger = name;
}

public static class Time
{
    public static float deltaTime = 0.02f, time;
}

public static class Input
{
    public static string down;
    public static bool GetButtonDown(string buttonName) => buttonName == down;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    /// <summary>
    /// Empty here; Unity draws the ray in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public enum Color
{
    yellow
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class VectorExtensions
{
    extension(Vector3)
    {
        public static Vector3 forward => Vector3.UnitZ;
    }
}
