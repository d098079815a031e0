// Stand-in for the Unity engine (UnityEngine): the vector, rotation and colour values that src/ uses.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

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
        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        /// <summary>
        /// A zero vector gives NaN components here, while Unity returns a zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / Distance(this, default));

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        /// <summary>
        /// Leaves out z, which Unity prints.
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color black => new Color(0, 0, 0, 1);

        /// <summary>
        /// Named colours print as words, unlike Unity's RGBA form.
        /// </summary>
        public override string ToString() => this == red ? "red" : this == green ? "green" : this == black
            ? "black" : FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
    }
}
