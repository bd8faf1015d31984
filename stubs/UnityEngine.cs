// Stand-in for the Unity engine types that src/ uses (Unity itself can't be had here): vectors,
// Mathf, Debug, Application, GameObject and Transform, with only the members that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A point or direction in the x-y plane. It converts to a Vector3 with z = 0.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        /// <summary>
        /// The unsigned angle between two vectors, in degrees.
        /// </summary>
        public static float Angle(Vector2 from, Vector2 to) => Vector3.Angle(from, to);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    /// <summary>
    /// A point or direction in space; y is up.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1e-6f ? this / m : zero;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        /// <summary>
        /// The unsigned angle between two vectors, in degrees; 0 when either is zero.
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float m = from.magnitude * to.magnitude;
            if (m < 1e-12f)
            {
                return 0;
            }
            double cos = Math.Clamp(Dot(from, to) / m, -1.0, 1.0);
            return (float)(Math.Acos(cos) * 180.0 / Math.PI);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    /// <summary>
    /// Writes each message as a line on the console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>
    /// A scene object: a name and a transform. Every object made stays live for GameObject.Find.
    /// </summary>
    public class GameObject
    {
        private static readonly List<GameObject> _live = new List<GameObject>();

        public GameObject(string name)
        {
            transform = new Transform(name, this);
            _live.Add(this);
        }

        public Transform transform { get; }

        public string name => transform.name;

        /// <summary>
        /// Finds a live object by name, or by a path "A/B" from an object named A. The newest match
        /// wins; null when none.
        /// </summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string[] parts = name.Split('/', 2);
            for (int i = _live.Count - 1; i >= 0; i--)
            {
                if (_live[i].name != parts[0])
                {
                    continue;
                }
                Transform found = parts.Length == 1 ? _live[i].transform : _live[i].transform.Find(parts[1]);
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        public override string ToString() => name;
    }

    /// <summary>
    /// Position, scale and angles of a GameObject. A child keeps its offset from its parent when the
    /// parent moves; rotation does not carry over to children.
    /// </summary>
    public class Transform
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        private Vector3 _localPosition;

        internal Transform(string name, GameObject gameObject)
        {
            this.name = name;
            this.gameObject = gameObject;
        }

        public string name { get; set; }

        public GameObject gameObject { get; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.position + _localPosition;
            set => _localPosition = _parent == null ? value : value - _parent.position;
        }

        /// <summary>
        /// Makes this a child of parent (or a root with null), keeping its world position.
        /// </summary>
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            _parent?._children.Remove(this);
            _parent = parent;
            _parent?._children.Add(this);
            position = world;
        }

        /// <summary>
        /// Finds a child by a path "A/B" below this transform; null when missing.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current._children.Find(c => c.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }
    }
}
