// Stand-in for the Unity engine: the bodies that its physics step moves, and the math types of the
// game's scripts. No collisions and no gravity; every body has mass 1 and never turns.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        private Vector2 force;

        /// <summary>
        /// Unity's AddForce also takes a ForceMode2D, defaulting to Force; this stub has only that
        /// mode. With mass 1, a force of 5 held for one 0.02 s step adds 0.1 to velocity.
        /// </summary>
        public void AddForce(Vector2 force) => this.force += force;

        /// <summary>Bodies never turn, so a force relative to the body is a world force.</summary>
        public void AddRelativeForce(Vector2 force) => AddForce(force);

        internal override void Step(float deltaTime)
        {
            velocity += force * deltaTime;
            transform.position += (Vector3)(velocity * deltaTime);
            force = Vector2.zero;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        private Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;

        internal override void Step(float deltaTime)
        {
            velocity += force * deltaTime;
            transform.position += velocity * deltaTime;
            force = new Vector3();
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => Mathf.Sqrt(x * x + y * y);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => MathF.Sin(f);
        public static float Sqrt(float f) => MathF.Sqrt(f);
    }
}
