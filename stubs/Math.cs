// Stand-in for the Unity engine (UnityEngine): vectors, rotations, matrices and the other math
// types that the scripts use, after Unity's documented conventions. System.Numerics does part of
// the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static float Angle(Vector2 from, Vector2 to) => Vector3.Angle(from, to);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float this[int index]
        {
            // Any index other than 0 or 1 reads or writes z here. Unity's Vector3 throws
            // IndexOutOfRangeException for an index outside 0 to 2.
            get => index == 0 ? x : index == 1 ? y : z;
            set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        // In degrees, 0 to 180; 0 where either vector has no length.
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            return lengths < 1e-15f ? 0 : MathF.Acos(Mathf.Clamp(Dot(from, to) / lengths, -1, 1)) * Mathf.Rad2Deg;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static float Dot(Vector4 a, Vector4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public float this[int index]
        {
            // Any index other than 0, 1 or 2 reads or writes w here. Unity's Quaternion throws
            // IndexOutOfRangeException for an index outside 0 to 3.
            get => index == 0 ? x : index == 1 ? y : index == 2 ? z : w;
            set { if (index == 0) x = value; else if (index == 1) y = value; else if (index == 2) z = value; else w = value; }
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        N.Quaternion numerics => new N.Quaternion(x, y, z, w);
        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        // Turns z degrees about z, then x about x, then y about y.
        public static Quaternion Euler(float x, float y, float z) => From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        // The angles that Euler turns by, each in degrees from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                float sinX = 2 * (w * x - y * z), angleX, angleY, angleZ = 0;
                if (MathF.Abs(sinX) > 0.99999f)
                {
                    angleX = MathF.CopySign(MathF.PI / 2, sinX);
                    angleY = MathF.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z));
                }
                else
                {
                    angleX = MathF.Asin(sinX);
                    angleY = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    angleZ = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                return new Vector3(Mathf.Repeat(angleX * Mathf.Rad2Deg, 360), Mathf.Repeat(angleY * Mathf.Rad2Deg, 360), Mathf.Repeat(angleZ * Mathf.Rad2Deg, 360));
            }
        }

        public static Quaternion Inverse(Quaternion rotation) => From(N.Quaternion.Inverse(rotation.numerics));

        // t is clamped to 0..1 and the result normalized.
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => From(N.Quaternion.Lerp(a.numerics, b.numerics, Mathf.Clamp(t, 0, 1)));

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 from = fromDirection.normalized, to = toDirection.normalized;
            float dot = Vector3.Dot(from, to);
            if (from.magnitude == 0 || to.magnitude == 0)
            {
                return identity;
            }
            if (dot < -0.99999f)
            {
                // Opposite directions: half a turn about any axis square to them.
                Vector3 axis = Vector3.Cross(from, Vector3.right).magnitude > 1e-3f ? Vector3.Cross(from, Vector3.right) : Vector3.Cross(from, Vector3.up);
                axis = axis.normalized;
                return new Quaternion(axis.x, axis.y, axis.z, 0);
            }
            Vector3 cross = Vector3.Cross(from, to);
            return From(N.Quaternion.Normalize(new N.Quaternion(cross.x, cross.y, cross.z, 1 + dot)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.numerics * b.numerics);
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.numerics));
    }

    // Column vectors: the index runs down the columns, so [2] is row 2 of column 0.
    public struct Matrix4x4
    {
        N.Matrix4x4 rows;

        internal Matrix4x4(N.Matrix4x4 rows) { this.rows = rows; }

        public float this[int index]
        {
            get => rows[index % 4, index / 4];
            set => rows[index % 4, index / 4] = value;
        }

        public Matrix4x4 inverse
        {
            get
            {
                N.Matrix4x4.Invert(rows, out N.Matrix4x4 inverted);
                return new Matrix4x4(inverted);
            }
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            Vector4 result = this * new Vector4(point.x, point.y, point.z, 1);
            return new Vector3(result.x, result.y, result.z) / result.w;
        }

        public Vector3 MultiplyVector(Vector3 vector)
        {
            Vector4 result = this * new Vector4(vector.x, vector.y, vector.z, 0);
            return new Vector3(result.x, result.y, result.z);
        }

        public static Vector4 operator *(Matrix4x4 m, Vector4 v)
        {
            float Row(int row) => m.rows[row, 0] * v.x + m.rows[row, 1] * v.y + m.rows[row, 2] * v.z + m.rows[row, 3] * v.w;
            return new Vector4(Row(0), Row(1), Row(2), Row(3));
        }

        // OpenGL's projection: camera space looks down -z, and clip space runs from -1 at the near
        // plane to 1 at the far plane.
        internal static Matrix4x4 Perspective(float fov, float aspect, float zNear, float zFar)
        {
            float f = 1 / MathF.Tan(fov * Mathf.Deg2Rad / 2);
            return new Matrix4x4(new N.Matrix4x4(
                f / aspect, 0, 0, 0,
                0, f, 0, 0,
                0, 0, (zFar + zNear) / (zNear - zFar), 2 * zFar * zNear / (zNear - zFar),
                0, 0, -1, 0));
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        internal const float Deg2Rad = PI / 180, Rad2Deg = 180 / PI;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Repeat(float t, float length) => Clamp(t - MathF.Floor(t / length) * length, 0, length);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float Cos(float f) => MathF.Cos(f);

        // A critically damped spring over Time.deltaTime that never overshoots the target.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float deltaTime = Time.deltaTime;
            smoothTime = MathF.Max(0.0001f, smoothTime);
            float omega = 2 / smoothTime;
            float x = omega * deltaTime;
            float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float temp = (currentVelocity + omega * change) * deltaTime;
            currentVelocity = (currentVelocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if (target - current > 0 == output > target)
            {
                output = target;
                currentVelocity = 0;
            }
            return output;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // min is included, max excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color green => new Color(0, 1, 0, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => $"(x:{x}, y:{y}, width:{width}, height:{height})";
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public bool Contains(Vector3 point) => MathF.Abs(point.x - center.x) <= size.x / 2 && MathF.Abs(point.y - center.y) <= size.y / 2 && MathF.Abs(point.z - center.z) <= size.z / 2;
    }
}
