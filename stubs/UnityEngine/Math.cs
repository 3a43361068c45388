// Part of the stand-in for the Unity engine: vectors, quaternions, colours, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Vector2
    {
        public float x, y;
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override bool Equals(object o) => o is Vector2 v && v.x.Equals(x) && v.y.Equals(y);
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => Normalize(this);
        public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        /// <summary>
        /// Lands on b once within float noise of it. The scripts test arrival by printing positions
        /// with two decimals; Unity's runtime prints a float rounded to 7 digits first, .NET prints
        /// it exactly, so a lerp stopping one float step short would print differently here.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            Vector3 r = LerpUnclamped(a, b, Mathf.Clamp01(t));
            return new Vector3(Land(r.x, b.x), Land(r.y, b.y), Land(r.z, b.z));
        }
        /// <summary>
        /// Unity's Vector3.Lerp does no such landing. The tolerance is relative above 1 and
        /// absolute below it: for b = 200, any r within 0.002 of 200 becomes exactly 200, while for
        /// b = 0.5 the limit is 1e-5.
        /// </summary>
        static float Land(float r, float b) => Math.Abs(b - r) <= 1e-5f * Math.Max(1f, Math.Abs(b)) ? b : r;
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override bool Equals(object o) => o is Vector3 v && v.x.Equals(x) && v.y.Equals(y) && v.z.Equals(z);
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    [Serializable]
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static double Snap(double v) => Math.Abs(v) < 1e-6 ? 0 : Math.Abs(v - 1) < 1e-6 ? 1 : Math.Abs(v + 1) < 1e-6 ? -1 : v;

        // Rotation matrix (row-major) of the normalised quaternion; entries near 0 and +-1 are made exact.
        internal static double[] ToMatrix(Quaternion q)
        {
            double n = (double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w;
            double s = n > 1e-20 ? 2 / n : 0;
            double x = q.x, y = q.y, z = q.z, w = q.w;
            return new[]
            {
                Snap(1 - s * (y * y + z * z)), Snap(s * (x * y - w * z)), Snap(s * (x * z + w * y)),
                Snap(s * (x * y + w * z)), Snap(1 - s * (x * x + z * z)), Snap(s * (y * z - w * x)),
                Snap(s * (x * z - w * y)), Snap(s * (y * z + w * x)), Snap(1 - s * (x * x + y * y)),
            };
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            double d = Math.PI / 360;
            double sx = Math.Sin(x * d), cx = Math.Cos(x * d), sy = Math.Sin(y * d), cy = Math.Cos(y * d), sz = Math.Sin(z * d), cz = Math.Cos(z * d);
            // Unlike Unity, sines and cosines smaller than 1e-12 are zeroed, so Euler(0, 180, 0)
            // gives exactly (0, 1, 0, 0). The cosine of 90 degrees, about 6e-17, becomes 0, where
            // Unity's float arithmetic leaves a tiny w.
            sx = SnapSmall(sx); cx = SnapSmall(cx); sy = SnapSmall(sy); cy = SnapSmall(cy); sz = SnapSmall(sz); cz = SnapSmall(cz);
            // q = qy * qx * qz (z applied first, then x, then y)
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }
        static double SnapSmall(double v) => Math.Abs(v) < 1e-12 ? 0 : v;
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

        public Vector3 eulerAngles
        {
            get
            {
                double[] m = ToMatrix(this);
                double ex, ey, ez;
                double sx = -m[5];
                if (sx >= 1 - 1e-9) { ex = 90; ez = 0; ey = Math.Atan2(-m[6], m[0]) * 180 / Math.PI; }
                else if (sx <= -1 + 1e-9) { ex = -90; ez = 0; ey = Math.Atan2(-m[6], m[0]) * 180 / Math.PI; }
                else
                {
                    ex = Math.Asin(sx) * 180 / Math.PI;
                    ey = Math.Atan2(m[2], m[8]) * 180 / Math.PI;
                    ez = Math.Atan2(m[3], m[4]) * 180 / Math.PI;
                }
                return new Vector3(Angle360(ex), Angle360(ey), Angle360(ez));
            }
            set { this = Euler(value); }
        }
        static float Angle360(double a)
        {
            // Unity does not do this: an angle within 1e-4 of a whole degree is rounded to it, so
            // 89.99996 comes out as 90. Also, -0 comes out as 0.
            double r = Math.Round(a);
            if (Math.Abs(a - r) < 1e-4) a = r;
            a %= 360; if (a < 0) a += 360;
            if (a >= 360) a -= 360;
            return a == 0 ? 0f : (float)a;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            double ax = a.x, ay = a.y, az = a.z, aw = a.w;
            return new Quaternion(
                (float)(aw * b.x + ax * b.w + ay * b.z - az * b.y),
                (float)(aw * b.y + ay * b.w + az * b.x - ax * b.z),
                (float)(aw * b.z + az * b.w + ax * b.y - ay * b.x),
                (float)(aw * b.w - ax * b.x - ay * b.y - az * b.z));
        }
        /// <summary>
        /// Rotates through the snapped matrix, so results can be exact where Unity's float
        /// arithmetic leaves tiny errors. With AngleAxis(90, up), m[0] snaps to 0 and m[6] to -1,
        /// so (1, 0, 0) maps to exactly (0, 0, -1).
        /// </summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double[] m = ToMatrix(q);
            return new Vector3((float)(m[0] * v.x + m[1] * v.y + m[2] * v.z), (float)(m[3] * v.x + m[4] * v.y + m[5] * v.z), (float)(m[6] * v.x + m[7] * v.y + m[8] * v.z));
        }
        public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        public override bool Equals(object o) => o is Quaternion q && q.x.Equals(x) && q.y.Equals(y) && q.z.Equals(z) && q.w.Equals(w);
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);

        public static Quaternion Normalize(Quaternion q)
        {
            double n = Math.Sqrt((double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w);
            return n < 1e-12 ? identity : new Quaternion((float)(q.x / n), (float)(q.y / n), (float)(q.z / n), (float)(q.w / n));
        }
        public static Quaternion Inverse(Quaternion q)
        {
            double n = (double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w;
            if (n < 1e-20) return identity;
            return new Quaternion((float)(-q.x / n), (float)(-q.y / n), (float)(-q.z / n), (float)(q.w / n));
        }
        public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
        }
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            double h = angle * Math.PI / 360, s = SnapSmall(Math.Sin(h));
            return new Quaternion((float)(n.x * s), (float)(n.y * s), (float)(n.z * s), (float)SnapSmall(Math.Cos(h)));
        }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public override bool Equals(object o) => o is Color c && c.r.Equals(r) && c.g.Equals(g) && c.b.Equals(b) && c.a.Equals(a);
        public override int GetHashCode() => r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class ColorUtility
    {
        static readonly string[] names = { "red", "#ff0000", "cyan", "#00ffff", "blue", "#0000ff", "darkblue", "#0000a0", "lightblue", "#add8e6",
            "purple", "#800080", "yellow", "#ffff00", "lime", "#00ff00", "fuchsia", "#ff00ff", "white", "#ffffff", "silver", "#c0c0c0",
            "grey", "#808080", "black", "#000000", "orange", "#ffa500", "brown", "#a52a2a", "maroon", "#800000", "green", "#008000",
            "olive", "#808000", "navy", "#000080", "teal", "#008080", "aqua", "#00ffff", "magenta", "#ff00ff" };

        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0, 0, 0, 1);
            if (string.IsNullOrEmpty(htmlString)) return false;
            string s = htmlString.Trim();
            if (s[0] != '#')
            {
                int i = Array.IndexOf(names, s.ToLowerInvariant());
                if (i < 0 || i % 2 == 1) return false;
                s = names[i + 1];
            }
            s = s.Substring(1);
            if (s.Length == 3 || s.Length == 4)
            {
                string e = "";
                foreach (char ch in s) e += new string(ch, 2);
                s = e;
            }
            if (s.Length != 6 && s.Length != 8) return false;
            if (!uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            if (s.Length == 6) v = (v << 8) | 0xFF;
            color = new Color((byte)(v >> 24) / 255f, (byte)(v >> 16) / 255f, (byte)(v >> 8) / 255f, (byte)v / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
        public static float Round(float f) => (float)Math.Round(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Sign(float f) => f >= 0f ? 1f : -1f;
    }

    public static class Random
    {
        static uint s0, s1, s2, s3;
        static Random() { InitState(Environment.TickCount); }

        public static void InitState(int seed)
        {
            s0 = (uint)seed; s1 = s0 * 1812433253u + 1; s2 = s1 * 1812433253u + 1; s3 = s2 * 1812433253u + 1;
        }
        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1; s1 = s2; s2 = s3;
            return s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
        }
        /// <summary>A number in [0, 1], both ends included.</summary>
        public static float value => (Next() & 0x7FFFFF) / 8388607f;
        /// <summary>A number in [min, max], both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;
        /// <summary>An integer in [min, max): the upper bound is excluded (min when they are equal).</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return (int)(min + Next() % (uint)((long)max - min));
            return (int)(min - Next() % (uint)((long)min - max));
        }
    }
}
