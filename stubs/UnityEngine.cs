// Stand-in for the Unity engine, which can't run here: the members that the scripts in src/ call, in
// plain code, what a host needs to build a scene (AddComponent, activeSelf), and Engine, which plays
// the engine's own part a frame at a time. Nothing is rendered, heard or simulated: a physics contact
// comes as the OnTriggerEnter message, and a sound or a quit is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;
}

public class GameObject : Object {
    public string tag = "Untagged";
    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;
    readonly List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) {
        if (activeSelf == value) return;
        activeSelf = value;
        foreach (var c in components.ToArray()) Enable(c);
    }

    public T AddComponent<T>() where T : Component, new() {
        var c = new T { gameObject = this };
        components.Add(c);
        Enable(c);
        return c;
    }

    void Enable(Component c) {
        if (activeSelf && c is MonoBehaviour { enabled: true } script) Engine.Send(script, "OnEnable");
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SendMessage(string methodName, object value) {
        foreach (var script in GetComponents<MonoBehaviour>()) Engine.Send(script, methodName, value);
    }

    public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    // No object here has children, so the object's own component is the one found.
    public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component {
    public Vector3 position;
    // No rotation is ever set here: forward is the world's.
    public Vector3 forward => new Vector3(0, 0, 1);
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}

public class Light : Behaviour { }

public class Collider : Component { }

public class Rigidbody : Component {
    public float mass = 1;
    public Vector3 velocity;
    // ForceMode.Force, Unity's default: the force acts over one fixed step.
    public void AddForce(Vector3 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);
}

public class Camera : Behaviour {
    public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
        .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public class AudioClip : Object { }

public static class AudioSource {
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"PlayClipAtPoint {clip.name} at {position}");
}

public static class Resources {
    // The only assets here are sounds: the file of that path, any extension, under Resources/.
    public static Object Load(string path) {
        var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
        var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        return file == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
    }
}

public static class Time {
    public static float timeScale = 1;
    public static float fixedDeltaTime = 0.02f;
    public static float deltaTime { get; internal set; }
}

public enum KeyCode { LeftArrow, RightArrow, Escape }

public static class Input {
    internal static KeyCode? key;
    internal static bool click;
    public static bool GetKeyDown(KeyCode k) => key == k;
    public static bool GetMouseButtonDown(int button) => button == 0 && click;
}

public static class Random {
    static readonly System.Random source = new();
    public static float value => source.NextSingle();
    public static int Range(int min, int max) => source.Next(min, max);
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Application {
    public static void LoadLevel(int index) => Console.WriteLine($"LoadLevel {index}");
    public static void Quit() => Console.WriteLine("Quit");
}

// The engine's own part: the scene's objects, the frames, the messages and the coroutines.
public static class Engine {
    public static readonly List<GameObject> objects = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, long resumeAt)> routines = new();
    // Scaled time in microseconds, so that frames add up to a wait exactly.
    static long clock;

    public static void Reset() {
        objects.Clear();
        routines.Clear();
        clock = 0;
        Time.timeScale = 1;
    }

    public static void Frame(float seconds, KeyCode? key = null, bool click = false) {
        Input.key = key;
        Input.click = click;
        Time.deltaTime = seconds * Time.timeScale;
        clock += Microseconds(Time.deltaTime);
        var waiting = routines.ToArray();
        var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(m => m.enabled).ToArray();
        foreach (var script in scripts.Where(m => !m.started)) {
            script.started = true;
            Send(script, "Start");
        }
        foreach (var script in scripts) if (script.gameObject.activeSelf && script.enabled) Send(script, "Update");
        foreach (var r in waiting) {
            if (!r.owner.gameObject.activeSelf || clock < r.resumeAt) continue;
            routines.Remove(r);
            Run(r.owner, r.routine);
        }
    }

    internal static void Run(MonoBehaviour owner, IEnumerator routine) {
        if (routine.MoveNext()) routines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? Microseconds(w.seconds) : 0)));
    }

    static long Microseconds(float seconds) => (long)Math.Round(seconds * 1e6);

    // Unity calls a message method by name, public or not.
    internal static void Send(MonoBehaviour script, string methodName, params object[] args) {
        var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
    }
}
