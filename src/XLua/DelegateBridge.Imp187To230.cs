/*
 * Adapts Lua functions to fixed C# signatures. Every method here follows the same steps: lock the
 * environment, prepare a protected call from errorFuncRef and luaReference, push its parameters
 * left to right, run PCall, convert the result slots back to C# values and trim the stack. The
 * methods share luaEnv's raw state, lock and translator, so one call's pushes and reads cannot
 * interleave with another call that takes the same lock. Slots are counted from errFunc: the first
 * result sits at errFunc + 1 and a second at errFunc + 2, and lua_settop(L, errFunc - 1) drops the
 * slot at errFunc and everything above it. Changing a signature means keeping the push count,
 * PCall's counts and the read offsets in step.
 */
using System;
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with an object and a float, and converts its single result to a
        /// Vector3 array.
        /// </summary>
        public UnityEngine.Vector3[] __Gen_Delegate_Imp187(object p0, float p1)
        {
            // The lock must cover everything from pcall_prepare to lua_settop, because the indices
            // computed from errFunc only hold while no other caller taking this lock pushes onto
            // the same state.
            lock (luaEnv.luaEnvLock)
            {
                // L and translator are fetched inside the lock so the whole call works on one
                // environment's state and converter.
                System.IntPtr L = luaEnv.rawL;
                // errFunc is the index PCall receives as its handler slot, and every later index
                // in this method is an offset from it, so it has to be taken before any argument
                // is pushed.
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // Arguments are pushed in parameter order, so p0 becomes the Lua function's first
                // argument and p1 its second.
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                
                // The 2 must match the two pushes above and the 1 is how many results are kept; a
                // mismatch would shift which slot holds the value read next.
                PCall(L, 2, 1, errFunc);
                
                
                // The cast accepts null or a real Vector3[]; any other object from GetObject would
                // raise InvalidCastException by the C# cast rules.
                UnityEngine.Vector3[] __gen_ret = (UnityEngine.Vector3[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Vector3[]));
                // Example: if errFunc is 5, the result was read from slot 6 and lua_settop(L, 4)
                // now drops slots 5 and up, which is why the value had to be copied into __gen_ret
                // first.
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                // Returning inside the lock block still releases the lock as control leaves it,
                // and C# does the same when an exception propagates out.
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as Imp187, but both parameters go through PushAny, so the Lua function gets
        /// two converted objects instead of an object and a number.
        /// </summary>
        public UnityEngine.Vector3[] __Gen_Delegate_Imp188(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                UnityEngine.Vector3[] __gen_ret = (UnityEngine.Vector3[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Vector3[]));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes three arguments in the order object, number, object. PCall's count of 3 must
        /// follow these pushes if a parameter is added or removed.
        /// </summary>
        public UnityEngine.Vector3[] __Gen_Delegate_Imp189(object p0, float p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                UnityEngine.Vector3[] __gen_ret = (UnityEngine.Vector3[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Vector3[]));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the first result with lua_tostring instead of the translator, so the string
        /// conversion happens at the Lua API level.
        /// </summary>
        public string __Gen_Delegate_Imp190(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                // The string is taken while slot errFunc + 1 still exists. After lua_settop on the
                // next line it would be gone.
                string __gen_ret = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no parameters, so nothing is pushed between pcall_prepare and PCall and the
        /// argument count is 0.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp191()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                PCall(L, 0, 1, errFunc);
                
                
                // Value-type results use the out overload of translator.Get instead of GetObject
                // plus a cast, so the Vector2 is filled in directly from slot errFunc + 1.
                UnityEngine.Vector2 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The KeyCode goes through the typed Push overload rather than PushAny, so overload
        /// resolution on the enum type picks the conversion. The result comes back as a string.
        /// </summary>
        public string __Gen_Delegate_Imp192(UnityEngine.KeyCode p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                // As in Imp190, the string is read before the stack is trimmed.
                string __gen_ret = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Vector4 has its own push method on the translator, and the Color result is read with the
        /// out overload of Get.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp193(UnityEngine.Vector4 p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                translator.PushUnityEngineVector4(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Color __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Asks GetObject for typeof(UnityEngine.Component) and casts, so the method yields null or
        /// an object the cast accepts as a Component.
        /// </summary>
        public UnityEngine.Component __Gen_Delegate_Imp194(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Component __gen_ret = (UnityEngine.Component)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Component));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes p1 by reference. Its current value is pushed as the second argument, and two
        /// results are kept: the first becomes the bool return and the second replaces p1.
        /// </summary>
        public bool __Gen_Delegate_Imp195(object p0, ref object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // Keeping 2 results puts them at errFunc + 1 and errFunc + 2. With a count of 1
                // here, the slot read for p1 would not hold a result.
                PCall(L, 2, 2, errFunc);
                
                // Reading a slot does not pop it, so taking p1 before the return value leaves both
                // slots where they were.
                p1 = translator.GetObject(L, errFunc + 2, typeof(object));
                
                // lua_toboolean follows Lua truth, where only nil and false give false, so a Lua
                // result of 0 still returns true.
                bool __gen_ret = XLua.LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Here the ref parameter is p0, the first one. It still goes in as the first argument, but
        /// its new value comes from the second result, while the first result is the bool returned.
        /// </summary>
        public bool __Gen_Delegate_Imp196(ref object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 2, errFunc);
                
                // p0 is overwritten only after PCall returns; its earlier value had already been
                // handed to Lua by the first push.
                p0 = translator.GetObject(L, errFunc + 2, typeof(object));
                
                bool __gen_ret = XLua.LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes three push paths: PushAny for the object, the dedicated Vector3 push, and
        /// lua_pushnumber for the float. The result is cast to SpringPanel.
        /// </summary>
        public SpringPanel __Gen_Delegate_Imp197(object p0, UnityEngine.Vector3 p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                SpringPanel __gen_ret = (SpringPanel)translator.GetObject(L, errFunc + 1, typeof(SpringPanel));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes one object and reads the result as a UIBasicSprite.Type through the out overload
        /// of Get.
        /// </summary>
        public UIBasicSprite.Type __Gen_Delegate_Imp198(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIBasicSprite.Type __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and a UIBasicSprite.Type with no result kept, so nothing is read
        /// between PCall and lua_settop.
        /// </summary>
        public void __Gen_Delegate_Imp199(object p0, UIBasicSprite.Type p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // A result count of 0 discards whatever the Lua function returns. lua_settop below
                // is still needed to clear the slot at errFunc.
                PCall(L, 2, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same shape as Imp198, with UIBasicSprite.Flip as the result type.
        /// </summary>
        public UIBasicSprite.Flip __Gen_Delegate_Imp200(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIBasicSprite.Flip __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and a Flip value through PushAny and Push, and keeps no results.
        /// </summary>
        public void __Gen_Delegate_Imp201(object p0, UIBasicSprite.Flip p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Reads a UIBasicSprite.FillDirection from the first result slot via Get's out overload.
        /// </summary>
        public UIBasicSprite.FillDirection __Gen_Delegate_Imp202(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIBasicSprite.FillDirection __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a FillDirection. With zero results, the only stack work after PCall
        /// is the trim.
        /// </summary>
        public void __Gen_Delegate_Imp203(object p0, UIBasicSprite.FillDirection p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Converts the single result into a Vector4 through Get's out overload rather than a cast.
        /// </summary>
        public UnityEngine.Vector4 __Gen_Delegate_Imp204(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Vector4 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes six arguments: four objects through PushAny, then the two Rects through Push.
        /// PCall's count of 6 covers all of them.
        /// </summary>
        public void __Gen_Delegate_Imp205(object p0, object p1, object p2, object p3, UnityEngine.Rect p4, UnityEngine.Rect p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.Push(L, p4);
                translator.Push(L, p5);
                
                PCall(L, 6, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns void in C# but keeps one Lua result, which becomes the new value of the ref
        /// Color p2. The int parameters use xlua_pushinteger, while floats elsewhere in this class
        /// use lua_pushnumber.
        /// </summary>
        public void __Gen_Delegate_Imp206(object p0, object p1, ref UnityEngine.Color p2, int p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // The incoming colour is pushed as the third argument, and its replacement comes
                // back from the result slot below.
                translator.PushUnityEngineColor(L, p2);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p3);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                PCall(L, 5, 1, errFunc);
                
                // The Lua function's first return value is converted into p2 by Get's Color
                // overload, and the caller sees the change through the ref.
                translator.Get(L, errFunc + 1, out p2);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes five arguments in the order object, object, number, boolean, integer. The bool
        /// result is read with lua_toboolean, so any Lua value other than nil or false reads as
        /// true.
        /// </summary>
        public bool __Gen_Delegate_Imp207(object p0, object p1, float p2, bool p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.lua_pushboolean(L, p3);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                PCall(L, 5, 1, errFunc);
                
                
                bool __gen_ret = XLua.LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes the same argument kinds as Imp207 with one object fewer, and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp208(object p0, float p1, float p2, bool p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.lua_pushboolean(L, p3);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                PCall(L, 5, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes twelve arguments: three objects, the eight floats p3 through p10 in order, and a
        /// Color last. The count 12 in PCall must change with any change to this list.
        /// </summary>
        public void __Gen_Delegate_Imp209(object p0, object p1, object p2, float p3, float p4, float p5, float p6, float p7, float p8, float p9, float p10, UnityEngine.Color p11)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p4);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p5);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p6);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p7);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p8);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p9);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p10);
                // The Color is pushed last, so it arrives as the twelfth Lua argument. Reordering
                // these pushes reorders the Lua parameters.
                translator.PushUnityEngineColor(L, p11);
                
                PCall(L, 12, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes no arguments. The single result is requested from GetObject as the closed type
        /// BetterList&lt;UIDrawCall&gt; and then cast to it.
        /// </summary>
        public BetterList<UIDrawCall> __Gen_Delegate_Imp210()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                PCall(L, 0, 1, errFunc);
                
                
                BetterList<UIDrawCall> __gen_ret = (BetterList<UIDrawCall>)translator.GetObject(L, errFunc + 1, typeof(BetterList<UIDrawCall>));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object in and returns one UnityEngine.Material, via GetObject and a cast.
        /// </summary>
        public UnityEngine.Material __Gen_Delegate_Imp211(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Material __gen_ret = (UnityEngine.Material)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Material));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same pattern as Imp211, with a Texture result.
        /// </summary>
        public UnityEngine.Texture __Gen_Delegate_Imp212(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Texture __gen_ret = (UnityEngine.Texture)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Texture));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same pattern as Imp211, with a Shader result.
        /// </summary>
        public UnityEngine.Shader __Gen_Delegate_Imp213(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Shader __gen_ret = (UnityEngine.Shader)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Shader));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The two ints follow the object as integer arguments. The result is requested as int[]
        /// and cast, so only null or an int array passes the cast.
        /// </summary>
        public int[] __Gen_Delegate_Imp214(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                int[] __gen_ret = (int[])translator.GetObject(L, errFunc + 1, typeof(int[]));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes object, integer, Vector4, Vector2 and number in that order, each with the push
        /// call that matches its C# type, and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp215(object p0, int p1, UnityEngine.Vector4 p2, UnityEngine.Vector2 p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                translator.PushUnityEngineVector4(L, p2);
                
                translator.PushUnityEngineVector2(L, p3);
                
                XLua.LuaDLL.Lua.lua_pushnumber(L, p4);
                
                PCall(L, 5, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes four objects in and returns one UIDrawCall, converted from slot errFunc + 1.
        /// </summary>
        public UIDrawCall __Gen_Delegate_Imp216(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                PCall(L, 4, 1, errFunc);
                
                
                UIDrawCall __gen_ret = (UIDrawCall)translator.GetObject(L, errFunc + 1, typeof(UIDrawCall));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Like Imp216 with a fifth object, so PCall's argument count is 5.
        /// </summary>
        public UIDrawCall __Gen_Delegate_Imp217(object p0, object p1, object p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                
                PCall(L, 5, 1, errFunc);
                
                
                UIDrawCall __gen_ret = (UIDrawCall)translator.GetObject(L, errFunc + 1, typeof(UIDrawCall));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a single object in and returns a UIDrawCall from the first result slot.
        /// </summary>
        public UIDrawCall __Gen_Delegate_Imp218(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIDrawCall __gen_ret = (UIDrawCall)translator.GetObject(L, errFunc + 1, typeof(UIDrawCall));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a single object in. The result is requested as UIEventListener and cast.
        /// </summary>
        public UIEventListener __Gen_Delegate_Imp219(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIEventListener __gen_ret = (UIEventListener)translator.GetObject(L, errFunc + 1, typeof(UIEventListener));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Matrix4x4 uses the general Push overload and the bool uses lua_pushboolean. It takes
        /// three arguments and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp220(object p0, UnityEngine.Matrix4x4 p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, p2);
                
                PCall(L, 3, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes six objects through PushAny, each converted by its runtime type, and keeps no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp221(object p0, object p1, object p2, object p3, object p4, object p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                
                PCall(L, 6, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes one object in. The result is requested as UIRect, so the cast accepts null or a
        /// UIRect.
        /// </summary>
        public UIRect __Gen_Delegate_Imp222(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIRect __gen_ret = (UIRect)translator.GetObject(L, errFunc + 1, typeof(UIRect));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object in. The result is requested as UIRoot and cast.
        /// </summary>
        public UIRoot __Gen_Delegate_Imp223(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UIRoot __gen_ret = (UIRoot)translator.GetObject(L, errFunc + 1, typeof(UIRoot));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes three objects in. The result is read as a Vector3 value through Get's out
        /// overload, not via GetObject.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp224(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes two objects followed by four integers, for six arguments and no result.
        /// </summary>
        public void __Gen_Delegate_Imp225(object p0, object p1, int p2, int p3, int p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p3);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p4);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p5);
                
                PCall(L, 6, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes two objects followed by four numbers, for six arguments and no result.
        /// </summary>
        public void __Gen_Delegate_Imp226(object p0, object p1, float p2, float p3, float p4, float p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p4);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p5);
                
                PCall(L, 6, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// After the two objects, floats and ints alternate from p2 to p9. Each push matches its
        /// parameter's type, so changing a parameter's type means switching between lua_pushnumber
        /// and xlua_pushinteger too.
        /// </summary>
        public void __Gen_Delegate_Imp227(object p0, object p1, float p2, int p3, float p4, int p5, float p6, int p7, float p8, int p9)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p3);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p4);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p5);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p6);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p7);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p8);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p9);
                
                // Ten pushes above give ten arguments here: 2 objects + 4 numbers + 4 integers.
                PCall(L, 10, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes one object, then four float and int pairs, for nine arguments in all: 1 + 4 + 4.
        /// </summary>
        public void __Gen_Delegate_Imp228(object p0, float p1, int p2, float p3, int p4, float p5, int p6, float p7, int p8)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p4);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p5);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p6);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p7);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p8);
                
                // The count 9 matches the pushes above, and 0 results means nothing is read back.
                PCall(L, 9, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes two objects and two numbers, for four arguments and no result.
        /// </summary>
        public void __Gen_Delegate_Imp229(object p0, object p1, float p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                
                PCall(L, 4, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes one object and three numbers. The lock is released only after lua_settop has
        /// cleared this call's slots.
        /// </summary>
        public void __Gen_Delegate_Imp230(object p0, float p1, float p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                
                PCall(L, 4, 0, errFunc);
                
                
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
    }
}
