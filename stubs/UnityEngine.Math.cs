// Stand-in for the Unity engine's vectors and rotations, computed with System.Numerics.
// As in the engine, Euler angles turn around Z, then X, then Y, and forward is +Z.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? new Vector2(x / magnitude, y / magnitude) : zero;

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

        internal N.Vector3 numerics => new N.Vector3(x, y, z);
        public float magnitude => numerics.Length();

        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.numerics * b.numerics);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.numerics + b.numerics);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.numerics - b.numerics);
        public static Vector3 operator *(Quaternion rotation, Vector3 v) => new Vector3(N.Vector3.Transform(v.numerics, rotation.numerics));
    }

    public struct Quaternion
    {
        internal N.Quaternion numerics;

        Quaternion(N.Quaternion q)
        {
            numerics = q;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        static float radians(float degrees) => degrees * MathF.PI / 180f;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(radians(y), radians(x), radians(z)));

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.numerics), radians(angle)));

        public static Quaternion Inverse(Quaternion rotation) => new Quaternion(N.Quaternion.Inverse(rotation.numerics));

        // Forward along the given direction, with the world's up kept up.
        internal static Quaternion LookRotation(Vector3 forward)
        {
            // A zero direction, or one pointing straight up or down, makes the cross product zero
            // and the result NaN here; Unity returns identity for a zero direction.
            N.Vector3 f = N.Vector3.Normalize(forward.numerics);
            N.Vector3 right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
            N.Vector3 up = N.Vector3.Cross(f, right);
            var basis = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(basis));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.numerics * b.numerics);
    }
}
