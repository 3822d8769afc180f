// Stand-in for xLua's handles on Lua values (LuaBase, LuaTable, LuaFunction) and its LuaException. Each handle
// keeps a reference in the Lua registry of its LuaEnv; Dispose, or the LuaEnv's Tick after the handle was
// collected, releases it.
using System;
using KeraState = global::KeraLua.Lua;
using KeraRegistry = global::KeraLua.LuaRegistry;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        public LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed) return;
            disposed = true;
            // A finalizer may not touch the Lua state: its reference waits for the next Tick.
            if (disposeManagedResources) luaEnv.ReleaseReference(luaReference);
            else luaEnv.QueueRelease(luaReference);
        }

        internal void Push(KeraState s)
        {
            s.RawGetInteger(KeraRegistry.Index, luaReference);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>Reads table[key] (metamethods included) and converts it to TValue.</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            lock (luaEnv.luaEnvLock)
            {
                KeraState s = luaEnv.State;
                int oldTop = s.GetTop();
                s.RawGetInteger(KeraRegistry.Index, luaEnv.getTableRef);
                Push(s);
                luaEnv.translator.PushAny(luaEnv.rawL, key);
                luaEnv.Call(s, 2, 1, oldTop);
                luaEnv.translator.Get(luaEnv.rawL, -1, out value);
                s.SetTop(oldTop);
            }
        }

        /// <summary>Writes table[key] = value (metamethods included).</summary>
        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            lock (luaEnv.luaEnvLock)
            {
                KeraState s = luaEnv.State;
                int oldTop = s.GetTop();
                s.RawGetInteger(KeraRegistry.Index, luaEnv.setTableRef);
                Push(s);
                luaEnv.translator.PushAny(luaEnv.rawL, key);
                luaEnv.translator.PushAny(luaEnv.rawL, value);
                luaEnv.Call(s, 3, 0, oldTop);
                s.SetTop(oldTop);
            }
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            lock (luaEnv.luaEnvLock)
            {
                KeraState s = luaEnv.State;
                Push(s);
                metaTable.Push(s);
                s.SetMetaTable(-2);
                s.Pop(1);
            }
        }

        public override string ToString()
        {
            return "table :" + luaReference;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>Calls the function with the arguments; gives back every result.</summary>
        public object[] Call(params object[] args)
        {
            lock (luaEnv.luaEnvLock)
            {
                KeraState s = luaEnv.State;
                int oldTop = s.GetTop();
                Push(s);
                if (args != null)
                {
                    foreach (object arg in args) luaEnv.translator.PushAny(luaEnv.rawL, arg);
                }
                luaEnv.Call(s, args == null ? 0 : args.Length, -1, oldTop);
                object[] results = luaEnv.translator.PopResults(s, oldTop);
                return results;
            }
        }

        /// <summary>Calls the function and converts its first result to returnType (void: none).</summary>
        internal object Invoke(object[] args, Type returnType)
        {
            lock (luaEnv.luaEnvLock)
            {
                KeraState s = luaEnv.State;
                int oldTop = s.GetTop();
                Push(s);
                foreach (object arg in args) luaEnv.translator.PushAny(luaEnv.rawL, arg);
                bool hasResult = returnType != typeof(void);
                luaEnv.Call(s, args.Length, hasResult ? 1 : 0, oldTop);
                object result = null;
                if (hasResult)
                {
                    result = luaEnv.translator.GetObject(luaEnv.rawL, -1, returnType);
                    if (result == null && returnType.IsValueType) result = Activator.CreateInstance(returnType);
                }
                s.SetTop(oldTop);
                return result;
            }
        }

        public override string ToString()
        {
            return "function :" + luaReference;
        }
    }
}
