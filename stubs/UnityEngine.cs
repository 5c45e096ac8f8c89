// Stand-in for the Unity engine (not Unity): the UnityEngine types that the game's scripts call,
// written from those calls. StandIn.cs runs the frames; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Vector2
    {
        public float x, y;

        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x; this.y = y; this.z = z; this.w = w;
        }

        // The rotation that turns +z to face forward, with +y up: a turn about y, then a tilt about x.
        public static Quaternion LookRotation(Vector3 forward)
        {
            var yaw = MathF.Atan2(forward.x, forward.z) / 2;
            var pitch = -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            return new Quaternion(MathF.Cos(yaw) * MathF.Sin(pitch), MathF.Sin(yaw) * MathF.Cos(pitch),
                -MathF.Sin(yaw) * MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Space }

    public static class Input
    {
        internal static readonly HashSet<string> down = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLowerInvariant());
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal int scene;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            StandIn.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                StandIn.StopInactive();
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            var received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = behaviour.GetType().GetMethod(methodName, StandIn.Any);
                if (method != null)
                {
                    received = true;
                    StandIn.Call(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received)
            {
                MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform up;
        readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A rotation of its own: unlike in Unity, turning a parent neither turns its children nor
        /// swings their positions.
        /// </summary>
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, with none of the
            // rotation and scale that Unity's Transform applies.
            get => up == null ? local : up.position + local;
            set => local = up == null ? value : value - up.position;
        }

        public Transform parent
        {
            get => up;
            set
            {
                var place = position;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = place;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Returns nothing, where Unity's StartCoroutine returns a Coroutine that StopCoroutine can
        /// take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => StandIn.Run(this, routine);

        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Animator : Component
    {
        public string state { get; private set; }

        /// <summary>
        /// Only records the last name passed, and is null before any Play. Unity's Animator has no
        /// state property and plays the state's animation.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }

    // A trigger sphere around its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Pause, even without a clip. In Unity it turns false when a
        /// clip that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}
