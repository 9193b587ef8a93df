// Stand-in for the Unity engine's value types and services that the game's scripts call:
// vectors, colour, time, input, debug output, application, random numbers, resources, audio,
// cameras and canvases. Nothing is drawn or played; what would be heard or opened is printed.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public enum KeyCode { None, Escape }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    /// <summary>Frames of a fixed length, counted by the stand-in's frame loop.</summary>
    public static class Time
    {
        /// <summary>
        /// This is a fixed 1/60 on every frame, where in Unity it is the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get { return Engine.pointer; } }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message + ""); }
        public static void LogError(object message) { Engine.Print("[error] " + message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Engine.Print("[url] " + url); }
        /// <summary>
        /// This stops Engine.Run after the current frame, whereas Unity ignores Quit inside the
        /// editor.
        /// </summary>
        public static void Quit() { Engine.Print("[quit]"); Engine.quitRequested = true; }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    /// <summary>Finds placeholder art in Resources/ beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Only Sprite loads here, and only when a .png of that path exists; any other type
            // gives null, where Unity loads any asset type.
            if (typeof(T) != typeof(Sprite) || !File.Exists(file)) return null;
            return new Sprite { name = Path.GetFileNameWithoutExtension(file) } as T;
        }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    /// <summary>Prints what it would play: one-shots as [sound], loops as [loop] on and off.</summary>
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip clip) { Engine.Print("[sound] " + clip.name); }
        public void Play()
        {
            if (!isPlaying) Engine.Print("[loop] " + name + " on");
            isPlaying = true;
        }
        public void Stop()
        {
            if (isPlaying) Engine.Print("[loop] " + name + " off");
            isPlaying = false;
        }
    }

    public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags { get; set; }
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.ActiveObjects())
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled && go.tag == "MainCamera") return cam;
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the point unchanged, whereas Unity projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}
