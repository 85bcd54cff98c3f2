// Stand-in for Unity: the value types and small static classes that the game's scripts call. It is not the engine.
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

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (a - b).magnitude;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float InverseLerp(float a, float b, float value)
        {
            return a == b ? 0 : Math.Clamp((value - a) / (b - a), 0, 1);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1920 by 1080, whereas Unity returns the current screen size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        /// <summary>
        /// This value is only stored. The host's frames stay 0.02 s whatever it is set to, unlike
        /// Unity, which caps the frame rate by it.
        /// </summary>
        public static int targetFrameRate;

        public static void Quit()
        {
            Host.Quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Return, Escape, Space, A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Host.heldBefore.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        public static float GetAxisRaw(string axis)
        {
            // Any axis name other than Vertical reads as horizontal, whereas Unity throws for an
            // axis that is not set up in its input settings.
            bool vertical = axis == "Vertical";
            bool plus = vertical ? GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) : GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow);
            bool minus = vertical ? GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) : GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow);
            return (plus ? 1 : 0) - (minus ? 1 : 0);
        }
    }
}
