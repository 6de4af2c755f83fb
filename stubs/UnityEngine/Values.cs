// Stand-in for the Unity engine: its values, time, input, screen and GUI. GUI records the texts and
// button captions drawn in the last frame instead of drawing them.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 up = new Vector3(0, 1, 0), down = new Vector3(0, -1, 0), right = new Vector3(1, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Vector2
    {
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    // Nothing is laid out, so the place isn't kept.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public class Texture : Object
    {
    }

    public static class Time
    {
        public static float deltaTime, time;
        public static int frameCount;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class Input
    {
        // anyKey is set by the example for one frame.
        public static bool anyKey, multiTouchEnabled;
    }

    public static class Screen
    {
        public static int width = 480, height = 800;
    }

    public enum TextAnchor
    {
        LowerCenter,
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        // Beyond Unity: what was drawn, and the caption the example pressed for one frame.
        public static List<string> drawn = new List<string>();
        public static string pressed;

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add(image.name);
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("[" + text + "]");
            return text == pressed;
        }
    }
}
