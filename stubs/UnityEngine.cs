// Stand-in for the Unity engine, which cannot run here: only the members that the scripts, the
// example and the tests call. It keeps one scene of objects, casts rays against sphere colliders
// and runs the player loop one frame a call. It renders nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Degrees, applied as Unity applies them: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);

        static Quaternion Turn(float ax, float ay, float az, float degrees) {
            float half = degrees * (float)Math.PI / 360, s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v) {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public class GameObject {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        // Only an active object is found, as in Unity.
        public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type type) {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    }

    public class Component {
        public GameObject gameObject;
        public string name => gameObject.name;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Turns the forward axis towards the point, keeping up up.
        public void LookAt(Vector3 point) {
            var d = point - position;
            double yaw = Math.Atan2(d.x, d.z), pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }

        // Degrees, about the object's own axes.
        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
    }

    public class Camera : Component {
        public float farClipPlane = 1000;
    }

    // A sphere around its object's position.
    public class Collider : Component {
        public float radius = 0.5f;
    }

    public class GUIText : Component {
        public string text;
    }

    public class TextMesh : Component { }

    public struct Ray {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            this.direction = direction * (1 / (float)Math.Sqrt(Vector3.Dot(direction, direction)));
        }
    }

    public struct RaycastHit {
        public Collider collider;
        public float distance;
    }

    public static class Physics {
        // The nearest collider of an active object that the ray meets in front of its origin; a
        // collider that holds the origin is not met, as in Unity.
        public static bool Raycast(Ray ray, out RaycastHit hit) {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (var g in GameObject.scene) {
                var collider = g.GetComponent<Collider>();
                if (!g.activeSelf || collider == null) continue;
                var toCentre = g.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float inside = collider.radius * collider.radius - Vector3.Dot(toCentre, toCentre) + along * along;
                if (inside < 0) continue;
                float distance = along - (float)Math.Sqrt(inside);
                if (distance >= 0 && distance < hit.distance) hit = new RaycastHit { collider = collider, distance = distance };
            }
            return hit.collider != null;
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Quit and LoadLevel only record the request; the host ends the scene.
    public static class Application {
        public static string request;

        public static void Quit() { request = "Application.Quit()"; }

        public static void LoadLevel(int index) { request = "Application.LoadLevel(" + index + ")"; }
    }

    // The engine's part that the host drives: a new empty scene, and the player loop one frame a call.
    public static class Engine {
        public static void NewScene() {
            GameObject.scene.Clear();
            Application.request = null;
        }

        public static void RunFrame(float deltaTime) {
            Time.deltaTime = deltaTime;
            foreach (var g in GameObject.scene.ToArray())
                foreach (var c in g.components.ToArray())
                    if (g.activeSelf && c is MonoBehaviour b) {
                        if (!b.started) { b.started = true; Call(b, "Start"); }
                        Call(b, "Update");
                    }
        }

        // The scripts declare Start and Update private, as Unity allows.
        static void Call(MonoBehaviour b, string method) {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
        }
    }
}
