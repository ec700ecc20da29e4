// Stand-in for the Unity engine, which cannot run here: only the members the scripts in src/ call,
// a scene of GameObjects and a small frame loop (Engine.Frame). No physics and no renderer: the caller
// delivers contacts and visibility with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    public string name;

    /// <summary>
    /// This stub removes the object at once, unlike Unity, which delays destruction until after the
    /// current Update loop.
    /// </summary>
    public static void Destroy(Object obj) {
        if (obj is GameObject go) GameObject.scene.Remove(go);
        else if (obj is Component c) c.gameObject.components.Remove(c);
    }

    // Copies the GameObject with its components (fields copied as they are), active, at the position.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        // The copy is always active and gets shallow copies of the components only, with no
        // children. Unity's Instantiate keeps the original's active state and copies the whole
        // hierarchy.
        GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        foreach (Component c in original.components.Where(c => !(c is Transform))) {
            Component clone = (Component)c.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    internal static List<T> FindObjectsOfType<T>() =>
        GameObject.scene.Where(g => g.active).SelectMany(g => g.components).OfType<T>().ToList();
}

public class GameObject : Object {
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool active = true;
    public string tag = "Untagged";
    public int layer;
    public Transform transform;

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.active && g.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() {
        T c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public void SetActive(bool value) => active = value;

    public void SendMessage(string methodName, object value) {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
    internal bool started;
}

// The engine's part: one frame of the scene's behaviours.
public static class Engine {
    public static void Frame(float deltaTime) {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
        fresh.ForEach(b => b.started = true);
        fresh.ForEach(b => Call(b, "Awake"));
        fresh.ForEach(b => Call(b, "Start"));
        Behaviours().ForEach(b => Call(b, "FixedUpdate"));
        Behaviours().ForEach(b => Call(b, "Update"));
        Input.mouseButtonDown = false;
    }

    static List<MonoBehaviour> Behaviours() => Object.FindObjectsOfType<MonoBehaviour>();

    // Finds a message by name, private ones too; skips a behaviour that has left the scene.
    internal static void Call(MonoBehaviour b, string methodName, object value = null) {
        if (!GameObject.scene.Contains(b.gameObject)) return;
        MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Transform : Component {
    public Vector3 localPosition;
    public Transform parent;
    private List<Transform> children = new List<Transform>();

    public Vector3 position {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
    public Vector3 up => Vector3.up;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent) {
        parent = newParent;
        newParent.children.Add(this);
    }
}

#pragma warning disable CS0660, CS0661
public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : this; } }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
        Vector3 d = target - current;
        return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
    }
}
#pragma warning restore CS0660, CS0661

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public float magnitude => (float)Math.Sqrt(x * x + y * y);
}

public struct Quaternion {
    public static Quaternion identity => new Quaternion();
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color cyan => new Color(0, 1, 1, 1);
}

public static class Mathf {
    public static float Abs(float f) => Math.Abs(f);

    public static float SmoothStep(float from, float to, float t) {
        t = Math.Clamp(t, 0f, 1f);
        t = 3 * t * t - 2 * t * t * t;
        return from + (to - from) * t;
    }
}

public static class Random {
    private static System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time {
    public static float deltaTime;
    public static float time;
}

// Set by the caller for the next frame; the button is released after it.
public static class Input {
    public static Vector3 mousePosition;
    public static bool mouseButtonDown;
    public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// This stub draws nothing, unlike Unity, which draws the line in the Scene view.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

public static class PlayerPrefs {
    private static Dictionary<string, float> floats = new Dictionary<string, float>();
    public static float GetFloat(string key) => floats.TryGetValue(key, out float f) ? f : 0;
    public static void SetFloat(string key, float value) => floats[key] = value;
}

// Loading a level empties the scene and records the level; the caller builds the new scene.
public static class Application {
    public static int loadedLevel;
    public static string loadedLevelName;
    /// <summary>
    /// These methods only empty the scene. Unity loads the level's objects, but here the caller
    /// must rebuild them.
    /// </summary>
    public static void LoadLevel(string name) { GameObject.scene.Clear(); loadedLevelName = name; }
    public static void LoadLevel(int index) { GameObject.scene.Clear(); loadedLevel = index; }
}

public class Camera : Component {
    public static Camera main => GameObject.scene.FirstOrDefault(g => g.active && g.tag == "MainCamera")?.GetComponent<Camera>();
    /// <summary>
    /// Screen coordinates are simply added to the camera position, with no projection as Unity
    /// does.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
}

public class Sprite : Object { }

public class SpriteRenderer : Component {
    public Sprite sprite;
    public Color color;
}

public class Animator : Component {
    public Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public void SetBool(string name, bool value) => bools[name] = value;
}

public class AudioClip : Object { }

public class AudioSource : Component {
    public AudioClip clip;
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Rigidbody2D : Component {
    public Vector2 velocity;
    public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    /// <summary>
    /// This stub always reports no hit, unlike Unity, which sweeps the attached collider.
    /// </summary>
    public int Cast(Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance) => 0;
}

public class Collider2D : Component { }

public class Collision2D {
    public Collider2D collider;
}

public struct ContactFilter2D {
    public bool useTriggers;
    public bool useLayerMask;
    public void SetLayerMask(int layerMask) { }
}

public struct RaycastHit2D {
    public Vector2 normal;
}

public static class Physics2D {
    /// <summary>
    /// Every layer collides with every other here, whereas Unity reads the collision matrix from
    /// the physics settings.
    /// </summary>
    public static int GetLayerCollisionMask(int layer) => ~0;
}

public class SerializeField : Attribute { }

public class RequireComponent : Attribute {
    public RequireComponent(Type requiredComponent) { }
}

public static class Social {
    public static SocialPlatforms.ILocalUser localUser;
}
}

namespace UnityEngine.SocialPlatforms {
public interface ILocalUser {
    bool authenticated { get; }
    void Authenticate(Action<bool> callback);
}
}

namespace UnityEngine.UI {
public class Text : Component {
    public string text;
}
}

namespace UnityEngine.SceneManagement { }

namespace TMPro { }
