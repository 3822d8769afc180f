/*
 * Calls, from C#, the Lua function this bridge refers to, with one method per set of parameter and
 * result types. Each method locks the Lua environment and pushes the error handler and the
 * function. It then pushes its arguments left to right, runs one protected call and, when there is
 * a result, reads it from the slot the function held. Plain ints, longs, bools and chars go
 * through LuaAPI directly; other values go through the environment's ObjectTranslator.
 */
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// The entries that the hotfix points of the project's files call and that the other pieces lack. Each has
        /// the same shape as theirs: this (when there is one) and the arguments pushed in order, one call, the
        /// result read at errFunc + 1, the stack cut back to errFunc - 1.
        /// </summary>
        public bool __Gen_Delegate_Imp58()
        {
            // Holds luaEnvLock for the whole call, so no other code taking the same lock uses rawL
            // between the pushes and the stack reset.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // pcall_prepare returns the stack index of the error handler; the function sits at
                // errFunc + 1, and the first result replaces it there.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // Zero arguments and one result. In every method, the counts given to PCall must
                // match the pushes made and the values read, or the function gets the wrong
                // arguments or a wrong slot is read.
                PCall(L, 0, 1, errFunc);
                // Lua truthiness applies: only nil and false give false, so a returned 0 or empty
                // string gives true.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                // Cutting to errFunc - 1 drops the result and the handler, which is why the result
                // is copied into __gen_ret first.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// PushAny picks how to push p0 from its run-time type; the single result is turned into an
        /// IEnumerator with GetObject and a cast.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp60(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Same shape as Imp60, with the result read as a Transform.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp62(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Three arguments and no result. p2 goes through PushUnityEngineVector2, a push made for
        /// that struct, instead of PushAny. PCall asks for 0 results, so nothing is read before the
        /// stack is cut.
        /// </summary>
        public void __Gen_Delegate_Imp74(object p0, object p1, UnityEngine.Vector2 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector2(L, p2);
                PCall(L, 3, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// The int goes in with xlua_pushinteger, so Lua gets an integer rather than a wrapped
        /// object.
        /// </summary>
        public void __Gen_Delegate_Imp81(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Four values of any type are pushed in order, so p0 becomes the Lua function's first
        /// parameter; the 4 given to PCall must follow any push added or removed.
        /// </summary>
        public void __Gen_Delegate_Imp164(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                PCall(L, 4, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Five arguments and one result, read as a GameObject through the translator.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp427(object p0, object p1, object p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                PCall(L, 5, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Like Imp60, with an int after the value; mixed push kinds still follow the parameter
        /// order.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp429(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The result is read as string[] through GetObject, not through a LuaAPI reader.
        /// </summary>
        public string[] __Gen_Delegate_Imp430(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two values of any type; the result is read as an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp442(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Three values of any type; the result is read as an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp448(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One value and three ints, each int pushed directly; PCall's 4 counts all of them.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp463(object p0, int p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                PCall(L, 4, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// p1 is a char pushed with xlua_pushinteger: C# widens it to its code, so 'A' arrives in
        /// Lua as the number 65.
        /// </summary>
        public void __Gen_Delegate_Imp511(object p0, char p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// lua_toint64 reads the result as a 64-bit integer, so large values keep all their digits
        /// instead of passing through a double.
        /// </summary>
        public long __Gen_Delegate_Imp692(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// p1 goes in with lua_pushint64. The result comes back from lua_tonumber as a double and
        /// is narrowed to float: for example, 16777217 comes out as 16777216.
        /// </summary>
        public float __Gen_Delegate_Imp693(object p0, long p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                PCall(L, 2, 1, errFunc);
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Five arguments and no result: three of any type, then a Vector3 with its own push, then
        /// an int.
        /// </summary>
        public void __Gen_Delegate_Imp838(object p0, object p1, object p2, UnityEngine.Vector3 p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushUnityEngineVector3(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                PCall(L, 5, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Two values of any type; the result is read as a System.Drawing.Bitmap.
        /// </summary>
        public System.Drawing.Bitmap __Gen_Delegate_Imp839(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                System.Drawing.Bitmap __gen_ret = (System.Drawing.Bitmap)translator.GetObject(L, errFunc + 1, typeof(System.Drawing.Bitmap));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two values, then four ints, pushed in parameter order; PCall's 6 counts all of them.
        /// </summary>
        public System.Drawing.Bitmap __Gen_Delegate_Imp840(object p0, object p1, int p2, int p3, int p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                LuaAPI.xlua_pushinteger(L, p5);
                PCall(L, 6, 1, errFunc);
                System.Drawing.Bitmap __gen_ret = (System.Drawing.Bitmap)translator.GetObject(L, errFunc + 1, typeof(System.Drawing.Bitmap));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The Rect goes through translator.Push. The result is read with lua_tobytes, which takes
        /// the Lua value as bytes rather than through GetObject.
        /// </summary>
        public byte[] __Gen_Delegate_Imp841(object p0, object p1, UnityEngine.Rect p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                PCall(L, 3, 1, errFunc);
                byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// No arguments, yet a translator is fetched, because the returned Process needs GetObject.
        /// Imp58's boolean result needs no translator.
        /// </summary>
        public System.Diagnostics.Process __Gen_Delegate_Imp842()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                System.Diagnostics.Process __gen_ret = (System.Diagnostics.Process)translator.GetObject(L, errFunc + 1, typeof(System.Diagnostics.Process));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// The bool is pushed with lua_pushboolean, so Lua sees true or false rather than an
        /// object.
        /// </summary>
        public void __Gen_Delegate_Imp914(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                PCall(L, 4, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Reads its result as the controller type named in its signature; Imp970, Imp988 and
        /// Imp1001 differ from it only in that type.
        /// </summary>
        public BririBex.SSWYQAVController __Gen_Delegate_Imp922(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                BririBex.SSWYQAVController __gen_ret = (BririBex.SSWYQAVController)translator.GetObject(L, errFunc + 1, typeof(BririBex.SSWYQAVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One value pushed; the result is read as BririBex.RALREVANChatVController.
        /// </summary>
        public BririBex.RALREVANChatVController __Gen_Delegate_Imp970(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                BririBex.RALREVANChatVController __gen_ret = (BririBex.RALREVANChatVController)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANChatVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One value pushed; the result is read as BririBex.RALREVANPackageGiftVController.
        /// </summary>
        public BririBex.RALREVANPackageGiftVController __Gen_Delegate_Imp988(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                BririBex.RALREVANPackageGiftVController __gen_ret = (BririBex.RALREVANPackageGiftVController)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANPackageGiftVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// No arguments; the result is read as a Texture through the translator.
        /// </summary>
        public UnityEngine.Texture __Gen_Delegate_Imp989()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                UnityEngine.Texture __gen_ret = (UnityEngine.Texture)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Texture));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One value pushed; the result is read as BririBex.RALREVANBindingNumVController.
        /// </summary>
        public BririBex.RALREVANBindingNumVController __Gen_Delegate_Imp1001(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                BririBex.RALREVANBindingNumVController __gen_ret = (BririBex.RALREVANBindingNumVController)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANBindingNumVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}
