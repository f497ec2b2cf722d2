// Plain stand-in for the Unity engine: Time, Input, Screen, Debug, Application and PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)elapsed; } }
        /// <summary>The clock behind time, kept in double as the player keeps it, so frames add up to whole seconds.</summary>
        internal static double elapsed { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            elapsed += deltaTime;
        }

        internal static void Reset()
        {
            elapsed = 0;
            deltaTime = 0;
            unscaledDeltaTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum KeyCode { None = 0, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274 }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public struct AccelerationEvent
    {
        public Vector3 acceleration { get; set; }
    }

    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
        public float updateInterval { get; set; }
        /// <summary>Set by the host.</summary>
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    /// <summary>The host sets the held keys, the mouse and the gyro; edges last one frame.</summary>
    public class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> frameHeld = new HashSet<KeyCode>();
        private static bool mouse, mouseBefore, frameMouse;

        public static Vector3 mousePosition { get; private set; }
        public static Gyroscope gyro { get; private set; } = new Gyroscope();
        /// <summary>
        /// No touches or acceleration events ever arrive here, whatever the device.
        /// </summary>
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static AccelerationEvent[] accelerationEvents { get { return new AccelerationEvent[0]; } }
        public static int accelerationEventCount { get { return 0; } }

        public static bool GetKey(KeyCode key) { return frameHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return frameHeld.Contains(key) && !heldBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !frameHeld.Contains(key) && heldBefore.Contains(key); }

        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && frameMouse; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && frameMouse && !mouseBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !frameMouse && mouseBefore; }

        /// <summary>
        /// Only Fire1 is known, and only as mouse button 0, so other names give false, where Unity
        /// throws for a button not set up in its input manager and by default also maps Fire1 to
        /// left Ctrl.
        /// </summary>
        public static bool GetButton(string name) { return name == "Fire1" && GetMouseButton(0); }
        public static bool GetButtonDown(string name) { return name == "Fire1" && GetMouseButtonDown(0); }
        public static bool GetButtonUp(string name) { return name == "Fire1" && GetMouseButtonUp(0); }

        /// <summary>Host: holds or releases a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }

        /// <summary>Host: moves the mouse (screen pixels) and holds or releases button 0.</summary>
        public static void SetMouse(Vector3 screenPosition, bool down)
        {
            mousePosition = screenPosition;
            mouse = down;
        }

        internal static void BeginFrame()
        {
            frameHeld.Clear();
            frameHeld.UnionWith(held);
            frameMouse = mouse;
        }

        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(frameHeld);
            mouseBefore = frameMouse;
        }

        internal static void Reset()
        {
            held.Clear();
            heldBefore.Clear();
            frameHeld.Clear();
            mouse = mouseBefore = frameMouse = false;
            mousePosition = Vector3.zero;
            gyro = new Gyroscope();
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1600;
        public static int height { get; private set; } = 900;

        /// <summary>
        /// The fullscreen argument is ignored, whereas Unity switches the window mode by it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { EngineHost.Write("Warning: " + message); }
        public static void LogError(object message) { EngineHost.Write("Error: " + message); }
    }

    public class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() { EngineHost.QuitRequested = true; }

        public static void LoadLevel(int index) { EngineHost.LoadLevel(index); }

        public static void LoadLevelAdditive(string name) { EngineHost.LoadLevelAdditive(name); }
    }

    public class PlayerPrefs
    {
        /// <summary>Nothing is stored, so there is nothing to delete.</summary>
        public static void DeleteAll() { }
    }
}
