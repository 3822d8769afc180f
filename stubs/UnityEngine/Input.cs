// Stands in for the Unity engine: Input (fed by the Player program in place of mouse and keyboard), Screen, Cursor,
// SystemInfo and QualitySettings of a headless desktop player.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // the state the Player sets between frames; a press reads as "down" during the next frame
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>();
        static int downFrame;

        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }

        // the Player program presses and releases keys and mouse buttons (mouse button n is KeyCode.Mouse0 + n)
        public static void Press(KeyCode key)
        {
            if (downFrame != Time.frameCount + 1) down.Clear();
            downFrame = Time.frameCount + 1;
            held.Add((int)key);
            down.Add((int)key);
        }
        public static void Release(KeyCode key) { held.Remove((int)key); }

        public static bool GetKeyDown(KeyCode key) { return downFrame == Time.frameCount && down.Contains((int)key); }
        public static bool GetMouseButton(int button) { return held.Contains((int)KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    // a window of a fixed size on a monitor of 1920 x 1080
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size applies at once and the fullscreen flag is ignored here, whereas in
            // Unity the switch happens only after the current frame finishes.
            Screen.width = width; Screen.height = height;
        }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string processorType { get { return Environment.Is64BitProcess ? "x64" : "x86"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        /// <summary>
        /// These are fixed at 4096 MB of system memory and 0 of graphics memory whatever the
        /// machine, whereas Unity reports the device's real amounts.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// The quality level starts at 3 and stays within 0 to 5 here, whereas in Unity the levels
        /// and their count come from the project's quality settings.
        /// </summary>
        static int level = 3;
        public static int antiAliasing { get; set; }
        public static int GetQualityLevel() { return level; }
        public static void IncreaseLevel() { if (level < 5) level++; }
        public static void DecreaseLevel() { if (level > 0) level--; }
    }
}
