// Stand-in for xLua's LuaEnv: one Lua 5.4 state (NLua's, on KeraLua's native Lua) with what the project's code
// and scripts use of xLua: DoString into the globals or into a table of its own, the global table, new tables,
// custom loaders for require, Tick, the lock and raw state of the generated bridge, the CS namespace tree and
// xlua.hotfix. xLua's build-time IL injection is not redone: the injected code is already in the project's
// files, and xlua.hotfix sets its static DelegateBridge fields (__Hotfix0_Name, _c__Hotfix0_ctor).
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraState = global::KeraLua.Lua;
using KeraRegistry = global::KeraLua.LuaRegistry;
using KeraStatus = global::KeraLua.LuaStatus;
using KeraType = global::KeraLua.LuaType;
using KeraFunction = global::KeraLua.LuaFunction;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        public readonly object luaEnvLock = new object();
        public IntPtr rawL;
        public ObjectTranslator translator;
        internal int errorFuncRef;
        internal int getTableRef;
        internal int setTableRef;

        readonly NLua.Lua nlua;
        readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        readonly Queue<int> releaseQueue = new Queue<int>();
        // Kept here so that the collector never frees a function that Lua still calls.
        readonly KeraFunction searcher, hotfix, findType;
        LuaTable global;

        // The Lua side of the environment: the error handler, protected table access, the CS tree, xlua and
        // the 'xlua.util' module. xlua_searcher, xlua_hotfix and xlua_findtype are the C# functions below.
        const string Init = @"
local searcher, hotfix, findtype = ...
local load_assembly, import_type = luanet.load_assembly, luanet.import_type
table.insert(package.searchers, 2, searcher)
local function namespace(path)
    return setmetatable({}, { __index = function(t, k)
        local full = path and (path .. '.' .. k) or k
        local v
        local assembly = findtype(full)
        if assembly then
            load_assembly(assembly)
            v = import_type(full)
        end
        v = v or namespace(full)
        rawset(t, k, v)
        return v
    end })
end
CS = namespace(nil)
xlua = {}
function xlua.hotfix(cs, name, func)
    local ok, err = hotfix(cs, name, func)
    if not ok then error(err, 2) end
end
-- Members that are not public stay out of reach here; the call is kept for the scripts that make it.
function xlua.private_accessible(cs)
end
local util = {}
-- Replaces the method with func; while func runs the replacement is lifted, so that func can call the
-- original method on self.
function util.hotfix_ex(cs, name, func)
    local hook
    hook = function(...)
        xlua.hotfix(cs, name, nil)
        local results = table.pack(pcall(func, ...))
        xlua.hotfix(cs, name, hook)
        if not results[1] then error(results[2], 0) end
        return table.unpack(results, 2, results.n)
    end
    xlua.hotfix(cs, name, hook)
end
package.preload['xlua.util'] = function() return util end
return function(e) return debug.traceback(tostring(e), 2) end,
    function(t, k) return t[k] end,
    function(t, k, v) t[k] = v end
";

        // A host that runs shadow copies of the assemblies (as the test runner does) looks for the native Lua beside
        // the copies; loading it first from beside the original KeraLua.dll lets every later lookup find it loaded.
        static LuaEnv()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix) return;
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(KeraState).Assembly.CodeBase).LocalPath), "liblua54.so");
            if (File.Exists(path)) dlopen(path, 2 | 0x100);
        }

        [DllImport("libdl.so.2")]
        static extern IntPtr dlopen(string file, int mode);

        public LuaEnv()
        {
            nlua = new NLua.Lua();
            State.Encoding = Encoding.UTF8;
            rawL = State.Handle;
            translator = new ObjectTranslator(this);
            searcher = Searcher;
            hotfix = Hotfix;
            findType = FindType;

            KeraState s = State;
            if (s.LoadString(Init, "xlua") != KeraStatus.OK) throw new LuaException(s.ToString(-1, false));
            s.PushCFunction(searcher);
            s.PushCFunction(hotfix);
            s.PushCFunction(findType);
            if (s.PCall(3, 3, 0) != KeraStatus.OK) throw new LuaException(s.ToString(-1, false));
            setTableRef = s.Ref(KeraRegistry.Index);
            getTableRef = s.Ref(KeraRegistry.Index);
            errorFuncRef = s.Ref(KeraRegistry.Index);
        }

        internal KeraState State
        {
            get { return nlua.State; }
        }

        public LuaTable Global
        {
            get
            {
                if (global == null)
                {
                    lock (luaEnvLock)
                    {
                        State.PushGlobalTable();
                        global = new LuaTable(State.Ref(KeraRegistry.Index), this);
                    }
                }
                return global;
            }
        }

        public LuaTable NewTable()
        {
            lock (luaEnvLock)
            {
                State.NewTable();
                return new LuaTable(State.Ref(KeraRegistry.Index), this);
            }
        }

        /// <summary>Runs the chunk, with env (when given) as its global table; gives back its results.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            lock (luaEnvLock)
            {
                KeraState s = State;
                int oldTop = s.GetTop();
                if (s.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != KeraStatus.OK)
                {
                    string message = s.ToString(-1, false);
                    s.SetTop(oldTop);
                    throw new LuaException(message);
                }
                if (env != null)
                {
                    env.Push(s);
                    s.SetUpValue(-2, 1);
                }
                Call(s, 0, -1, oldTop);
                return translator.PopResults(s, oldTop);
            }
        }

        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        /// <summary>Releases the references of the handles that were collected, and lets Lua's collector take a step.</summary>
        public void Tick()
        {
            lock (luaEnvLock)
            {
                lock (releaseQueue)
                {
                    while (releaseQueue.Count > 0) State.Unref(KeraRegistry.Index, releaseQueue.Dequeue());
                }
                State.GarbageCollector(global::KeraLua.LuaGC.Step, 0);
            }
        }

        public void Dispose()
        {
            lock (luaEnvLock)
            {
                nlua.Dispose();
                rawL = IntPtr.Zero;
            }
        }

        internal void ReleaseReference(int reference)
        {
            lock (luaEnvLock)
            {
                if (rawL != IntPtr.Zero) State.Unref(KeraRegistry.Index, reference);
            }
        }

        internal void QueueRelease(int reference)
        {
            lock (releaseQueue)
            {
                releaseQueue.Enqueue(reference);
            }
        }

        /// <summary>Calls the function at oldTop + 1 with the nArgs values above it under the error handler; on an
        /// error cuts the stack back to oldTop and throws.</summary>
        internal void Call(KeraState s, int nArgs, int nResults, int oldTop)
        {
            s.RawGetInteger(KeraRegistry.Index, errorFuncRef);
            s.Insert(oldTop + 1);
            if (s.PCall(nArgs, nResults, oldTop + 1) != KeraStatus.OK)
            {
                string message = s.ToString(-1, false);
                s.SetTop(oldTop);
                throw new LuaException(message);
            }
            s.Remove(oldTop + 1);
        }

        internal void PushUserData(object o)
        {
            nlua.Push(o);
        }

        internal object PopUserData()
        {
            return nlua.Pop();
        }

        // package.searchers entry: asks each custom loader for the module's text.
        int Searcher(IntPtr L)
        {
            KeraState s = KeraState.FromIntPtr(L);
            string name = s.ToString(1, false);
            foreach (CustomLoader loader in customLoaders)
            {
                string path = name;
                byte[] bytes;
                try
                {
                    bytes = loader(ref path);
                }
                catch (Exception e)
                {
                    s.PushString("\n\tcustom loader failed for '" + name + "': " + e.Message);
                    return 1;
                }
                if (bytes == null) continue;
                if (s.LoadBuffer(bytes, "@" + path) != KeraStatus.OK) return 1;
                s.PushString(path);
                return 2;
            }
            s.PushString("\n\tno custom loader gives '" + name + "'");
            return 1;
        }

        // xlua.hotfix(cs, name, func): func replaces the method (or, for '.ctor', follows the constructor);
        // nil gives the method back. Answers true, or false and the reason.
        int Hotfix(IntPtr L)
        {
            KeraState s = KeraState.FromIntPtr(L);
            try
            {
                s.PushCopy(1);
                NLua.ProxyType proxy = nlua.Pop() as NLua.ProxyType;
                Type type = proxy != null ? proxy.UnderlyingSystemType : null;
                string name = s.ToString(2, false);
                if (type == null || name == null) throw new ArgumentException("xlua.hotfix needs a class of CS and a method name");
                string prefix = name == ".ctor" ? "_c__Hotfix" : "__Hotfix";
                string suffix = name == ".ctor" ? "_ctor" : "_" + name;
                FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                    .Where(f => f.Name.StartsWith(prefix) && f.Name.EndsWith(suffix)
                        && f.Name.Substring(prefix.Length, f.Name.Length - prefix.Length - suffix.Length).All(char.IsDigit)
                        && typeof(DelegateBridgeBase).IsAssignableFrom(f.FieldType)).ToArray();
                if (fields.Length == 0) throw new ArgumentException("no hotfix point " + name + " in " + type.FullName);
                foreach (FieldInfo field in fields)
                {
                    object bridge = null;
                    if (s.IsFunction(3))
                    {
                        s.PushCopy(3);
                        bridge = Activator.CreateInstance(field.FieldType, s.Ref(KeraRegistry.Index), this);
                    }
                    field.SetValue(null, bridge);
                }
                s.PushBoolean(true);
                return 1;
            }
            catch (Exception e)
            {
                s.PushBoolean(false);
                s.PushString(e.Message);
                return 2;
            }
        }

        // CS lookup: the assembly that holds the class of that full name, or nil when no loaded assembly does.
        int FindType(IntPtr L)
        {
            KeraState s = KeraState.FromIntPtr(L);
            string name = s.ToString(1, false);
            Type type = null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    type = assembly.GetType(name, false);
                }
                catch (ArgumentException)
                {
                }
                if (type != null) break;
            }
            if (type == null) s.PushNil();
            else s.PushString(type.Assembly.FullName);
            return 1;
        }
    }
}
