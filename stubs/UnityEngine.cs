// A plain stand-in for the Unity engine, not the engine itself: only the members that the scripts
// in src/ call, with Unity's behaviour as far as they rely on it, and Engine, the frame loop that
// the start drives. What a player would see or hear is printed, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    internal bool dead;
    public virtual string name { get; set; }

    // False for null or a destroyed object, as in Unity.
    public static implicit operator bool(Object o) => o is not null && !o.dead;

    internal Object Clone() => (Object)MemberwiseClone();

    // Copies the prefab with its children and components into the scene; references inside
    // it to itself or its parts point at the copy.
    public static GameObject Instantiate(GameObject original)
    {
        var copies = new Dictionary<Object, Object>();
        var copy = original.Copy(null, copies);
        foreach (var c in copies.Values.OfType<Component>())
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.GetValue(c) is Object o && copies.TryGetValue(o, out var mine))
                    f.SetValue(c, mine);
        return copy;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = Instantiate(original);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Unity defers a zero-delay Destroy to the end of the frame and removes a component passed to
    /// it; this stub kills a GameObject at once and does nothing for any other object.
    /// </summary>
    public static void Destroy(Object obj, float t = 0)
    {
        if (t > 0) Engine.doomed.Add((Time.time + t, obj));
        else (obj as GameObject)?.Kill();
    }

    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() where T : Object =>
        Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    // A prefab lives outside the scene: it is neither updated nor found.
    public bool prefab;
    internal bool keep;
    bool active = true;
    internal readonly List<Component> components = new();
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeSelf => active;
    public bool activeInHierarchy =>
        active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    internal bool Kept => transform.parent == null ? keep : transform.parent.gameObject.Kept;

    /// <summary>
    /// Unity calls OnEnable and OnDisable on the object's scripts when this changes; this stub only
    /// flips the flag.
    /// </summary>
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
    {
        var copy = new GameObject(name) { tag = tag, active = active };
        copies[this] = copy;
        copies[transform] = copy.transform;
        copy.transform.parent = parent;
        copy.transform.localPosition = transform.localPosition;
        foreach (var c in components.Skip(1))
        {
            var k = (Component)c.Clone();
            k.gameObject = copy;
            copy.components.Add(k);
            copies[c] = k;
        }
        foreach (var child in Children)
            child.Copy(copy.transform, copies);
        return copy;
    }

    internal List<GameObject> Children => Engine.objects.Where(g => g.transform.parent == transform).ToList();

    internal void Kill()
    {
        Children.ForEach(c => c.Kill());
        dead = true;
        Engine.objects.Remove(this);
        components.ForEach(c => c.dead = true);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation;

    public Vector3 position
    {
        // Parent rotation and scale are ignored here, unlike Unity, which applies them to the
        // world position.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void Translate(Vector3 translation) => position += translation;
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add((Time.time + time, this, methodName, repeatRate));

    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() =>
        string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
}

public struct Quaternion { public static Quaternion identity => default; }

public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    internal float fall;
}

public class Collider2D : Component
{
    public bool isTrigger;
    public Vector3 size;
}

public class Collision2D { public GameObject gameObject; }

public class AudioClip : Object { }

public class AudioSource : MonoBehaviour
{
    public AudioClip clip;
    public bool playOnAwake;
    public bool isPlaying { get; private set; }

    void OnEnable() { if (playOnAwake) Play(); }

    public void Play() { isPlaying = true; Console.WriteLine("play " + clip.name); }
    public void Pause() { isPlaying = false; Console.WriteLine("pause " + clip.name); }

    public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("play " + clip.name);
}

public static class Time { public static float deltaTime, time, timeScale = 1; }

public static class Input { public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tap; }

public static class Random
{
    static readonly System.Random draw = new();

    public static int Range(int minInclusive, int maxExclusive) => draw.Next(minInclusive, maxExclusive);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory here and are lost when the process ends, where Unity keeps them
    /// between runs.
    /// </summary>
    static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static bool quit;

    public static void OpenURL(string url) => Console.WriteLine("open " + url);

    /// <summary>
    /// Unity closes the application here; this stub only raises the flag that the start's input
    /// loop checks.
    /// </summary>
    public static void Quit() { quit = true; Console.WriteLine("quit"); }
}

// The host's part: the scene table that the start hands in, the player's tap and the frames.
public static class Engine
{
    public static Action[] scenes;
    public static int scene = -1, next = -1;
    public static bool tap;
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<(float at, MonoBehaviour b, string method, float rate)> invokes = new();
    internal static readonly List<(float at, Object o)> doomed = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Frame(float seconds)
    {
        if (next >= 0)
        {
            foreach (var g in objects.ToList())
                if (!g.Kept) g.Kill();
            scene = next;
            next = -1;
            scenes[scene]();
        }
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        Each(b => { if (!b.awoken) { b.awoken = true; b.Call("Awake"); if (b) b.Call("OnEnable"); } });
        Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
        Each(b => { if (b.started) b.Call("Update"); });
        foreach (var r in Object.FindObjectsOfType<Rigidbody2D>())
        {
            r.fall += 9.81f * r.gravityScale * Time.deltaTime;
            r.transform.position -= new Vector3(0, r.fall * Time.deltaTime, 0);
        }
        Collide();
        foreach (var i in invokes.ToList().Where(i => i.at <= Time.time))
        {
            invokes.Remove(i);
            if (!i.b) continue;
            if (i.rate > 0) invokes.Add((i.at + i.rate, i.b, i.method, i.rate));
            i.b.Call(i.method);
        }
        foreach (var d in doomed.ToList().Where(d => d.at <= Time.time))
        {
            doomed.Remove(d);
            Object.Destroy(d.o);
        }
    }

    static void Each(Action<MonoBehaviour> step)
    {
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
            if (b && b.gameObject.activeInHierarchy) step(b);
    }

    // Boxes of active colliders; on the first frame of an overlap both objects are told.
    static void Collide()
    {
        // Unity sends contact messages only when at least one of the two objects has a
        // Rigidbody2D; this stub tests every pair of active colliders, with or without one.
        var all = Object.FindObjectsOfType<Collider2D>();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < all.Length; i++)
            for (int j = i + 1; j < all.Length; j++)
            {
                Collider2D a = all[i], b = all[j];
                var d = a.transform.position - b.transform.position;
                if (Math.Abs(d.x) * 2 >= a.size.x + b.size.x || Math.Abs(d.y) * 2 >= a.size.y + b.size.y) continue;
                now.Add((a, b));
                if (touching.Contains((a, b))) continue;
                bool trigger = a.isTrigger || b.isTrigger;
                Tell(a, b, trigger);
                Tell(b, a, trigger);
            }
        touching = now;
    }

    static void Tell(Collider2D to, Collider2D other, bool trigger)
    {
        object message = trigger ? other : new Collision2D { gameObject = other.gameObject };
        foreach (var m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
            m.Call(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", message);
    }
}
