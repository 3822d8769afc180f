using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// The back key (Escape): each screen adds its close button with the click to run, and a press runs
    /// the newest added one whose button is active. Stop/Start pause and resume it, by name or as a
    /// whole; it answers only while no pause is held.
    /// </summary>
    public class RALREVANInputMng
    {
        public static readonly RALREVANInputMng instance = new RALREVANInputMng();

        const string TOUCH = "touch";
        private readonly List<KeyValuePair<GameObject, Action<GameObject>>> backListVriSuf = new List<KeyValuePair<GameObject, Action<GameObject>>>();
        private readonly HashSet<string> stopNamesVriSuf = new HashSet<string>();
        private bool stopVriSuf = false;
        private bool listenVriSuf = false;

        public bool IsListeningVriSuf
        {
            get { return listenVriSuf && !stopVriSuf && stopNamesVriSuf.Count == 0; }
        }

        //监听键盘事件
        public void Startlistener()
        {
            if (listenVriSuf)
                return;
            listenVriSuf = true;
            Main.updateEvent += Prog_Update;
        }

        /// <summary>
        /// Adds go's back-key click; adding the same go again replaces its click and makes it the newest.
        /// </summary>
        public void Add(GameObject go, Action<GameObject> call)
        {
            if (go == null || call == null)
                return;
            backListVriSuf.RemoveAll(p => p.Key == null || p.Key == go);
            backListVriSuf.Add(new KeyValuePair<GameObject, Action<GameObject>>(go, call));
            Startlistener();
        }

        public void Start()
        {
            stopVriSuf = false;
        }

        public void Stop()
        {
            stopVriSuf = true;
        }

        public void Start(string name)
        {
            stopNamesVriSuf.Remove(name);
        }

        public void Stop(string name)
        {
            stopNamesVriSuf.Add(name);
        }

        /// <summary>
        /// A table is being set up: the back key waits until TouchEnd.
        /// </summary>
        public void TouchStart()
        {
            Stop(TOUCH);
        }

        public void TouchEnd()
        {
            Start(TOUCH);
        }

        /// <summary>
        /// Runs the newest active back-key click; true when one ran.
        /// </summary>
        public bool Prog_Back()
        {
            if (!IsListeningVriSuf)
                return false;
            backListVriSuf.RemoveAll(p => p.Key == null);
            for (int i = backListVriSuf.Count - 1; i >= 0; i--)
            {
                var item = backListVriSuf[i];
                if (item.Key.activeInHierarchy)
                {
                    item.Value(item.Key);
                    return true;
                }
            }
            return false;
        }

        private void Prog_Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                Prog_Back();
        }
    }
}
