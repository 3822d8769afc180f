/*
 * Lets C# call one Lua function, held by registry reference, through typed methods, each fixed to
 * one argument list and return type. Each method takes the environment lock and lets pcall_prepare
 * put an error handler and the target function on the raw Lua stack. It then pushes its C#
 * arguments with the push call that fits each type, runs PCall with fixed argument and result
 * counts, and reads results from fixed slots. The index err returned by pcall_prepare is the
 * anchor: results start at err+1, and lua_settop(L, err - 1) removes everything the call added.
 * The methods share only luaEnv, errorFuncRef and luaReference from the base class, and on a
 * normal return each one leaves the stack as it found it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Declared with zero entries, so any index into it is out of range unless other code
        /// assigns a new array.
        /// </summary>
        internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[]{
        };

        /// <summary>
        /// Public and writable, so code elsewhere could set it back to false after the static
        /// constructor has run.
        /// </summary>
        public static bool Gen_Flag = false;

        private int _oldTop;
        private Stack<int> _stack = new Stack<int>();

        /// <summary>
        /// Runs once, before the first instance is built or any static member of this class is
        /// read, so a read of Gen_Flag through this class already sees true.
        /// </summary>
        static DelegateBridge()
        {
            Gen_Flag = true;
        }

        /// <summary>
        /// The reference goes to the base class, and every invoke method below reads it back as
        /// luaReference to find the Lua function it calls; luaenv supplies the lock, the raw state
        /// and the translator.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv)
            :base(reference, luaenv)
        { }

        /// <summary>
        /// Calls the Lua function with no arguments and asks for no results, so it shows the bare
        /// sequence every other method builds on.
        /// </summary>
        public void __Gen_Delegate_Imp0()
        {
            // Holding luaEnvLock from prepare to reset keeps any other thread from pushing onto
            // the shared raw state, which would shift the slots that err points to.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // Going by the later reads and reset, err is the slot of the error handler and the
                // function sits just above it. For example, with 3 values on the stack before the
                // call, err is 4, the handler is at 4 and the function at 5.
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);

                // Arguments are counted from just above the function, so the counts passed here
                // must match exactly how many values this method pushed.
                PCall(L, 0, 0, err);
                // Continuing the example, only the handler at slot 4 is left once the call is
                // done, and setting the top to 3 removes it and restores the caller's stack.
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Two doubles in and one double out; the Lua result comes back through lua_tonumber.
        /// </summary>
        public double __Gen_Delegate_Imp1(double p0, double p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                // Pushed in parameter order, so Lua receives p0 as its first argument. With err at
                // 4 they occupy slots 6 and 7.
                LuaDLL.Lua.lua_pushnumber(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);

                // Asking for exactly 1 result places the returned value in the function's old
                // slot, err+1, which is where the next line looks for it.
                PCall(L, 2, 1, err);

                // The read has to happen before lua_settop, because the reset discards slot err+1
                // along with the rest.
                double __gen_ret = LuaDLL.Lua.lua_tonumber(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The argument is typed object, so it goes through PushAny instead of a typed push.
        /// </summary>
        public void __Gen_Delegate_Imp2(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Passes one C# string to the Lua function and discards any result.
        /// </summary>
        public void __Gen_Delegate_Imp3(string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);

                PCall(L, 1, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Passes a double straight through as a Lua number.
        /// </summary>
        public void __Gen_Delegate_Imp4(double p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);

                PCall(L, 1, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The float widens to double when pushed, so 0.1f arrives in Lua as about
        /// 0.100000001490116 and not as 0.1.
        /// </summary>
        public void __Gen_Delegate_Imp5(float p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);

                PCall(L, 1, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// A GameObject uses the translator's typed Push; the translator, not this method, decides
        /// how Lua sees it.
        /// </summary>
        public void __Gen_Delegate_Imp6(UnityEngine.GameObject p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);

                PCall(L, 1, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The object goes first and the bool second, matching the order the Lua function declares
        /// its parameters.
        /// </summary>
        public void __Gen_Delegate_Imp7(UnityEngine.GameObject p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Both objects are pushed in order, so swapping p0 and p1 here would swap the Lua
        /// parameters.
        /// </summary>
        public void __Gen_Delegate_Imp8(UnityEngine.GameObject p0, UnityEngine.GameObject p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                translator.Push(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Mixes a translator push for the object with a direct number push for the float, which
        /// widens to double.
        /// </summary>
        public void __Gen_Delegate_Imp9(UnityEngine.GameObject p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Vector2 has a dedicated push method on the translator instead of the general Push.
        /// </summary>
        public void __Gen_Delegate_Imp10(UnityEngine.GameObject p0, UnityEngine.Vector2 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                translator.PushUnityEngineVector2(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// KeyCode is an enum and goes through the translator's Push, like the GameObject before
        /// it.
        /// </summary>
        public void __Gen_Delegate_Imp11(UnityEngine.GameObject p0, UnityEngine.KeyCode p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                translator.Push(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Passes a char and a string and ignores any result.
        /// </summary>
        public void __Gen_Delegate_Imp12(char p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                // The char goes over as its numeric code, so 'A' reaches Lua as the integer 65 and
                // not as a one-character string.
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                LuaDLL.Lua.lua_pushstring(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Reads two Lua results: the first becomes the int return value and the second fills the
        /// out parameter.
        /// </summary>
        public int __Gen_Delegate_Imp13(int p0, string p1, out CSCallLua.DClass p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                LuaDLL.Lua.lua_pushstring(L, p1);

                // Asking for a fixed 2 results is what lets the code take the return value from
                // err+1 and the out value from err+2.
                PCall(L, 2, 2, err);
                // Both reads come before the reset. Their order among themselves does not matter,
                // since neither read changes the stack top.
                p2 = (CSCallLua.DClass)translator.GetObject(L, err + 2, typeof(CSCallLua.DClass));

                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Takes no arguments and returns what the Lua function gives back, wrapped by the
        /// translator as a System.Action.
        /// </summary>
        public System.Action __Gen_Delegate_Imp14()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;

                PCall(L, 0, 1, err);
                // GetDelegate converts the Lua value at err+1; the Action it builds lives on after
                // the reset below, which removes only the stack slot.
                System.Action __gen_ret = translator.GetDelegate<System.Action>(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two untyped arguments; the single result is fetched with GetObject for the requested
        /// type and then cast.
        /// </summary>
        public UnityEngine.AssetBundleCreateRequest __Gen_Delegate_Imp15(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                PCall(L, 2, 1, err);
                UnityEngine.AssetBundleCreateRequest __gen_ret = (UnityEngine.AssetBundleCreateRequest)translator.GetObject(L, err + 1, typeof(UnityEngine.AssetBundleCreateRequest));
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The result is read with lua_tobytes, so Lua's string value is returned as a byte array.
        /// </summary>
        public byte[] __Gen_Delegate_Imp16(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                PCall(L, 2, 1, err);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// No arguments; the only result is fetched with GetObject and cast to the declared return
        /// type.
        /// </summary>
        public BririBex.GPSManager __Gen_Delegate_Imp17()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;

                PCall(L, 0, 1, err);
                BririBex.GPSManager __gen_ret = (BririBex.GPSManager)translator.GetObject(L, err + 1, typeof(BririBex.GPSManager));
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One untyped argument; the result at err+1 is read back with lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp18(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The result follows Lua truth rules: only nil and false give false, so a Lua 0 or empty
        /// string gives true.
        /// </summary>
        public bool __Gen_Delegate_Imp19(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Object and bool in, no result requested, so nothing is read before the reset.
        /// </summary>
        public void __Gen_Delegate_Imp20(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Same arguments as the previous method, but one result is requested and read as a
        /// boolean.
        /// </summary>
        public bool __Gen_Delegate_Imp21(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);

                PCall(L, 2, 1, err);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// An untyped object plus a double; the result is a Lua number read as a double.
        /// </summary>
        public double __Gen_Delegate_Imp22(object p0, double p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);

                PCall(L, 2, 1, err);
                double __gen_ret = LuaDLL.Lua.lua_tonumber(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Five arguments fill the slots from err+2 to err+6 in parameter order, and the count 5
        /// passed to PCall must match them.
        /// </summary>
        public double __Gen_Delegate_Imp23(object p0, double p1, double p2, double p3, double p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                LuaDLL.Lua.lua_pushnumber(L, p4);

                // After the call the five arguments and the function are replaced by one result at
                // err+1.
                PCall(L, 5, 1, err);
                double __gen_ret = LuaDLL.Lua.lua_tonumber(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two objects through PushAny and a trailing bool, with no result requested.
        /// </summary>
        public void __Gen_Delegate_Imp24(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);

                PCall(L, 3, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Two untyped arguments and no result.
        /// </summary>
        public void __Gen_Delegate_Imp25(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The Lua number comes back as a double and is narrowed to float, so 0.1 turns into 0.1f,
        /// and values beyond float range become infinity instead of throwing.
        /// </summary>
        public float __Gen_Delegate_Imp26(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Three untyped arguments, pushed in order, with no result.
        /// </summary>
        public void __Gen_Delegate_Imp27(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);

                PCall(L, 3, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// An untyped object and an int; the int goes through xlua_pushinteger, and the single
        /// result is read as a Lua boolean.
        /// </summary>
        public bool __Gen_Delegate_Imp28(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);

                PCall(L, 2, 1, err);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Four mixed arguments; each uses the push that fits its type, in parameter order, so Lua
        /// sees object, bool, integer, object.
        /// </summary>
        public void __Gen_Delegate_Imp29(object p0, bool p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);

                PCall(L, 4, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The result is read with xlua_tointeger as a C# int.
        /// </summary>
        public int __Gen_Delegate_Imp30(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Object and int in; the single result is read back as a string.
        /// </summary>
        public string __Gen_Delegate_Imp31(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);

                PCall(L, 2, 1, err);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Object and int in; the result at err+1 is read with xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp32(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);

                PCall(L, 2, 1, err);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The result is converted with GetObject and cast to Sprite.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp33(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)translator.GetObject(L, err + 1, typeof(UnityEngine.Sprite));
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The enum state goes through the translator's typed Push, between the untyped object and
        /// the bool.
        /// </summary>
        public void __Gen_Delegate_Imp34(object p0, UIButtonColor.State p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);

                PCall(L, 3, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The enum result is read with translator.Get into an out variable instead of through
        /// GetObject and a cast.
        /// </summary>
        public UIButtonColor.State __Gen_Delegate_Imp35(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                UIButtonColor.State __gen_ret;
                translator.Get(L, err + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Same enum push as above, with no bool and no result.
        /// </summary>
        public void __Gen_Delegate_Imp36(object p0, UIButtonColor.State p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// Color is a struct, so it is read through translator.Get into a local before the reset.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp37(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                UnityEngine.Color __gen_ret;
                translator.Get(L, err + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Color has its own push method on the translator.
        /// </summary>
        public void __Gen_Delegate_Imp38(object p0, UnityEngine.Color p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineColor(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The result is converted with GetObject and cast to GameObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp39(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, err + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two untyped objects, then a Vector3 through its dedicated push method.
        /// </summary>
        public void __Gen_Delegate_Imp40(object p0, object p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);

                PCall(L, 3, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// An untyped object, then a Vector2 through its dedicated push method.
        /// </summary>
        public void __Gen_Delegate_Imp41(object p0, UnityEngine.Vector2 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector2(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The float widens to double as it is pushed.
        /// </summary>
        public void __Gen_Delegate_Imp42(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The Vector3 result is read through translator.Get; the local is only set by that call.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp43(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                UnityEngine.Vector3 __gen_ret;
                translator.Get(L, err + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Object and Vector3 in, with no result requested.
        /// </summary>
        public void __Gen_Delegate_Imp44(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);

                PCall(L, 2, 0, err);
                LuaDLL.Lua.lua_settop(L, err - 1);
            }
        }

        /// <summary>
        /// The Vector2 result is read through translator.Get, like the Vector3 version above.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp45(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                UnityEngine.Vector2 __gen_ret;
                translator.Get(L, err + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The list result comes from GetObject, converted for the closed generic type and then
        /// cast.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Transform> __Gen_Delegate_Imp46(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                PCall(L, 1, 1, err);
                System.Collections.Generic.List<UnityEngine.Transform> __gen_ret = (System.Collections.Generic.List<UnityEngine.Transform>)translator.GetObject(L, err + 1, typeof(System.Collections.Generic.List<UnityEngine.Transform>));
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Object and int in; the Transform result comes from GetObject and a cast.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp47(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);

                PCall(L, 2, 1, err);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, err + 1, typeof(UnityEngine.Transform));
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two untyped arguments; the result is read as an int.
        /// </summary>
        public int __Gen_Delegate_Imp48(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                PCall(L, 2, 1, err);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two untyped arguments; the result follows Lua truth rules.
        /// </summary>
        public bool __Gen_Delegate_Imp49(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                PCall(L, 2, 1, err);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// A single enum argument through the typed Push; the result is read as a boolean.
        /// </summary>
        public bool __Gen_Delegate_Imp50(UnityEngine.KeyCode p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);

                PCall(L, 1, 1, err);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Three Lua results map to the bool return value and two out parameters.
        /// </summary>
        public bool __Gen_Delegate_Imp51(object p0, out UnityEngine.KeyCode p1, out UIKeyBinding.Modifier p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var err = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);

                // Requesting 3 results places them at err+1, err+2 and err+3: the bool, the key
                // code and the modifier.
                PCall(L, 1, 3, err);
                // The out values are filled before the return value is read, and all three reads
                // come before the reset that discards their slots.
                translator.Get(L, err + 2, out p1);
                translator.Get(L, err + 3, out p2);

                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, err + 1);
                LuaDLL.Lua.lua_settop(L, err - 1);
                return __gen_ret;
            }
        }
    }
}
