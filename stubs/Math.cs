// Stand-in for UnityEngine's maths (Vector3, Quaternion, Mathf, Random, Time), on System.Numerics.
// Unity's conventions: left-handed axes, Euler angles in degrees applied z, then x, then y.
using System;
using Num = System.Numerics;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        internal Num.Vector3 N => new Num.Vector3(x, y, z);

        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);
        public static Vector3 operator -(Vector3 a) => From(-a.N);
        public static Vector3 operator *(Vector3 a, float d) => From(a.N * d);

        /// <summary>
        /// Treats both as directions: turns from a toward b by the fraction t of the angle between them, and
        /// takes the length in between.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float lengthA = a.N.Length(), lengthB = b.N.Length();
            if (lengthA == 0 || lengthB == 0)
            {
                return From(Num.Vector3.Lerp(a.N, b.N, t));
            }
            Num.Vector3 from = a.N / lengthA, to = b.N / lengthB;
            float cos = Math.Clamp(Num.Vector3.Dot(from, to), -1f, 1f);
            Num.Vector3 side = to - from * cos;
            float angle = MathF.Acos(cos) * t;
            Num.Vector3 direction = side.Length() < 1e-6f ? from : from * MathF.Cos(angle) + Num.Vector3.Normalize(side) * MathF.Sin(angle);
            return From(direction * (lengthA + (lengthB - lengthA) * t));
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(Num.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        Num.Quaternion N => new Num.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.N * b.N);

        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(Num.Vector3.Transform(v.N, q.N));

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(Num.Quaternion.Inverse(q.N));

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Lerp(a.N, b.N, Math.Clamp(t, 0f, 1f)));

        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Num.Vector3 a = Num.Vector3.Normalize(from.N), b = Num.Vector3.Normalize(to.N);
            Num.Vector3 axis = Num.Vector3.Cross(a, b);
            float cos = Math.Clamp(Num.Vector3.Dot(a, b), -1f, 1f);
            if (axis.Length() < 1e-6f)
            {
                // Parallel: no turn, or half a turn about any axis square to them.
                return cos > 0 ? identity : new Quaternion(Num.Quaternion.CreateFromAxisAngle(MathF.Abs(a.X) < 0.9f ? Num.Vector3.UnitX : Num.Vector3.UnitY, MathF.PI));
            }
            return new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis), MathF.Acos(cos)));
        }

        internal static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.N.Length();
            if (length == 0)
            {
                return identity;
            }
            return Euler(-MathF.Asin(forward.y / length) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
        }

        /// <summary>
        /// Angles in degrees from 0 to 360, read back in Euler's order.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float pitch = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1f, 1f));
                float yaw = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float roll = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(float radians)
        {
            // Rounds to four decimal places before wrapping into 0 to 360, so a result of -0.00001
            // degrees reads as 0 rather than 359.99999; Unity's eulerAngles does no such rounding.
            float degrees = MathF.Round(radians * Mathf.Rad2Deg, 4) % 360;
            return degrees < 0 ? degrees + 360 : degrees;
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;
        internal const float Rad2Deg = 180 / MathF.PI;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        /// <summary>
        /// Lerp that takes the short way round 360 degrees.
        /// </summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        /// <summary>
        /// min included, max excluded; min when they are equal.
        /// </summary>
        public static int Range(int min, int max) => source.Next(min, max);

        /// <summary>
        /// Both ends included.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Time
    {
        internal static int frameCount;

        /// <summary>
        /// Each frame of the stand-in is one fixed step.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;

        /// <summary>
        /// Always 0.02 here, one fixed step per frame, whereas Unity's deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime;

        /// <summary>
        /// Game time comes from the frame count alone, 50 frames making one second, so it moves
        /// only as frames are run; Unity's Time.time is the scaled time since the game started.
        /// </summary>
        internal static float time => frameCount * fixedDeltaTime;
    }
}
