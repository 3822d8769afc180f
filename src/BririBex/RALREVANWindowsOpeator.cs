using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// The game's own window on Windows: user32 calls for moving, minimising and finding windows,
    /// WM_COPYDATA messages to the dapai8.exe helper, and starting that helper.
    /// </summary>
    public class RALREVANWindowsOpeator : MonoBehaviour
    {
        const int WM_COPYDATA = 0x004A;
        private static RALREVANWindowsOpeator _instance;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out System.Drawing.Point lpPoint);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// Sends cp to the helper's window as WM_COPYDATA.
        /// </summary>
        public static int SendMessageToWinform(int hWnd, COPYDATASTRUCT cp)
        {
            return SendMessage(hWnd, WM_COPYDATA, 0, ref cp);
        }

        //启动SSWYWindowsOpeator脚本
        public static void Create()
        {
            if (_instance != null)
                return;
            var go = new GameObject("RALREVANWindowsOpeator");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<RALREVANWindowsOpeator>();
        }

        /// <summary>
        /// Starts dapai8.exe from the folder above Application.dataPath, the helper that opens the
        /// game; nothing starts when it is not there.
        /// </summary>
        public static void OpenProcess()
        {
            var path = Application.dataPath;
            var finalPath = path.Substring(0, path.LastIndexOf("/")) + "/dapai8.exe";
            if (File.Exists(finalPath))
                Process.Start(finalPath);
        }
    }
}
