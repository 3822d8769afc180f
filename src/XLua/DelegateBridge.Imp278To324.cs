/*
 * Forwards calls of strongly typed C# delegates to a Lua function held by this bridge, so Lua code
 * can stand behind a C# delegate signature. Each method follows the same sequence under the
 * environment's lock: fetch the raw Lua state and translator, call pcall_prepare with errorFuncRef
 * and luaReference, push the arguments in declaration order, call PCall with the argument and
 * result counts, convert the results back to C#, and reset the stack top. The stack of luaEnv.rawL
 * is shared by every bridge of the environment, which is why the lock is held until the stack is
 * restored. Results must be read before lua_settop runs, because that call discards them.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Pushes four values, so Lua receives (p0, p1, p2, p3). p0 may be any object and goes
        /// through the translator's generic PushAny. The floats widen to Lua numbers through
        /// lua_pushnumber. PCall is asked for zero results because the method returns void.
        /// </summary>
        public void __Gen_Delegate_Imp278(object p0, bool p1, float p2, float p3)
        {
		    // Every push, call and read against the shared Lua state happens inside
		    // luaEnv.luaEnvLock. Without it, two threads invoking delegates of the same
		    // environment could interleave values on one stack. The lock statement also releases
		    // the lock if PCall throws.
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			// ggerrfunc anchors all later stack arithmetic: results are read from ggerrfunc +
    			// 1 upward, and the stack is cut back to ggerrfunc - 1 afterwards. So this call
    			// must come before any argument is pushed.
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushboolean(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                
                // The 4 must match the number of values pushed above. If it did not, the callee
                // would get a wrong argument list and the call would not line up with the slot
                // given by ggerrfunc.
                PCall(_L, 4, 0, ggerrfunc);
                // Setting the top to ggerrfunc - 1 drops the slot at ggerrfunc and everything
                // above it, leaving the stack as it was before this method ran. For example, if
                // pcall_prepare returned 5, the top becomes 4.
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Same shape as the four-argument variant above without the last float: three values are
        /// pushed and no result is requested.
        /// </summary>
        public void __Gen_Delegate_Imp279(object p0, bool p1, float p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushboolean(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                
                // Three arguments (object, boolean, number) and zero results, matching the three
                // pushes above.
                PCall(_L, 3, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a Vector2 built from the Lua function's single result. The Color argument goes
        /// through the translator's dedicated PushUnityEngineColor rather than the generic PushAny.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp280(object p0, UnityEngine.Color p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineColor(_L, p1);
                
                // Two arguments in, exactly one result expected. That result is the value read at
                // ggerrfunc + 1 below.
                PCall(_L, 2, 1, ggerrfunc);
                // The result is converted into a Vector2 before lua_settop runs, because resetting
                // the top would discard the slot being read.
                translator.Get(_L, ggerrfunc + 1, out UnityEngine.Vector2 __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Both floats are pushed as Lua numbers. The single Lua result is converted into a Color
        /// through the translator's out-parameter Get.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp281(float p0, float p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                LuaAPI.lua_pushnumber(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                // The first and only result sits one slot above ggerrfunc. If ggerrfunc were 3,
                // the Color would be read from slot 4, and the top then reset to 2.
                translator.Get(_L, ggerrfunc + 1, out UnityEngine.Color __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reference-type results are fetched with GetObject and then cast. A null result passes
        /// the cast unchanged, while an object of an unrelated type would make the cast throw
        /// InvalidCastException before lua_settop runs.
        /// </summary>
        public BMFont __Gen_Delegate_Imp282(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                // The cast must succeed for the method to reach the stack reset below. Callers
                // rely on the result being either null or a BMFont.
                BMFont __gen_ret = (BMFont)translator.GetObject(_L, ggerrfunc + 1, typeof(BMFont));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns whatever object GetObject produces for the result slot, typed as
        /// List&lt;BMSymbol&gt;. The cast follows the same null and InvalidCastException rules as
        /// the other GetObject-based methods here.
        /// </summary>
        public List<BMSymbol> __Gen_Delegate_Imp283(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                List<BMSymbol> __gen_ret = (List<BMSymbol>)translator.GetObject(_L, ggerrfunc + 1, typeof(List<BMSymbol>));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument, one Texture2D result read through GetObject and cast, then the
        /// stack is restored.
        /// </summary>
        public UnityEngine.Texture2D __Gen_Delegate_Imp284(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                UnityEngine.Texture2D __gen_ret = (UnityEngine.Texture2D)translator.GetObject(_L, ggerrfunc + 1, typeof(UnityEngine.Texture2D));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two arguments and no result. The Rect is pushed with the translator's general Push
        /// overload, not a type-specific pusher like Color or Vector3.
        /// </summary>
        public void __Gen_Delegate_Imp285(object p0, UnityEngine.Rect p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                // The 2 counts p0 and p1. Zero results are requested because nothing is returned
                // to C#.
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// One object argument. The single result is read with GetObject, cast to UISpriteData, and
        /// returned after the stack is reset.
        /// </summary>
        public UISpriteData __Gen_Delegate_Imp286(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                UISpriteData __gen_ret = (UISpriteData)translator.GetObject(_L, ggerrfunc + 1, typeof(UISpriteData));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same pattern as the other single-object getters: one argument, one result, cast to
        /// UIFont.
        /// </summary>
        public UIFont __Gen_Delegate_Imp287(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                UIFont __gen_ret = (UIFont)translator.GetObject(_L, ggerrfunc + 1, typeof(UIFont));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One argument in, one UnityEngine.Font result out via GetObject and a cast.
        /// </summary>
        public UnityEngine.Font __Gen_Delegate_Imp288(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                UnityEngine.Font __gen_ret = (UnityEngine.Font)translator.GetObject(_L, ggerrfunc + 1, typeof(UnityEngine.Font));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Enum results are read with the translator's out-parameter Get instead of GetObject plus
        /// a cast, so no cast exception can arise here.
        /// </summary>
        public UnityEngine.FontStyle __Gen_Delegate_Imp289(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                // The FontStyle is taken from ggerrfunc + 1, the first result slot, before the
                // stack is cut back.
                translator.Get(_L, ggerrfunc + 1, out UnityEngine.FontStyle __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a FontStyle to Lua and expects nothing back. The enum is pushed with
        /// the translator's Push overload.
        /// </summary>
        public void __Gen_Delegate_Imp290(object p0, UnityEngine.FontStyle p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Three arguments: two objects through PushAny and a boolean. The one result is cast to
        /// BMSymbol.
        /// </summary>
        public BMSymbol __Gen_Delegate_Imp291(object p0, object p1, bool p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                
                // 3 arguments, 1 result; the counts track the three pushes above.
                PCall(_L, 3, 1, ggerrfunc);
                BMSymbol __gen_ret = (BMSymbol)translator.GetObject(_L, ggerrfunc + 1, typeof(BMSymbol));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Like the previous BMSymbol variant, but with two ints in place of the boolean. The ints
        /// go through xlua_pushinteger, so Lua receives four arguments in declaration order.
        /// </summary>
        public BMSymbol __Gen_Delegate_Imp292(object p0, object p1, int p2, int p3)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                LuaAPI.xlua_pushinteger(_L, p3);
                
                // Four arguments are pushed, so 4 is passed; one result is expected and read as a
                // BMSymbol.
                PCall(_L, 4, 1, ggerrfunc);
                BMSymbol __gen_ret = (BMSymbol)translator.GetObject(_L, ggerrfunc + 1, typeof(BMSymbol));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument, one UITexture result obtained through GetObject and cast.
        /// </summary>
        public UITexture __Gen_Delegate_Imp293(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                UITexture __gen_ret = (UITexture)translator.GetObject(_L, ggerrfunc + 1, typeof(UITexture));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The char argument p3 goes through xlua_pushinteger, so Lua sees its numeric code rather
        /// than a string. For example, 'A' arrives as 65.
        /// </summary>
        public System.Char __Gen_Delegate_Imp294(object p0, object p1, int p2, System.Char p3)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                LuaAPI.xlua_pushinteger(_L, p3);
                
                PCall(_L, 4, 1, ggerrfunc);
                // The result is read as an integer and cast to char, so Lua must return a number.
                // In the default unchecked context the cast keeps only the low 16 bits of that
                // integer.
                char __gen_ret = (char)LuaAPI.xlua_tointeger(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects and an int go in. The Lua result is read back with lua_tostring as the
        /// returned string.
        /// </summary>
        public System.String __Gen_Delegate_Imp295(object p0, object p1, int p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                
                PCall(_L, 3, 1, ggerrfunc);
                // The string is copied out before lua_settop discards the slot it was read from.
                string __gen_ret = LuaAPI.lua_tostring(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an NGUIText.Alignment read with the translator's out-parameter Get from the
        /// first result slot.
        /// </summary>
        public NGUIText.Alignment __Gen_Delegate_Imp296(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out NGUIText.Alignment __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and an Alignment, requests no results, and restores the stack.
        /// </summary>
        public void __Gen_Delegate_Imp297(object p0, NGUIText.Alignment p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// One object argument; the single result is converted into NGUIText.SymbolStyle through
        /// the out-parameter Get.
        /// </summary>
        public NGUIText.SymbolStyle __Gen_Delegate_Imp298(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out NGUIText.SymbolStyle __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a SymbolStyle to Lua with no result expected.
        /// </summary>
        public void __Gen_Delegate_Imp299(object p0, NGUIText.SymbolStyle p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a UILabel.Overflow read from ggerrfunc + 1 through the translator's
        /// out-parameter Get.
        /// </summary>
        public UILabel.Overflow __Gen_Delegate_Imp300(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out UILabel.Overflow __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and a UILabel.Overflow; zero results are requested.
        /// </summary>
        public void __Gen_Delegate_Imp301(object p0, UILabel.Overflow p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// One object argument, one UILabel.Effect result obtained through Get.
        /// </summary>
        public UILabel.Effect __Gen_Delegate_Imp302(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out UILabel.Effect __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and a UILabel.Effect and discards nothing but its own stack usage
        /// afterwards.
        /// </summary>
        public void __Gen_Delegate_Imp303(object p0, UILabel.Effect p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a UILabel.Modifier converted from the Lua function's single result.
        /// </summary>
        public UILabel.Modifier __Gen_Delegate_Imp304(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out UILabel.Modifier __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a UILabel.Modifier; the call expects no results.
        /// </summary>
        public void __Gen_Delegate_Imp305(object p0, UILabel.Modifier p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// The Vector3 is pushed through the dedicated PushUnityEngineVector3. The integer result
        /// is read with xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp306(object p0, UnityEngine.Vector3 p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                // The int comes from the first result slot and must be read before the stack top
                // is reset.
                int __gen_ret = LuaAPI.xlua_tointeger(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same as the Vector3 variant above but with a Vector2 argument, pushed through
        /// PushUnityEngineVector2.
        /// </summary>
        public int __Gen_Delegate_Imp307(object p0, UnityEngine.Vector2 p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector2(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                int __gen_ret = LuaAPI.xlua_tointeger(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Adds a trailing boolean to the object and Vector3 arguments, making three pushes. A
        /// single int is returned.
        /// </summary>
        public int __Gen_Delegate_Imp308(object p0, UnityEngine.Vector3 p1, bool p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                
                // 3 arguments, matching the object, Vector3 and boolean pushed above; 1 result.
                PCall(_L, 3, 1, ggerrfunc);
                int __gen_ret = LuaAPI.xlua_tointeger(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Vector2 counterpart of the previous method: object, Vector2 and boolean in, one int out.
        /// </summary>
        public int __Gen_Delegate_Imp309(object p0, UnityEngine.Vector2 p1, bool p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector2(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                
                PCall(_L, 3, 1, ggerrfunc);
                int __gen_ret = LuaAPI.xlua_tointeger(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and Vector3 in; the single result is read as a string with lua_tostring.
        /// </summary>
        public System.String __Gen_Delegate_Imp310(object p0, UnityEngine.Vector3 p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                string __gen_ret = LuaAPI.lua_tostring(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and Vector2 in, one string result out, read before the stack is restored.
        /// </summary>
        public System.String __Gen_Delegate_Imp311(object p0, UnityEngine.Vector2 p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector2(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                string __gen_ret = LuaAPI.lua_tostring(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes three push styles: PushAny for the object, xlua_pushinteger for the int, and the
        /// translator's Push overload for the KeyCode enum. One int result is returned.
        /// </summary>
        public int __Gen_Delegate_Imp312(object p0, int p1, UnityEngine.KeyCode p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                translator.Push(_L, p2);
                
                // Three values were pushed, so 3 arguments and one result.
                PCall(_L, 3, 1, ggerrfunc);
                int __gen_ret = LuaAPI.xlua_tointeger(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The widest void signature in this group: seven arguments in declaration order (object,
        /// two ints, two objects, two Colors), with the Colors sent through PushUnityEngineColor.
        /// </summary>
        public void __Gen_Delegate_Imp313(object p0, int p1, int p2, object p3, object p4, UnityEngine.Color p5, UnityEngine.Color p6)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                translator.PushAny(_L, p3);
                translator.PushAny(_L, p4);
                translator.PushUnityEngineColor(_L, p5);
                translator.PushUnityEngineColor(_L, p6);
                
                // 7 is the count of pushes above: 1 object + 2 ints + 2 objects + 2 Colors. No
                // results are expected.
                PCall(_L, 7, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Two objects and an int go to Lua. The single result is converted into a Vector2 through
        /// the out-parameter Get.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp314(object p0, object p1, int p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                
                PCall(_L, 3, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out UnityEngine.Vector2 __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Eight arguments: four objects through PushAny, two ints through xlua_pushinteger, and
        /// two floats through lua_pushnumber.
        /// </summary>
        public void __Gen_Delegate_Imp315(object p0, object p1, object p2, object p3, int p4, int p5, float p6, float p7)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushAny(_L, p3);
                LuaAPI.xlua_pushinteger(_L, p4);
                LuaAPI.xlua_pushinteger(_L, p5);
                LuaAPI.lua_pushnumber(_L, p6);
                LuaAPI.lua_pushnumber(_L, p7);
                
                // 4 + 2 + 2 = 8 arguments, and zero results since the method is void.
                PCall(_L, 8, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// The out string p2 is not pushed, so Lua receives only (p0, p1). Two results are
        /// requested: the first becomes the bool return value, the second fills p2.
        /// </summary>
        public bool __Gen_Delegate_Imp316(object p0, object p1, out System.String p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                
                // Asking for 2 results places them at ggerrfunc + 1 and ggerrfunc + 2. For
                // example, with ggerrfunc 4 the bool is at 5 and the string at 6.
                PCall(_L, 2, 2, ggerrfunc);
                // p2 must be assigned before returning because it is an out parameter, and it has
                // to be read before lua_settop discards its slot.
                p2 = LuaAPI.lua_tostring(_L, ggerrfunc + 2);
                // lua_toboolean follows Lua truthiness: only nil and false give false, so a Lua
                // result of 0 or an empty string gives true.
                bool __gen_ret = LuaAPI.lua_toboolean(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The out string is skipped when pushing, so the int p3 becomes Lua's third argument even
        /// though it is the fourth C# parameter. Lua sees (p0, p1, p3).
        /// </summary>
        public bool __Gen_Delegate_Imp317(object p0, object p1, out System.String p2, int p3)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p3);
                
                // Three pushed arguments and two results: the bool return value at ggerrfunc + 1
                // and the out string at ggerrfunc + 2.
                PCall(_L, 3, 2, ggerrfunc);
                p2 = LuaAPI.lua_tostring(_L, ggerrfunc + 2);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument; the single result is converted into UIDrawCall.Clipping through the
        /// out-parameter Get.
        /// </summary>
        public UIDrawCall.Clipping __Gen_Delegate_Imp318(object p0)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out UIDrawCall.Clipping __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a Clipping value to Lua with no result requested.
        /// </summary>
        public void __Gen_Delegate_Imp319(object p0, UIDrawCall.Clipping p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, ggerrfunc);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes the object and four Vector3 values through PushUnityEngineVector3, five arguments
        /// in all. The first result is returned as a Lua truth value.
        /// </summary>
        public bool __Gen_Delegate_Imp320(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, UnityEngine.Vector3 p4)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                translator.PushUnityEngineVector3(_L, p2);
                translator.PushUnityEngineVector3(_L, p3);
                translator.PushUnityEngineVector3(_L, p4);
                
                // 1 object + 4 Vector3 = 5 arguments; 1 result.
                PCall(_L, 5, 1, ggerrfunc);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and Vector3 in, one boolean out, using lua_toboolean's nil/false rule.
        /// </summary>
        public bool __Gen_Delegate_Imp321(object p0, UnityEngine.Vector3 p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in. The single result is read through GetObject and cast to UIDrawCall, so
        /// null passes through and an unrelated type throws.
        /// </summary>
        public UIDrawCall __Gen_Delegate_Imp322(object p0, object p1)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                
                PCall(_L, 2, 1, ggerrfunc);
                UIDrawCall __gen_ret = (UIDrawCall)translator.GetObject(_L, ggerrfunc + 1, typeof(UIDrawCall));
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and two Vector2 values go in. The first result is converted into a Vector3
        /// with the out-parameter Get.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp323(object p0, UnityEngine.Vector2 p1, UnityEngine.Vector2 p2)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector2(_L, p1);
                translator.PushUnityEngineVector2(_L, p2);
                
                PCall(_L, 3, 1, ggerrfunc);
                translator.Get(_L, ggerrfunc + 1, out UnityEngine.Vector3 __gen_ret);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The ref Bounds is both input and output: its current value is pushed as Lua's third
        /// argument, and the second Lua result overwrites the caller's variable. The first result
        /// becomes the bool return value.
        /// </summary>
        public bool __Gen_Delegate_Imp324(object p0, object p1, ref UnityEngine.Bounds p2, bool p3)
        {
		    lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var translator = luaEnv.translator;
    			int ggerrfunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushUnityEngineBounds(_L, p2);
                LuaAPI.lua_pushboolean(_L, p3);
                
                // Two results are requested because the ref parameter needs a value back. With
                // ggerrfunc 2, the bool is read from 3 and the new Bounds from 4.
                PCall(_L, 4, 2, ggerrfunc);
                // Writes straight into the caller's ref variable from the second result slot. This
                // happens before the stack is reset and before the bool is read, so by the time
                // the method returns, p2 already holds the Lua-supplied Bounds.
                translator.Get(_L, ggerrfunc + 2, out p2);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, ggerrfunc + 1);
                LuaAPI.lua_settop(_L, ggerrfunc - 1);
                return __gen_ret;
            }
        }
        
    }
}
