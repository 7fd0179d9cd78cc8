// Stand-in for the Unity engine, which no registry serves: vectors, rotations and colours;
// System.Numerics does the arithmetic.
using System;
using System.Numerics;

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

        /// <summary>
        /// Subtraction is the only operator in this stub, while Unity's Vector3 also defines
        /// addition, scaling and equality.
        /// </summary>
        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        internal System.Numerics.Vector3 value => new System.Numerics.Vector3(x, y, z);

        internal static Vector3 From(System.Numerics.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Unity's Quaternion has public x, y, z and w fields, but this stub keeps its components
        /// only in this internal value.
        /// </summary>
        internal System.Numerics.Quaternion value;

        public static Quaternion identity => new Quaternion { value = System.Numerics.Quaternion.Identity };

        /// <summary>
        /// The rotation whose forward axis (z) points along forward, with y kept up.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            System.Numerics.Vector3 f = System.Numerics.Vector3.Normalize(forward.value);
            System.Numerics.Vector3 right = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, f));
            System.Numerics.Vector3 up = System.Numerics.Vector3.Cross(f, right);
            Matrix4x4 axes = new Matrix4x4(right.X, right.Y, right.Z, 0f, up.X, up.Y, up.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f);
            return new Quaternion { value = System.Numerics.Quaternion.CreateFromRotationMatrix(axes) };
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion { value = System.Numerics.Quaternion.Lerp(a.value, b.value, Math.Clamp(t, 0f, 1f)) };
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
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }
}
