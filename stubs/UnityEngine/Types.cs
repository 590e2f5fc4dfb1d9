// Stand-in for the Unity engine, not the engine itself: vectors, rectangles, keys, the camera,
// the console log and the attributes that the scripts use.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Plain value types, keys, the camera, the log and an attribute, with no more members than the
    /// scripts use.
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

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum KeyCode
    {
        None, Return, Escape, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, Y, Z,
        Alpha0, Period, Equals, Semicolon, Quote, LeftBracket, RightBracket, Minus,
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The first camera among the active objects.
        /// </summary>
        public static Camera main
        {
            get
            {
                // Picks the first camera found depth first among active objects, whatever its tag
                // or enabled state; Unity uses the camera tagged MainCamera.
                GameObject go = Engine.ActiveObjects().Find(o => o.GetComponent<Camera>() != null);
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
