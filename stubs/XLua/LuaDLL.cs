// Stand-in for xLua's native API class XLua.LuaDLL.Lua: the C-API calls that the generated DelegateBridge makes,
// each handed on to the real Lua 5.4 that KeraLua binds.
using System;
using KeraState = global::KeraLua.Lua;
using KeraRegistry = global::KeraLua.LuaRegistry;

namespace XLua.LuaDLL
{
    public static class Lua
    {
        static KeraState S(IntPtr L)
        {
            return KeraState.FromIntPtr(L);
        }

        /// <summary>Pushes the error handler and then the function, both from the registry; returns the handler's index.</summary>
        public static int pcall_prepare(IntPtr L, int error_func_ref, int func_ref)
        {
            KeraState s = S(L);
            s.RawGetInteger(KeraRegistry.Index, error_func_ref);
            int errFunc = s.GetTop();
            s.RawGetInteger(KeraRegistry.Index, func_ref);
            return errFunc;
        }

        public static void lua_settop(IntPtr L, int newTop)
        {
            S(L).SetTop(newTop);
        }

        public static void lua_pushnumber(IntPtr L, double number)
        {
            S(L).PushNumber(number);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            S(L).PushBoolean(value);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) S(L).PushNil();
            else S(L).PushString(str);
        }

        public static void lua_pushstring(IntPtr L, byte[] str)
        {
            if (str == null) S(L).PushNil();
            else S(L).PushBuffer(str);
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
            S(L).PushInteger(value);
        }

        public static void xlua_pushuint(IntPtr L, uint value)
        {
            S(L).PushInteger(value);
        }

        public static void lua_pushint64(IntPtr L, long value)
        {
            S(L).PushInteger(value);
        }

        public static void lua_pushuint64(IntPtr L, ulong value)
        {
            S(L).PushInteger((long)value);
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return S(L).ToBoolean(index);
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return S(L).ToNumber(index);
        }

        /// <summary>Integers come as they are; a float is cut towards zero, as a C cast would.</summary>
        public static long lua_toint64(IntPtr L, int index)
        {
            KeraState s = S(L);
            return s.IsInteger(index) ? s.ToInteger(index) : (long)s.ToNumber(index);
        }

        public static ulong lua_touint64(IntPtr L, int index)
        {
            return (ulong)lua_toint64(L, index);
        }

        public static int xlua_tointeger(IntPtr L, int index)
        {
            return (int)lua_toint64(L, index);
        }

        public static uint xlua_touint(IntPtr L, int index)
        {
            return (uint)lua_toint64(L, index);
        }

        /// <summary>A string or number as text; null for any other value.</summary>
        public static string lua_tostring(IntPtr L, int index)
        {
            KeraState s = S(L);
            if (!s.IsStringOrNumber(index)) return null;
            return s.ToString(index, false);
        }

        public static byte[] lua_tobytes(IntPtr L, int index)
        {
            KeraState s = S(L);
            if (!s.IsStringOrNumber(index)) return null;
            return s.ToBuffer(index, false);
        }
    }
}
