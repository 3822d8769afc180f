/*
 * Hosts a Lua UI script for a view that is downloaded as a Lua text resource. CreateUITable runs
 * the script source in its own environment table, takes the script's Init, Update and Destroy
 * functions, calls Init and hooks Update to Main's per-frame event. All views share one static
 * LuaEnv, whose Tick is run from each view's Update on a time interval. Destroy must be called to
 * unhook the frame event and release the script table.
 */
using System;
using UnityEngine;
using XLua;
using LitJson;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// 给Lua提供的基类
    /// </summary>
    public abstract class LuaViewBase : RALREVANAbstractDownloadableResources
    {
        public GameObject _view;                // View对象
        public GameObject m_BaseWndObject;      // View根节点               
        public Transform m_BaseTrans;           // View根节点变换

        private Action m_actluaInit;
        private Action<float> m_actluaUpdate;
        private Action m_actluaDestroy;

        private LuaTable m_kScriptEnv = null;
        /// <summary>
        /// Static, so every view's script table and every Tick share this single interpreter.
        /// </summary>
        public static LuaEnv m_kLuaEnv = new LuaEnv();
        public float lastGCTime = 0;
        /// <summary>
        /// Seconds between Tick calls; lastGCTime is per instance, so each live view ticks the
        /// shared environment on its own schedule.
        /// </summary>
        public float GCInterval = 1; 

        public LuaViewBase(string url, string name, int version)
            : base(EDownloadType.DT_LuaTxt, url)
        {

        }
        public LuaViewBase(SSWYUIAsset asset)
            : base(EDownloadType.DT_LuaTxt, asset.Url)
        {

        }

        public LuaTable CurrLuaTable
        {
            get { return m_kScriptEnv; }
        }

        public void SendNotification(string msg)
        {
            GameFacade.Instance.SendNotification(msg);
        }
        public void SendNotification(string msg, object obj)
        {
            GameFacade.Instance.SendNotification(msg, obj);
        }

        /// <summary>
        /// 创建ui的lua脚本
        /// </summary>
        /// <param name="luastr"></param>
        protected void CreateUITable(string luastr, string luaFile)
        {
            // _view must already be assigned by the caller, because the root fields are read from
            // it here.
            m_BaseWndObject = _view;
            m_BaseTrans = _view.transform;

            // 创建lua环境
            string fileName = luaFile.Replace(".lua.txt", string.Empty);
            m_kScriptEnv = m_kLuaEnv.NewTable();

            // 架设一个默认元表用于UI脚本读取
            LuaTable _meta = m_kLuaEnv.NewTable();
            // The __index fallback lets the script read globals, while names it defines stay in
            // its own table.
            _meta.Set("__index", m_kLuaEnv.Global);
            m_kScriptEnv.SetMetaTable(_meta);
            _meta.Dispose();

            // The script reaches this C# object through the name self.
            m_kScriptEnv.Set("self", this);

            m_kLuaEnv.DoString(luastr, fileName, m_kScriptEnv);
            m_kScriptEnv.Get("Init", out m_actluaInit);
            m_kScriptEnv.Get("Update", out m_actluaUpdate);
            // The null checks in Update, ShutDown and here cover a script that leaves one of these
            // functions out.
            m_kScriptEnv.Get("Destroy", out m_actluaDestroy);
            // From here on Main's frame update drives the script's Update, until Destroy.
            Main.updateEvent -= UpdateEachFrame;
            // Removing first keeps a single subscription if CreateUITable runs twice on the same
            // view.
            Main.updateEvent += UpdateEachFrame;

            if (m_actluaInit != null)
            {
                m_actluaInit();
            }
        }

        /// <summary>
        /// 继承此接口  最先初始化
        /// </summary>
        protected virtual void LuaInit()
        {

        }

        public void Update(float fDelta)
        {
            if (m_actluaUpdate != null)
            {
                m_actluaUpdate(fDelta);
            }

            // Example with GCInterval 1: lastGCTime 0 and Time.time 1.2 gives 1.2 > 1, so Tick
            // runs and lastGCTime becomes 1.2.
            if (Time.time - lastGCTime > GCInterval)
            {
                m_kLuaEnv.Tick();
                lastGCTime = Time.time;
            }
        }

        void UpdateEachFrame()
        {
            Update(Time.deltaTime);
        }

        public void ShutDown()
        {
            if (m_actluaDestroy != null)
            {
                m_actluaDestroy();
            }
        }

        /// <summary>
        /// The order matters: the script's Destroy runs while its delegates are still set, then the
        /// frame hook is removed so Update stops, and only then is the table disposed.
        /// </summary>
        public void Destroy()
        {
            ShutDown();
            Main.updateEvent -= UpdateEachFrame;

            m_actluaDestroy = null;
            m_actluaUpdate = null;
            m_actluaInit = null;

            if (m_kScriptEnv != null)
            {
                m_kScriptEnv.Dispose();
            }
        }
    }
}
