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
        private readonly List<KeyValuePair<GameObject, Action<GameObject>>> backList = new List<KeyValuePair<GameObject, Action<GameObject>>>();
        private readonly HashSet<string> stopNames = new HashSet<string>();
        private bool stop = false;
        private bool listen = false;

        public bool IsListening
        {
            get { return listen && !stop && stopNames.Count == 0; }
        }

        //监听键盘事件
        public void Startlistener()
        {
            if (listen)
                return;
            listen = true;
            Main.updateEvent += Update;
        }

        /// <summary>
        /// Adds go's back-key click; adding the same go again replaces its click and makes it the newest.
        /// </summary>
        public void Add(GameObject go, Action<GameObject> call)
        {
            if (go == null || call == null)
                return;
            backList.RemoveAll(p => p.Key == null || p.Key == go);
            backList.Add(new KeyValuePair<GameObject, Action<GameObject>>(go, call));
            Startlistener();
        }

        public void Start()
        {
            stop = false;
        }

        public void Stop()
        {
            stop = true;
        }

        public void Start(string name)
        {
            stopNames.Remove(name);
        }

        public void Stop(string name)
        {
            stopNames.Add(name);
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
        public bool Back()
        {
            if (!IsListening)
                return false;
            backList.RemoveAll(p => p.Key == null);
            for (int i = backList.Count - 1; i >= 0; i--)
            {
                var item = backList[i];
                if (item.Key.activeInHierarchy)
                {
                    item.Value(item.Key);
                    return true;
                }
            }
            return false;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                Back();
        }
    }
}
