/*
 * Lets C# delegates call one referenced Lua function, with one method per parameter and return
 * signature. Each method takes the environment's lock and uses pcall_prepare to place the error
 * handler and the target function on the stack of luaEnv.rawL. It then pushes its arguments left
 * to right, choosing the converter by C# type, and runs PCall with a fixed argument and result
 * count. Any result is read from the slot just above the handler, and the stack is then cut back
 * to the height it had before the call. That stack is the state every method shares, so the
 * prepare, push, call, read and trim steps must stay inside the lock and in that order.
 */
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Sends five values of any type and asks for no results, so nothing is read and the stack
        /// is trimmed right after PCall.
        /// </summary>
        public void __Gen_Delegate_Imp747(object p0, object p1, object p2, object p3, object p4)
        {
            // The lock covers every touch of the shared Lua stack, so another thread cannot push
            // between these steps. A C# lock is re-entrant, so a Lua function that calls back into
            // C# and reaches another method here on the same thread does not block itself. Other
            // threads wait until the stack has been restored.
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                // errFunc is the stack index where the error handler lands, and the target
                // function sits one slot above it. For example, with 3 slots already in use, the
                // handler goes to 4 and the function to 5, so errFunc is 4.
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                // The translator converts values between C# and Lua. It is fetched once and used
                // for every push and read below.
                ObjectTranslator translator = luaEnv.translator;
                // PushAny chooses a Lua form from the runtime type of each value, which is why
                // parameters typed as object go through it. The order of these pushes is the order
                // of the Lua parameters.
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushAny(_L, p3);
                translator.PushAny(_L, p4);
                
                // The 5 must match the number of pushes above. Otherwise Lua would take the wrong
                // slots as arguments or treat the function itself as one. The 0 tells Lua to
                // discard whatever the function returns.
                PCall(_L, 5, 0, errFunc);
                // Setting the top to errFunc - 1 drops the handler and everything above it. With
                // errFunc 4, the top becomes 3, the height before the call, so repeated calls do
                // not make the stack grow.
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Passes six arguments and reads the single result as a RALREVANGamePlayer.
        /// </summary>
        public ZalvaFen.RALREVANGamePlayer __Gen_Delegate_Imp748(object p0, object p1, object p2, object p3, object p4, object p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushAny(_L, p3);
                translator.PushAny(_L, p4);
                translator.PushAny(_L, p5);
                
                // Six pushes above and one result requested. Lua replaces the function and its
                // arguments with that result, which is why it is found at errFunc + 1.
                PCall(_L, 6, 1, errFunc);
                // If the Lua function returns nothing, Lua pads the requested single result with
                // nil. If it returns more, the extra values are dropped. GetObject converts
                // whatever sits in that slot to the given type, and the cast narrows the returned
                // object.
                ZalvaFen.RALREVANGamePlayer __gen_ret = (ZalvaFen.RALREVANGamePlayer)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANGamePlayer));
                // The result is already held in a C# local, so this trim can remove the slot it
                // came from. Reading after the trim would look at a slot that no longer belongs to
                // this call.
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes converters: the three object parameters go through PushAny, and the bool becomes a
        /// native Lua boolean through lua_pushboolean without touching the translator.
        /// </summary>
        public UnityEngine.Material __Gen_Delegate_Imp749(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushAny(_L, p2);
                LuaAPI.lua_pushboolean(_L, p3);
                
                // The 4 counts three objects plus the boolean, in the order they were pushed.
                PCall(_L, 4, 1, errFunc);
                UnityEngine.Material __gen_ret = (UnityEngine.Material)translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.Material));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one argument and reads the result as a list of RALREVANShowCardInfo.
        /// </summary>
        public System.Collections.Generic.List<ZalvaFen.RALREVANShowCardInfo> __Gen_Delegate_Imp750(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // GetObject receives the list type so it knows what to build. It returns object,
                // hence the cast.
                System.Collections.Generic.List<ZalvaFen.RALREVANShowCardInfo> __gen_ret = (System.Collections.Generic.List<ZalvaFen.RALREVANShowCardInfo>)translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.List<ZalvaFen.RALREVANShowCardInfo>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Float and int parameters bypass the translator and use direct numeric pushes, while the
        /// two object parameters still use PushAny.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp751(object p0, float p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // lua_pushnumber carries the value as a Lua number, a double. Every float widens
                // to a double without loss.
                LuaAPI.lua_pushnumber(_L, p1);
                translator.PushAny(_L, p2);
                // xlua_pushinteger pushes the int as a Lua integer. It is the fourth argument, so
                // it must stay the last push.
                LuaAPI.xlua_pushinteger(_L, p3);
                
                PCall(_L, 4, 1, errFunc);
                // The enumerator is only read here. Nothing in this method steps through it.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public System.Collections.IEnumerator __Gen_Delegate_Imp752(object p0, object p1, int p2, object p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                // The integer is the third argument, between two objects. Swapping any of these
                // pushes would shift every later argument on the Lua side.
                LuaAPI.xlua_pushinteger(_L, p2);
                translator.PushAny(_L, p3);
                LuaAPI.lua_pushboolean(_L, p4);
                
                // Five values were pushed, three through PushAny and two directly, and one result
                // is requested.
                PCall(_L, 5, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one argument and reads the result as a RALREVANGameInfo.
        /// </summary>
        public ZalvaFen.RALREVANGameInfo __Gen_Delegate_Imp753(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                // One argument and one result: the result again lands at errFunc + 1.
                PCall(_L, 1, 1, errFunc);
                ZalvaFen.RALREVANGameInfo __gen_ret = (ZalvaFen.RALREVANGameInfo)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANGameInfo));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one argument and reads the result as a RALREVANPlayerSite.
        /// </summary>
        public BririBex.RALREVANPlayerSite __Gen_Delegate_Imp754(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The seat value is read with the translator's typed Get into an out variable
                // instead of GetObject plus a cast, so no object-to-type cast is involved.
                BririBex.RALREVANPlayerSite __gen_ret;translator.Get(_L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one argument and reads the result as a ZalvaFenGameBase.
        /// </summary>
        public ZalvaFen.ZalvaFenGameBase __Gen_Delegate_Imp755(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // Same one-in, one-out shape as the readers above; only the type handed to
                // GetObject differs.
                ZalvaFen.ZalvaFenGameBase __gen_ret = (ZalvaFen.ZalvaFenGameBase)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.ZalvaFenGameBase));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The second parameter has a declared non-object type, so it goes through translator.Push
        /// rather than PushAny.
        /// </summary>
        public int __Gen_Delegate_Imp756(object p0, BririBex.RALREVANPlayerSite p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // xlua_tointeger reads the result as an int. A nil result, which is what a
                // function that returns nothing gives, reads as 0, so it cannot be told apart from
                // a real 0.
                int __gen_ret = LuaAPI.xlua_tointeger(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public BririBex.RALREVANPlayerSite __Gen_Delegate_Imp757(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // The int is pushed directly as the second argument, after the object.
                LuaAPI.xlua_pushinteger(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // The seat comes back through the typed Get, the same way as in the method that
                // returns only a seat.
                BririBex.RALREVANPlayerSite __gen_ret;translator.Get(_L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public bool __Gen_Delegate_Imp758(object p0, BririBex.RALREVANPlayerSite p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // The seat goes through the typed Push, as in the other methods with a seat
                // parameter.
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // lua_toboolean follows Lua truth rules: only nil and false give false. A returned
                // 0 or empty string counts as true, and a function that returns nothing reads as
                // false.
                bool __gen_ret = LuaAPI.lua_toboolean(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the script result as a dictionary from seat to RALREVANGamePlayer.
        /// </summary>
        public System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ZalvaFen.RALREVANGamePlayer> __Gen_Delegate_Imp759(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The dictionary type is passed in full so GetObject can build both key and value
                // types.
                System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ZalvaFen.RALREVANGamePlayer> __gen_ret = (System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ZalvaFen.RALREVANGamePlayer>)translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ZalvaFen.RALREVANGamePlayer>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public int[][] __Gen_Delegate_Imp760(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The jagged array type int[][] is handed to GetObject like any other reference
                // type.
                int[][] __gen_ret = (int[][])translator.GetObject(_L, errFunc + 1, typeof(int[][]));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public string __Gen_Delegate_Imp761(object p0, BririBex.RALREVANPlayerSite p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // lua_tostring accepts strings and numbers, so a returned 7 comes back as the text
                // "7". Any in-place conversion only touches a slot that the next line discards.
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ElteNo.CBase.GameMember> __Gen_Delegate_Imp762(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // Like the other dictionary reader, but the values are read as
                // ElteNo.CBase.GameMember.
                System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ElteNo.CBase.GameMember> __gen_ret = (System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ElteNo.CBase.GameMember>)translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite, ElteNo.CBase.GameMember>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments with the seat second and no result. Only the seat uses the typed Push.
        /// </summary>
        public void __Gen_Delegate_Imp763(object p0, BririBex.RALREVANPlayerSite p1, object p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // Keep this push second: the Lua function receives arguments by position.
                translator.Push(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushAny(_L, p3);
                translator.PushAny(_L, p4);
                
                // The 5 counts the seat together with the four objects.
                PCall(_L, 5, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Six arguments: the first five as in the method above, then an int pushed directly last.
        /// </summary>
        public void __Gen_Delegate_Imp764(object p0, BririBex.RALREVANPlayerSite p1, object p2, object p3, object p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushAny(_L, p3);
                translator.PushAny(_L, p4);
                LuaAPI.xlua_pushinteger(_L, p5);
                
                // 6 arguments and 0 results. The int pushed last is the sixth.
                PCall(_L, 6, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Passes an object and a seat, and reads a RALREVANShowCardInfo back.
        /// </summary>
        public ZalvaFen.RALREVANShowCardInfo __Gen_Delegate_Imp765(object p0, BririBex.RALREVANPlayerSite p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // The seat is the second argument, pushed with the typed Push.
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // The result is a reference type, so it is read with GetObject and a cast rather
                // than the typed Get.
                ZalvaFen.RALREVANShowCardInfo __gen_ret = (ZalvaFen.RALREVANShowCardInfo)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANShowCardInfo));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the result as a RALREVANShowCardType through the typed Get.
        /// </summary>
        public ZalvaFen.RALREVANShowCardType __Gen_Delegate_Imp766(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The result is read with the typed Get into an out variable, like the seat
                // readers.
                ZalvaFen.RALREVANShowCardType __gen_ret;translator.Get(_L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and a RALREVANShowCardType and ignores any result.
        /// </summary>
        public void __Gen_Delegate_Imp767(object p0, ZalvaFen.RALREVANShowCardType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // The second argument goes through the typed Push because its parameter type is
                // not object.
                translator.Push(_L, p1);
                
                // 2 arguments and 0 results; the trim below restores the stack.
                PCall(_L, 2, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANDeskBaseVController.
        /// </summary>
        public ZalvaFen.RALREVANDeskBaseVController __Gen_Delegate_Imp768(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                // One object in and one controller out, the same steps as the other single-object
                // readers.
                PCall(_L, 1, 1, errFunc);
                ZalvaFen.RALREVANDeskBaseVController __gen_ret = (ZalvaFen.RALREVANDeskBaseVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANDeskBaseVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANDeskPlayerInfoBaseVController.
        /// </summary>
        public ZalvaFen.RALREVANDeskPlayerInfoBaseVController __Gen_Delegate_Imp769(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // Only the target type differs from the neighbouring readers; the stack handling
                // is the same.
                ZalvaFen.RALREVANDeskPlayerInfoBaseVController __gen_ret = (ZalvaFen.RALREVANDeskPlayerInfoBaseVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANDeskPlayerInfoBaseVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANFriendTableBaseVController.
        /// </summary>
        public ZalvaFen.RALREVANFriendTableBaseVController __Gen_Delegate_Imp770(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The value at errFunc + 1 is converted and cast to the requested type.
                ZalvaFen.RALREVANFriendTableBaseVController __gen_ret = (ZalvaFen.RALREVANFriendTableBaseVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANFriendTableBaseVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANGameLoadingVController.
        /// </summary>
        public ZalvaFen.RALREVANGameLoadingVController __Gen_Delegate_Imp771(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The cast narrows the object that GetObject returns.
                ZalvaFen.RALREVANGameLoadingVController __gen_ret = (ZalvaFen.RALREVANGameLoadingVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANGameLoadingVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANGameMenuBaseVController.
        /// </summary>
        public ZalvaFen.RALREVANGameMenuBaseVController __Gen_Delegate_Imp772(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The result is read before the trim that removes its slot.
                ZalvaFen.RALREVANGameMenuBaseVController __gen_ret = (ZalvaFen.RALREVANGameMenuBaseVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANGameMenuBaseVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a SSWYHandCardBaseVController.
        /// </summary>
        public ZalvaFen.SSWYHandCardBaseVController __Gen_Delegate_Imp773(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // Same read as the controller methods around it.
                ZalvaFen.SSWYHandCardBaseVController __gen_ret = (ZalvaFen.SSWYHandCardBaseVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.SSWYHandCardBaseVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANSetBankerVController.
        /// </summary>
        public ZalvaFen.RALREVANSetBankerVController __Gen_Delegate_Imp774(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The value returned by Lua sits at errFunc + 1 until the next line trims it.
                ZalvaFen.RALREVANSetBankerVController __gen_ret = (ZalvaFen.RALREVANSetBankerVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANSetBankerVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a RALREVANSettlementBaseVController.
        /// </summary>
        public ZalvaFen.RALREVANSettlementBaseVController __Gen_Delegate_Imp775(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // Converted with GetObject, then cast to the declared type.
                ZalvaFen.RALREVANSettlementBaseVController __gen_ret = (ZalvaFen.RALREVANSettlementBaseVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.RALREVANSettlementBaseVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as a SSWYZLSVController, using the same steps as the controller
        /// readers above.
        /// </summary>
        public ZalvaFen.SSWYZLSVController __Gen_Delegate_Imp776(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                ZalvaFen.SSWYZLSVController __gen_ret = (ZalvaFen.SSWYZLSVController)translator.GetObject(_L, errFunc + 1, typeof(ZalvaFen.SSWYZLSVController));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments, so PCall is told 0 and the function sits alone above the handler.
        /// Its result still lands at errFunc + 1.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp777()
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                // Here the translator is needed only to read the DateTime result.
                ObjectTranslator translator = luaEnv.translator;
                
                PCall(_L, 0, 1, errFunc);
                // DateTime is a struct and is read with the typed Get into an out variable.
                System.DateTime __gen_ret;translator.Get(_L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One DateTime in and text out.
        /// </summary>
        public string __Gen_Delegate_Imp778(System.DateTime p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // The DateTime is pushed with the translator's typed Push, not PushAny.
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// DateTime in and DateTime out, both through the typed Push and Get.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp779(System.DateTime p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // The result is read into the local before the trim below clears its slot.
                System.DateTime __gen_ret;translator.Get(_L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two DateTimes in and text out.
        /// </summary>
        public string __Gen_Delegate_Imp780(System.DateTime p0, System.DateTime p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // p0 is pushed first, so it is the first parameter on the Lua side and p1 the
                // second.
                translator.Push(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // Reads the result as text, as in the other string readers.
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two DateTimes in and an int out.
        /// </summary>
        public int __Gen_Delegate_Imp781(System.DateTime p0, System.DateTime p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // As in the other int readers, a nil result reads as 0.
                int __gen_ret = LuaAPI.xlua_tointeger(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two DateTimes in and a long out.
        /// </summary>
        public long __Gen_Delegate_Imp782(System.DateTime p0, System.DateTime p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // lua_toint64 reads the result as a 64-bit long, a wider range than the int that
                // xlua_tointeger gives in the method above.
                long __gen_ret = LuaAPI.lua_toint64(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four arguments, an object, an int, an object and a bool, with no result.
        /// </summary>
        public void __Gen_Delegate_Imp783(object p0, int p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                translator.PushAny(_L, p2);
                LuaAPI.lua_pushboolean(_L, p3);
                
                // The 4 counts the two objects plus the int and the bool, which were pushed
                // directly.
                PCall(_L, 4, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Has only an int parameter and a float result, so it never fetches the translator and
        /// uses raw Lua API calls throughout.
        /// </summary>
        public float __Gen_Delegate_Imp784(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                LuaAPI.xlua_pushinteger(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                // lua_tonumber returns a double, which the cast narrows. A result such as 0.1
                // comes back as the nearest float, and a value with no numeric reading gives 0.
                float __gen_ret = (float)LuaAPI.lua_tonumber(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// A decimal and an int go in, and text comes back.
        /// </summary>
        public string __Gen_Delegate_Imp785(decimal p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // decimal is pushed with the translator's PushDecimal rather than a direct numeric
                // push. The int after it is pushed directly.
                translator.PushDecimal(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // The string result is read before the trim removes its slot.
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Seven arguments with the int third and no result.
        /// </summary>
        public void __Gen_Delegate_Imp786(object p0, object p1, int p2, object p3, object p4, object p5, object p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                // This direct push sits between PushAny calls. Its position makes it the third Lua
                // argument.
                LuaAPI.xlua_pushinteger(_L, p2);
                translator.PushAny(_L, p3);
                translator.PushAny(_L, p4);
                translator.PushAny(_L, p5);
                translator.PushAny(_L, p6);
                
                // The 7 must match the seven pushes above.
                PCall(_L, 7, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes no arguments and reads the result as a ZalvaFenSoundPlay.
        /// </summary>
        public BririBex.ZalvaFenSoundPlay __Gen_Delegate_Imp787()
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                // No arguments and one result. The result is read with GetObject because its type
                // is a reference type.
                PCall(_L, 0, 1, errFunc);
                BririBex.ZalvaFenSoundPlay __gen_ret = (BririBex.ZalvaFenSoundPlay)translator.GetObject(_L, errFunc + 1, typeof(BririBex.ZalvaFenSoundPlay));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The nested enum EffectType goes through the typed Push after the object argument.
        /// </summary>
        public void __Gen_Delegate_Imp788(object p0, BririBex.ZalvaFenSoundPlay.EffectType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                // 2 arguments and 0 results.
                PCall(_L, 2, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Four arguments with the PersonSex value third and no result.
        /// </summary>
        public void __Gen_Delegate_Imp789(object p0, object p1, BririBex.PersonSex p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                // The enum argument uses the typed Push. The objects on either side use PushAny.
                translator.Push(_L, p2);
                translator.PushAny(_L, p3);
                
                PCall(_L, 4, 0, errFunc);
                LuaAPI.lua_settop(_L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An object and an EffectType in, and text out.
        /// </summary>
        public string __Gen_Delegate_Imp790(object p0, BririBex.ZalvaFenSoundPlay.EffectType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // Reads the result as text and then trims, like the other string readers.
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}
