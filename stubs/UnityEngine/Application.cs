// Stands in for the Unity engine: Application (paths as folders under the working folder, Quit ends the frame loop),
// and PlayerPrefs kept in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7,
        IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, LinuxPlayer = 13, WP8Player = 21
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        static string Under(string folder)
        {
            string path = Path.Combine(Environment.CurrentDirectory, folder);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        // the game's data folder and the player's own folder, under the working folder
        public static string dataPath { get { return Under("Game_Data"); } }
        /// <summary>
        /// Reading either path creates the folder when it is missing.
        /// </summary>
        public static string persistentDataPath { get { return Under("persistent"); } }

        // the client is a Windows standalone build
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// This always reports a local network, even with no connection, where Unity reports the
        /// device's real state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() { PlayerPrefs.Save(); PlayerLoop.quitRequested = true; }

        // no browser here: the address is written to the log
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        /// <summary>
        /// Only a log line is written and no image file is made, unlike Unity, which saves the
        /// screen to the named file.
        /// </summary>
        public static void CaptureScreenshot(string filename) { Debug.Log("CaptureScreenshot: " + filename); }

        internal static void Logged(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace ?? new StackTrace(3, true).ToString(), type);
        }
    }

    // kept in persistentDataPath/PlayerPrefs.txt, one "kind key value" a line, written by Save (and by Quit)
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    string[] parts = line.Split(new[] { '\t' }, 3);
                    if (parts.Length < 3) continue;
                    string key = Unescape(parts[1]), text = Unescape(parts[2]);
                    if (parts[0] == "i") values[key] = int.Parse(text);
                    else if (parts[0] == "f") values[key] = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                    else values[key] = text;
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            if (values == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string text = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); if (deleted != null) deleted(); }

        // stand-in only: what the player sets again after DeleteAll (the start's server addresses)
        public static event System.Action deleted;
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
    }
}
