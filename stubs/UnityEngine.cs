// Stands in for the Unity engine: only what the scripts call, with no physics and no rendering.
global using System.Numerics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// Unity's names for .NET's vector maths.
public static class VectorNames {
    extension(Vector3 v) {
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 right => Vector3.UnitX;
        public static Vector3 forward => Vector3.UnitZ;
        public float y => v.Y;
    }

    extension(Quaternion) {
        // Degrees, applied z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
    }
}

public class Object {
    public string name;
    public static GameObject Instantiate(GameObject original) => original.Copy(original.name + "(Clone)");
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        GameObject copy = Instantiate(original);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
    /// <summary>
    /// Removes the object and its children at once, while Unity destroys at the end of the current
    /// frame; a delay becomes a coroutine checked after LateUpdate, whereas Unity resumes such
    /// waits before LateUpdate.
    /// </summary>
    public static void Destroy(GameObject obj, float t = 0) {
        if (t > 0) Scene.Resume(DestroyLater(obj, t));
        else if (Scene.objects.Remove(obj))
            foreach (Transform child in obj.transform.children) Destroy(child.gameObject);
    }
    static IEnumerator DestroyLater(GameObject obj, float t) {
        yield return new WaitForSeconds(t);
        Destroy(obj);
    }
}

public class GameObject : Object {
    public Transform transform { get; }
    internal List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        transform = new Transform { gameObject = this };
        Scene.objects.Add(this);
    }
    public static GameObject Find(string name) => Scene.objects.Find(o => o.name == name);
    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
    public void SendMessage(string methodName, object value) {
        // A message that no script handles is ignored here, whereas Unity's default logs a missing
        // receiver as an error.
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
    }
    internal GameObject Copy(string copyName) {
        GameObject copy = new GameObject(copyName);
        copy.transform.position = transform.position;
        copy.transform.rotation = transform.rotation;
        copy.components = components.Select(c => c.CopyTo(copy)).ToList();
        foreach (Transform child in transform.children) child.gameObject.Copy(child.gameObject.name).transform.parent = copy.transform;
        return copy;
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component CopyTo(GameObject owner) {
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class Transform : Component {
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.Identity;
    Transform parentTransform;
    internal List<Transform> children = new();

    public Vector3 position {
        get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Transform(localPosition, parentTransform.rotation);
        set => localPosition = parentTransform == null ? value : Vector3.Transform(value - parentTransform.position, Quaternion.Inverse(parentTransform.rotation));
    }
    // Four zeros count as no rotation.
    public Quaternion rotation {
        get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
        set => localRotation = (parentTransform == null ? Quaternion.Identity : Quaternion.Inverse(parentTransform.rotation)) * (value == default ? Quaternion.Identity : value);
    }
    public Transform parent {
        get => parentTransform;
        set {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }
    public Transform GetChild(int index) => children[index];
    public void Translate(Vector3 translation) => position += TransformDirection(translation);
    public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    public Vector3 TransformDirection(Vector3 direction) => Vector3.Transform(direction, rotation);
    public void LookAt(Transform target) {
        Vector3 d = target.position - position;
        rotation = Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), -MathF.Atan2(d.Y, MathF.Sqrt(d.X * d.X + d.Z * d.Z)), 0);
    }
}

public class MonoBehaviour : Component {
    public bool enabled = true;
    public void StartCoroutine(IEnumerator routine) => Scene.Resume(routine);
    internal void Call(string methodName, object value = null) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
}

public class Rigidbody : Component {
    public Vector3 velocity;
    public float mass = 1;
    public bool isKinematic;
    /// <summary>
    /// Changes velocity at once by force times deltaTime over mass, while Unity applies the force
    /// at the next physics step using the fixed time step.
    /// </summary>
    public void AddForce(Vector3 force) => velocity = isKinematic ? velocity : velocity + force * (Time.deltaTime / mass);
}

public class Collider : Component { }
public class Collision { public GameObject gameObject; }
public class WaitForSeconds(float seconds) { internal float seconds = seconds; }
public enum CursorLockMode { None, Locked }
public static class Cursor { public static bool visible = true; public static CursorLockMode lockState; }
public static class Time { public static float deltaTime = 0.02f; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Application { public static bool quitRequested; public static void Quit() => quitRequested = true; }
public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }

public static class Input {
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> buttons = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
}

public static class Scene {
    public static List<GameObject> objects = new();
    public static float time;
    static HashSet<MonoBehaviour> started = new();
    static List<(IEnumerator routine, float due)> routines = new();

    public static void PlayFrame() {
        CallAll("Start", true);
        CallAll("Update", false);
        CallAll("LateUpdate", false);
        time += Time.deltaTime;
        foreach (var r in routines.Where(r => r.due <= time).ToList()) {
            routines.Remove(r);
            Resume(r.routine);
        }
        Input.buttons.Clear();
    }

    public static void Clear() {
        objects.Clear();
        routines.Clear();
        time = 0;
        Cursor.visible = true;
    }

    static void CallAll(string methodName, bool starting) {
        foreach (MonoBehaviour b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            if (b.enabled && started.Contains(b) != starting) {
                started.Add(b);
                b.Call(methodName);
            }
    }

    internal static void Resume(IEnumerator routine) {
        // Each yielded value is cast to WaitForSeconds, so yield return null throws here, while
        // Unity waits one frame for it.
        if (routine.MoveNext()) routines.Add((routine, time + ((WaitForSeconds)routine.Current).seconds));
    }
}
