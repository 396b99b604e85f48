// Stand-in for the Unity engine's maths types (Vector3, Quaternion, Mathf, Color), with Unity's
// conventions: degrees, Y up, left-handed, Euler angles applied Z, then X, then Y.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * Mathf.Deg2Rad / 2, s = (float)Math.Sin(half) / axis.magnitude;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

        /// <summary>The rotation whose forward is the given direction, with Y up.</summary>
        public static Quaternion LookRotation(Vector3 forward) =>
            Euler((float)(Math.Asin(-forward.y / forward.magnitude) * Mathf.Rad2Deg), (float)(Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg), 0);

        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2 * (y * z - x * w), m02 = 2 * (x * z + y * w), m22 = 1 - 2 * (x * x + y * y);
                float m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z);
                float m20 = 2 * (x * z - y * w), m00 = 1 - 2 * (y * y + z * z);
                double ax = Math.Asin(Math.Clamp(-m12, -1, 1)), ay, az = 0;
                if (Math.Abs(m12) < 0.99999f)
                {
                    ay = Math.Atan2(m02, m22);
                    az = Math.Atan2(m10, m11);
                }
                else
                    ay = Math.Atan2(-m20, m00);
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians) => Mathf.Repeat((float)(radians * Mathf.Rad2Deg), 360);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

        /// <summary>
        /// Only a float overload exists, unlike Unity, which also has an int Clamp. Int arguments
        /// come back as float.
        /// </summary>
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

        /// <summary>Lerps along the shorter way round the circle.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360);
            return a + (delta > 180 ? delta - 360 : delta) * Clamp(t, 0, 1);
        }

        /// <summary>
        /// Repeat is internal here, while Unity's Mathf.Repeat is public, so game scripts cannot
        /// call it through this stub.
        /// </summary>
        internal static float Repeat(float t, float length)
        {
            float r = t - (float)Math.Floor(t / length) * length;
            return r >= length ? 0 : r;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }
}
